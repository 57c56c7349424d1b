using System;
using System.ComponentModel;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Interfaces.Base;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// The root of the model: VPUs, buses, port connections and the project configuration.
    /// </summary>
    public interface ISimulationSystem : IRootObject, IValidatableObject
    {
        /// <summary>
        /// Raised for every change in the model.
        /// </summary>
        event Action<object, PropertyChangedEventArgs> SimulationPropertyChanged;

        /// <summary>
        /// Raised when an element connection changes.
        /// </summary>
        event Action<object, PropertyChangedEventArgs> ConnectionStateChanged;

        /// <summary>
        /// Gets the metadata of the system.
        /// </summary>
        IMetaDataInfo MetaData { get; }

        /// <summary>
        /// Gets the reference to the metadata file.
        /// </summary>
        IFileReference MetaDataFile { get; }

        /// <summary>
        /// Gets the project configuration, with one VPU configuration per VPU.
        /// </summary>
        IProjectConfiguration ProjectConfiguration { get; }

        /// <summary>
        /// Gets the VPUs of the system.
        /// </summary>
        IReadOnlyElementCollection<IVpu> Vpus { get; }

        /// <summary>
        /// Gets the port connections of the system.
        /// </summary>
        IReadOnlyElementCollection<IVpuPortConnection> VpuPortConnections { get; }

        /// <summary>
        /// Gets the buses of the system.
        /// </summary>
        IReadOnlyElementCollection<IBus> Buses { get; }

        /// <summary>
        /// Gets a value indicating whether a property was changed.
        /// </summary>
        bool IsPropertyChanged { get; }

        /// <summary>
        /// Adds a new VPU with the given id and its VPU configuration.
        /// </summary>
        /// <param name="guid">The id of the new VPU.</param>
        /// <returns>The new VPU.</returns>
        IVpu AddNewVpu(Guid guid);

        /// <summary>
        /// Adds an existing VPU and its VPU configuration.
        /// </summary>
        /// <param name="vpu">The VPU to add.</param>
        void AddVpu(IVpu vpu);

        /// <summary>
        /// Removes a VPU, its VPU configuration and the references to it.
        /// </summary>
        /// <param name="vpu">The VPU to remove.</param>
        void RemoveVpu(IVpu vpu);

        /// <summary>
        /// Adds a new bus.
        /// </summary>
        /// <param name="busId">The id of the new bus.</param>
        /// <param name="protocolType">The protocol of the new bus.</param>
        /// <returns>The new bus.</returns>
        IBus AddNewBus(Guid busId, BusProtocolType protocolType);

        /// <summary>
        /// Adds an existing bus.
        /// </summary>
        /// <param name="bus">The bus to add.</param>
        void AddBus(IBus bus);

        /// <summary>
        /// Removes a bus.
        /// </summary>
        /// <param name="bus">The bus to remove.</param>
        void RemoveBus(IBus bus);

        /// <summary>
        /// Adds a new port connection from the given source port.
        /// </summary>
        /// <param name="sourcePort">The source port.</param>
        /// <returns>The new port connection.</returns>
        IVpuPortConnection AddNewVpuPortConnection(IVpuPortBase sourcePort);

        /// <summary>
        /// Adds a new port connection from one element of the given vectorial source port.
        /// </summary>
        /// <param name="sourcePort">The source port.</param>
        /// <param name="elementIndex">Zero based index of the source element.</param>
        /// <returns>The new port connection.</returns>
        IVpuPortConnection AddNewVpuPortConnection(IVectorialVpuPort sourcePort, uint elementIndex);

        /// <summary>
        /// Adds an existing port connection.
        /// </summary>
        /// <param name="vpuPortConnection">The port connection.</param>
        void AddVpuPortConnection(IVpuPortConnection vpuPortConnection);

        /// <summary>
        /// Removes a port connection.
        /// </summary>
        /// <param name="vpuPortConnection">The port connection.</param>
        void RemoveVpuPortConnection(IVpuPortConnection vpuPortConnection);

        /// <summary>
        /// Connects each unconnected input element to the output element of the same port name and index.
        /// </summary>
        /// <returns>The number of input elements connected.</returns>
        int ConnectUnconnectedPortsByName();
    }
}
