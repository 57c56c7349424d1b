namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// The configuration of one VPU in the project configuration.
    /// </summary>
    public interface IVpuConfiguration : ISimulationObject
    {
        /// <summary>
        /// Gets the project configuration this configuration belongs to.
        /// </summary>
        IProjectConfiguration Owner { get; }

        /// <summary>
        /// Gets the VPU this configuration is for.
        /// </summary>
        IVpu ReferencedVpu { get; }
    }
}
