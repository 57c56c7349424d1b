namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// An XCP service of the target software.
    /// </summary>
    public interface IXcpServiceInstance : INamedSimulationObject
    {
        /// <summary>
        /// Gets or sets the TCP port of the service.
        /// </summary>
        ushort TcpPort { get; set; }
    }
}
