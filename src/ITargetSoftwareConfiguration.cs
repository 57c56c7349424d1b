using torneTec.Veos.Common.Libraries.VeosObjectModel.Definitions.SteeringLogic;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// The configuration of the target software.
    /// </summary>
    public interface ITargetSoftwareConfiguration : ISimulationObject
    {
        /// <summary>
        /// Gets or sets a value indicating whether the XCP services are used.
        /// </summary>
        bool HasXcp { get; set; }

        /// <summary>
        /// Gets the smart features used by the target software.
        /// </summary>
        ISmartFeatureManagerConfiguration SmartFeatureManagerConfiguration { get; }

        /// <summary>
        /// Gets the NvRAM data blocks.
        /// </summary>
        IReadOnlyElementCollection<INvRamDataBlock> NvRamDataBlocks { get; }

        /// <summary>
        /// Gets the DAQ rasters of the operating system.
        /// </summary>
        IReadOnlyElementCollection<IOperatingSystemDaqRaster> OperatingSystemDaqRasters { get; }
    }
}
