namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// A VPU port with a single data element.
    /// </summary>
    public interface IScalarVpuPort : IVpuPortBase
    {
        /// <summary>
        /// Gets the data element of the port.
        /// </summary>
        IVpuPortDataElement Element { get; }
    }
}
