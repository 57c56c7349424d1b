using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.Base;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes
{
    /// <summary>
    /// A bus of the simulation system.
    /// </summary>
    internal class Bus : NamedSimulationObject, IBus, IReferenceHolder
    {
        /// <inheritdoc />
        public ISimulationSystem Owner { get; set; }

        /// <inheritdoc />
        public BusProtocolType ProtocolType { get; set; }

        /// <summary>
        /// A bus holds no references in this model, so there is nothing to remove.
        /// </summary>
        public void CheckAndRemoveInvalidReferences()
        {
        }
    }
}
