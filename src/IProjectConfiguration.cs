namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// The project configuration of a simulation system.
    /// </summary>
    public interface IProjectConfiguration : ISimulationObject
    {
        /// <summary>
        /// Gets the system this configuration belongs to.
        /// </summary>
        ISimulationSystem Owner { get; }

        /// <summary>
        /// Gets the configurations of the VPUs, one per VPU.
        /// </summary>
        IReadOnlyElementCollection<IVpuConfiguration> VpuConfigurations { get; }
    }
}
