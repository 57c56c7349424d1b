namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// A bus of the simulation system.
    /// </summary>
    public interface IBus : INamedSimulationObject
    {
        /// <summary>
        /// Gets the system this bus belongs to.
        /// </summary>
        ISimulationSystem Owner { get; }

        /// <summary>
        /// Gets the protocol of the bus.
        /// </summary>
        BusProtocolType ProtocolType { get; }
    }
}
