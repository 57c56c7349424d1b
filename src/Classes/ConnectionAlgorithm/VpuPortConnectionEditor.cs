using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Messages;
using torneTec.Veos.Common.Libraries.VeosCore;
using torneTec.Veos.Common.Libraries.VeosTypes;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.ConnectionAlgorithm
{
    /// <summary>
    /// Provides methods for changing module port connection data.
    /// </summary>
    internal class VpuPortConnectionEditor
    {
        #region private member variables

        /// <summary>
        /// Holds a reference to the employed view model.
        /// </summary>
        private readonly VpuPortConnectionView view;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VpuPortConnectionEditor"/> class.
        /// </summary>
        /// <param name="view">The view model to be changed.</param>
        public VpuPortConnectionEditor(VpuPortConnectionView view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            this.view = view;
        }

        #endregion

        #region public member methods

        /// <summary>
        /// Refreshes the view.
        /// </summary>
        public void Refresh()
        {
            this.view.Refresh();
        }

        /// <summary>
        /// Searches independent VPU port connections which have 
        /// the same name of VPU port and creates the connection.
        /// </summary>
        public int ConnectPortsWithSameName()
        {
            // Counts each destination element wired, not each connection created.
            int numConnections = 0;

            // Find all source and target ports. A name can occur multiple times.
            var sourcePorts = this.AggregateAllElements(VpuPortDirection.Source);
            var destinationPorts = this.AggregateAllElements(VpuPortDirection.Destination);

            // Dictionary to prevent us from creating two new connections when 
            // the destination module has multiple data elements with the same name.
            var newConnections = new Dictionary<string, IVpuPortConnection>();

            // Iterate over all sources.
            foreach (var pair in sourcePorts)
            {
                // Source name.
                var name = pair.Key;

                // Iterate over all source elements with the current name.
                foreach (var src in pair.Value)
                {
                    // Check if a destination element also has the same name.
                    if (destinationPorts.ContainsKey(name))
                    {
                        // Iterate over all destination elements with the current name.
                        foreach (var dest in destinationPorts[name])
                        {
                            // Create a connection if the destination element has no connection yet.
                            if (dest.IsConnected)
                            {
                                var destinationVpuPort = dest.Owner;
                                OffSimMessageForwarder.Submit(new DestinationVpuPortMustHaveOnlyOneSenderMessage(dest.Name,
                                    destinationVpuPort.Owner.Name, destinationVpuPort.Owner.Id), OffSimMessageType.Error);
                            }
                            else
                            {
                                var vpuPort = src.Owner;
                                // An existing connection found in the view for this path is
                                // reused. The dictionary catches the ones created during this run,
                                // which the view lists only when PermanentUpdate is on.
                                var connection = this.view[name];

                                // Create new vpu port connection if not already done.
                                if (connection == null && !newConnections.TryGetValue(name, out connection))
                                {
                                    if (vpuPort is IScalarVpuPort)
                                    {
                                        // A scalar source makes a connection for the whole port. A
                                        // vectorial source makes one for the single matching
                                        // element index, so several indices of one port get
                                        // separate connections.
                                        connection = this.view.System.AddNewVpuPortConnection(vpuPort);
                                        newConnections.Add(name, connection);
                                    }
                                    else if (vpuPort is IVectorialVpuPort)
                                    {
                                        connection = this.view.System.AddNewVpuPortConnection((IVectorialVpuPort)vpuPort, src.ElementIndex);
                                        newConnections.Add(name, connection);
                                    }
                                    else
                                    {
                                        // Sources that are neither scalar nor vectorial create
                                        // nothing and are not counted.
                                        continue;
                                    }
                                }

                                connection.ConnectToVpuPort(dest);
                                numConnections++;
                            }
                        }
                    }
                }
            }

            return numConnections;
        }

        /// <summary>
        /// Extracts data elements with same name and direction.
        /// </summary>
        /// <param name="direction">VPU port direction to be aggregated.</param>
        /// <returns>Collection of found data element names and the corresponding elements.</returns>
        private IDictionary<string, IEnumerable<IVpuPortDataElement>> AggregateAllElements(VpuPortDirection direction)
        {
            // Get all ports of the given direction.
            var ports = 
                this.view.System.Vpus.SelectMany(
                    vpu =>
                        vpu.VpuPorts.Where(
                            port => port.Direction == direction)).ToArray();

            // Collect the data elements of all scalar and vectorial ports.
            var elements =
                ports.OfType<IScalarVpuPort>().Select(port => port.Element).Union(
                    ports.OfType<IVectorialVpuPort>().SelectMany(port => port.Elements));

            // Group the data elements by their path.
            var groups = elements.GroupBy(VpuPortConnectionView.GetDataElementPath);

            // Convert into a dictionary mapping from element path to a collection of data elements.
            return groups.ToDictionary(
                group => group.Key,
                group => group.AsEnumerable());
        }

        #endregion
    }
}
