using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.Base;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Definitions.SteeringLogic;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes
{
    /// <summary>
    /// The configuration of a target software.
    /// </summary>
    internal class TargetSoftwareConfiguration : SimulationObject, ITargetSoftwareConfiguration
    {
        /// <inheritdoc />
        public bool HasXcp { get; set; }

        /// <inheritdoc />
        public ISmartFeatureManagerConfiguration SmartFeatureManagerConfiguration { get; } = new SmartFeatureManagerConfiguration();

        /// <inheritdoc />
        public IReadOnlyElementCollection<INvRamDataBlock> NvRamDataBlocks { get; } = new ReadOnlyElementCollection<INvRamDataBlock>();

        /// <inheritdoc />
        public IReadOnlyElementCollection<IOperatingSystemDaqRaster> OperatingSystemDaqRasters { get; } = new ReadOnlyElementCollection<IOperatingSystemDaqRaster>();
    }
}
