namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Definitions.SteeringLogic
{
    /// <summary>
    /// A DAQ raster of the operating system.
    /// </summary>
    public interface IOperatingSystemDaqRaster : INamedSimulationObject
    {
        /// <summary>
        /// Gets or sets the rate of the raster in seconds.
        /// </summary>
        double Rate { get; set; }

        /// <summary>
        /// Gets or sets the RasterIndex of OperatingSystemDaqRaster.
        /// </summary>
        uint RasterIndex { get; set; }
    }
}
