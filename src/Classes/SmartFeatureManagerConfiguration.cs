using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.Base;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes
{
    /// <summary>
    /// The smart features used by a target software.
    /// </summary>
    internal class SmartFeatureManagerConfiguration : SimulationObject, ISmartFeatureManagerConfiguration
    {
        /// <inheritdoc />
        public bool HasDsDaq { get; set; }

        /// <inheritdoc />
        public bool HasMotionService { get; set; }

        /// <inheritdoc />
        public bool HasRealTimeTesting { get; set; }
    }
}
