namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// A port of a VPU.
    /// </summary>
    public interface IVpuPortBase : INamedSimulationObject
    {
        /// <summary>
        /// Gets the VPU this port belongs to.
        /// </summary>
        IVpu Owner { get; }

        /// <summary>
        /// Gets or sets the direction of the port.
        /// </summary>
        VpuPortDirection Direction { get; set; }

        /// <summary>
        /// Gets or sets the access index of the port's first element.
        /// </summary>
        ulong AccessIndex { get; set; }
    }
}
