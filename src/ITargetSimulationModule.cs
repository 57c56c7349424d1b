namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// The target simulation module a VPU runs on.
    /// </summary>
    public interface ITargetSimulationModule : ISimulationObject
    {
        /// <summary>
        /// Gets the configuration of the module.
        /// </summary>
        /// <returns>The configuration, or null when none is set.</returns>
        ITsmConfiguration GetTsmConfiguration();
    }
}
