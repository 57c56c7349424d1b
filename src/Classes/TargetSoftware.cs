using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.Base;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes
{
    /// <summary>
    /// The software that runs on a VPU.
    /// </summary>
    internal class TargetSoftware : SimulationObject, ITargetSoftware
    {
        /// <inheritdoc />
        public ITargetSoftwareConfiguration Configuration { get; } = new TargetSoftwareConfiguration();

        /// <inheritdoc />
        public IXcpServiceInstance InternalXcpService { get; } = new XcpServiceInstance();

        /// <inheritdoc />
        public IXcpServiceInstance ExternalXcpService { get; } = new XcpServiceInstance();

        /// <inheritdoc />
        public IModelFunctions ModelFunctions { get; } = new ModelFunctions();
    }
}
