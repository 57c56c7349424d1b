namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// A virtual processing unit of the simulation system.
    /// </summary>
    public interface IVpu : INamedSimulationObject
    {
        /// <summary>
        /// Gets the system this VPU belongs to.
        /// </summary>
        ISimulationSystem Owner { get; }

        /// <summary>
        /// Gets the metadata of the VPU.
        /// </summary>
        IMetaDataInfo MetaData { get; }

        /// <summary>
        /// Gets the ports of the VPU.
        /// </summary>
        IReadOnlyElementCollection<IVpuPortBase> VpuPorts { get; }

        /// <summary>
        /// Gets the target software of the VPU.
        /// </summary>
        ITargetSoftware TargetSoftware { get; }

        /// <summary>
        /// Gets the file references of the VPU.
        /// </summary>
        IVpuFileReferences VpuFileReferences { get; }

        /// <summary>
        /// Gets the target simulation module of the VPU.
        /// </summary>
        ITargetSimulationModule TargetSimulationModule { get; }
    }
}
