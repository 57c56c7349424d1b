using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.Base;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes
{
    /// <summary>
    /// The project configuration of a simulation system, with one VPU configuration per VPU.
    /// </summary>
    internal class ProjectConfiguration : SimulationObject, IProjectConfiguration
    {
        /// <inheritdoc />
        public ISimulationSystem Owner { get; set; }

        /// <inheritdoc />
        public IReadOnlyElementCollection<IVpuConfiguration> VpuConfigurations { get; } = new ReadOnlyElementCollection<IVpuConfiguration>();
    }
}
