using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.Base;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes
{
    /// <summary>
    /// The target simulation module a VPU runs on.
    /// </summary>
    internal class TargetSimulationModule : SimulationObject, ITargetSimulationModule
    {
        /// <summary>
        /// Gets or sets the configuration of the module.
        /// </summary>
        internal ITsmConfiguration TsmConfiguration { get; set; }

        /// <inheritdoc />
        public ITsmConfiguration GetTsmConfiguration()
        {
            return this.TsmConfiguration;
        }
    }
}
