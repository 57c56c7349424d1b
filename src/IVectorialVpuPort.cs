namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// A VPU port with one data element per array index.
    /// </summary>
    public interface IVectorialVpuPort : IVpuPortBase
    {
        /// <summary>
        /// Gets or sets the number of elements of the port.
        /// </summary>
        uint ArraySize { get; set; }

        /// <summary>
        /// Gets the data elements of the port, one per index.
        /// </summary>
        IReadOnlyElementCollection<IVpuPortDataElement> Elements { get; }
    }
}
