using System;
using System.Collections.Generic;
using torneTec.Veos.Common.Libraries.VeosObjectModel;
using torneTec.Veos.Common.Libraries.VeosTypes;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.ConnectionAlgorithm
{
    /// <summary>
    /// Provides a view model interface for port connection data.
    /// </summary>
    internal class VpuPortConnectionView
    {
        #region private member variables

        /// <summary>
        /// Vpu port connections per source element path.
        /// </summary>
        private readonly IDictionary<string, IVpuPortConnection> connectionsPerSourceElementPath;

        /// <summary>
        /// Simulation system that is viewed.
        /// </summary>
        private readonly ISimulationSystem system;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VpuPortConnectionView"/> class.
        /// </summary>
        /// <param name="system">Simulation system to be viewed.</param>
        /// <exception cref="ArgumentNullException"><paramref name="system"/> is null.</exception>
        public VpuPortConnectionView(ISimulationSystem system)
        {
            if (system == null)
            {
                throw new ArgumentNullException("system");
            }

            // The map must exist before initialising, since initialising writes into it.
            this.connectionsPerSourceElementPath = new Dictionary<string, IVpuPortConnection>();

            this.InitConnectionsFromSimulationSystem(system);

            this.system = system;
            // Updates start switched off. Until PermanentUpdate is set, Add and Remove leave the
            // map stale, and Refresh is the way to resync it.
            this.PermanentUpdate = false;
        }

        #endregion

        #region public member properties

        /// <summary>
        /// Toggles immediate update of port connection data.
        /// </summary>
        public bool PermanentUpdate { get; set; }

        /// <summary>
        /// Gets the system.
        /// </summary>
        /// <value>
        /// The system.
        /// </value>
        internal ISimulationSystem System
        {
            get
            {
                return this.system;
            }
        }

        #endregion

        #region public member indexers

        /// <summary>
        /// Gets the vpu port connection by the given source data element path.
        /// </summary>
        /// <param name="sourceElementPath">Path of the source data element.</param>
        /// <returns>The port connection that connects the specified element.</returns>
        public IVpuPortConnection this[string sourceElementPath]
        {
            get
            {
                // An unknown path returns null rather than throwing.
                if (this.connectionsPerSourceElementPath.ContainsKey(sourceElementPath))
                {
                    return this.connectionsPerSourceElementPath[sourceElementPath];
                }

                return null;
            }
        }

        #endregion

        #region public member functions

        /// <summary>
        /// Refreshes the view model with the initial data of the simulation system.
        /// </summary>
        public void Refresh()
        {
            this.connectionsPerSourceElementPath.Clear();

            this.InitConnectionsFromSimulationSystem(this.system);
        }

        /// <summary>
        /// Gets the data element path.
        /// </summary>
        /// <param name="element">The data element.</param>
        /// <returns>The data element's path.</returns>
        internal static string GetDataElementPath(IVpuPortDataElement element)
        {
            // The path combines the owning port's name with the element index, for example port
            // "Speed" element 2 gives "Speed/2". Ports of the same name on different units share a
            // path.
            return string.Format("{0}/{1}", element.Owner.Name, element.ElementIndex);
        }

        /// <summary>
        /// Adds a vpu port connection.
        /// </summary>
        /// <param name="vpuPortConnection">The port connection.</param>
        internal void AddVpuPortConnection(IVpuPortConnection vpuPortConnection)
        {
            if (vpuPortConnection == null)
            {
                return;
            }

            // Only update when immediate updates are enabled.
            if (!this.PermanentUpdate)
            {
                return;
            }

            // Add this connection to the kvp's.
            foreach (IVpuPortElementConnection element in vpuPortConnection.SourceElements)
            {
                this.AddVpuPortConnectionInternal(GetDataElementPath(element.Source), vpuPortConnection);
            }
        }

        /// <summary>
        /// Removes a vpu port connection.
        /// </summary>
        /// <param name="vpuPortConnection">The port connection.</param>
        internal void RemoveVpuPortConnection(IVpuPortConnection vpuPortConnection)
        {
            if (vpuPortConnection == null)
            {
                return;
            }

            // Only update when immediate updates are enabled.
            if (!this.PermanentUpdate)
            {
                return;
            }

            // Remove the port connection from the kvp's.
            foreach (IVpuPortElementConnection element in vpuPortConnection.SourceElements)
            {
                // A path is removed only where it maps to this connection; an entry of the same
                // path that maps to another connection stays.
                this.connectionsPerSourceElementPath.Remove(new KeyValuePair<string, IVpuPortConnection>(GetDataElementPath(element.Source), vpuPortConnection));
            }
        }

        /// <summary>
        /// Initializes the vpu port connections from the simulation system.
        /// </summary>
        /// <param name="simulationSystem">The simulation system.</param>
        private void InitConnectionsFromSimulationSystem(ISimulationSystem simulationSystem)
        {
            // Create source element path to port connection mapping.
            foreach (IVpuPortConnection connection in simulationSystem.VpuPortConnections)
            {
                foreach (IVpuPortElementConnection element in connection.SourceElements)
                {
                    this.AddVpuPortConnectionInternal(GetDataElementPath(element.Source), connection);
                }
            }
        }

        /// <summary>
        /// Internal mechanism to add a vpu port connection.
        /// </summary>
        /// <param name="elementPath">Source element path.</param>
        /// <param name="vpuPortConnection">Vpu port port connection.</param>
        private void AddVpuPortConnectionInternal(string elementPath, IVpuPortConnection vpuPortConnection)
        {
            // The first connection mapped to a path is kept; a later connection whose source
            // element shares that path is passed over.
            if (!this.connectionsPerSourceElementPath.ContainsKey(elementPath))
            {
                this.connectionsPerSourceElementPath.Add(elementPath, vpuPortConnection);
            }
        }

        #endregion
    }
}
