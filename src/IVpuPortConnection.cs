using torneTec.Veos.Common.Libraries.VeosObjectModel.Interfaces.Base;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// A connection from a source port to destination ports.
    /// </summary>
    public interface IVpuPortConnection : ISimulationObject, IValidatableObject
    {
        /// <summary>
        /// Gets the source port of the port connection, or null if the reference is not valid.
        /// </summary>
        IVpuPortBase SourcePort { get; }

        /// <summary>
        /// Gets the element connections of the source port.
        /// </summary>
        IReadOnlyElementCollection<IVpuPortElementConnection> SourceElements { get; }

        /// <summary>
        /// Gets the destination ports of the port connection.
        /// </summary>
        IVpuPortBase[] DestinationPorts { get; }

        /// <summary>
        /// Gets the owner of this connection.
        /// </summary>
        ISimulationSystem Owner { get; }

        /// <summary>
        /// Saves reference to source vpu port.
        /// </summary>
        /// <param name="vpuPort">source vpu port</param>
        void SetSourcePortReference(IVpuPortBase vpuPort);

        /// <summary>
        /// Saves data element reference of a vectorial port to source vpu port.
        /// </summary>
        /// <param name="vpuPort">source vpu port</param>
        /// <param name="elementIndex">zero based index of the element</param>
        void SetSourcePortReference(IVectorialVpuPort vpuPort, uint elementIndex);

        /// <summary>
        /// Adds vpu port (scalar or vectorial) from vpu to destination list.
        /// </summary>
        /// <param name="vpuPort">destination vpu port</param>
        void ConnectToVpuPort(IVpuPortBase vpuPort);

        /// <summary>
        /// Adds vpu port from vpu to destination list.
        /// </summary>
        /// <param name="vpuPort">destination vpu port</param>
        void ConnectToVpuPort(IScalarVpuPort vpuPort);

        /// <summary>
        /// Adds vpu port from vpu to destination list.
        /// </summary>
        /// <param name="vpuPort">destination vpu port</param>
        /// <param name="elementIndex">zero based index of the element</param>
        void ConnectToVpuPort(IVectorialVpuPort vpuPort, uint elementIndex);

        /// <summary>
        /// Adds vpu port from vpu to destination list.
        /// </summary>
        /// <param name="elementToConnectTo">Destination element.</param>
        void ConnectToVpuPort(IVpuPortDataElement elementToConnectTo);

        /// <summary>
        /// Connects the given vectorial port to every element of this instance.
        /// </summary>
        /// <param name="vectorialVpuPort">The connection target.</param>
        /// <returns>The count of elements that are connected.</returns>
        uint ConnectToVectorialVpuPort(IVectorialVpuPort vectorialVpuPort);

        /// <summary>
        /// Removes vpu port from destination list.
        /// </summary>
        /// <param name="vpuPort">Destination vpu port.</param>
        void DisconnectFromVpuPort(IVpuPortBase vpuPort);

        /// <summary>
        /// Removes vpu port from destination list.
        /// </summary>
        /// <param name="vpuPort">destination vpu port</param>
        /// <param name="elementIndex">zero based index of the element</param>
        void DisconnectFromVpuPort(IVectorialVpuPort vpuPort, uint elementIndex);
    }
}
