namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// The smart features used by a target software; each may be used by one VPU of a system.
    /// </summary>
    public interface ISmartFeatureManagerConfiguration : ISimulationObject
    {
        /// <summary>
        /// Gets or sets a value indicating whether the DS DAQ service is used.
        /// </summary>
        bool HasDsDaq { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the motion service is used.
        /// </summary>
        bool HasMotionService { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether real-time testing is used.
        /// </summary>
        bool HasRealTimeTesting { get; set; }
    }
}
