using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.Base;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes
{
    /// <summary>
    /// An XCP service of a target software.
    /// </summary>
    internal class XcpServiceInstance : NamedSimulationObject, IXcpServiceInstance
    {
        /// <inheritdoc />
        public ushort TcpPort { get; set; }
    }
}
