using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.Base;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes
{
    /// <summary>
    /// The files of a VPU.
    /// </summary>
    internal class VpuFileReferences : SimulationObject, IVpuFileReferences
    {
        /// <inheritdoc />
        public IReadOnlyElementCollection<IFileReference> VariableDescriptions { get; } = new ReadOnlyElementCollection<IFileReference>();
    }
}
