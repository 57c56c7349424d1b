namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// The software that runs on a VPU.
    /// </summary>
    public interface ITargetSoftware : ISimulationObject
    {
        /// <summary>
        /// Gets the configuration of the target software.
        /// </summary>
        ITargetSoftwareConfiguration Configuration { get; }

        /// <summary>
        /// Gets the internal XCP service.
        /// </summary>
        IXcpServiceInstance InternalXcpService { get; }

        /// <summary>
        /// Gets the external XCP service.
        /// </summary>
        IXcpServiceInstance ExternalXcpService { get; }

        /// <summary>
        /// Gets the custom functions of the target software.
        /// </summary>
        IModelFunctions ModelFunctions { get; }
    }
}
