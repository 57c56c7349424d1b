using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.Base;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes
{
    /// <summary>
    /// The configuration of one VPU in the project configuration.
    /// </summary>
    internal class VpuConfiguration : SimulationObject, IVpuConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VpuConfiguration"/> class.
        /// </summary>
        /// <param name="vpu">The VPU this configuration is for.</param>
        public VpuConfiguration(IVpu vpu)
        {
            this.ReferencedVpu = vpu;
        }

        /// <inheritdoc />
        public IProjectConfiguration Owner { get; set; }

        /// <inheritdoc />
        [Reference]
        public IVpu ReferencedVpu { get; private set; }
    }
}
