namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes
{
    /// <summary>
    /// A VPU port with a single data element.
    /// </summary>
    internal class ScalarVpuPort : VpuPortBase, IScalarVpuPort
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ScalarVpuPort"/> class with its data element.
        /// </summary>
        /// <param name="owner">The VPU this port belongs to.</param>
        public ScalarVpuPort(IVpu owner)
            : base(owner)
        {
            this.Element = new VpuPortDataElement(this);
        }

        /// <inheritdoc />
        public IVpuPortDataElement Element { get; private set; }
    }
}
