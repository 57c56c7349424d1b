namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// The files of a VPU.
    /// </summary>
    public interface IVpuFileReferences : ISimulationObject
    {
        /// <summary>
        /// Gets the variable description files.
        /// </summary>
        IReadOnlyElementCollection<IFileReference> VariableDescriptions { get; }
    }
}
