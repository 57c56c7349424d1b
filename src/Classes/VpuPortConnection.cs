using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using torneTec.Veos.Common.Libraries.VeosCore;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.Base;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Messages;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Properties;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Validation;
using torneTec.Veos.Common.Libraries.VeosTypes;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes
{
    /// <summary>
    /// Implementation of <see cref="IVpuPortConnection" /> <see cref="ISimulationObject" />.
    /// </summary>
    internal class VpuPortConnection : SimulationObject, IVpuPortConnection, IReferenceHolder
    {
        /// <summary>
        /// Reference to the source port of this connection.
        /// </summary>
        private readonly SimulationObjectReference<IVpuPortBase> sourcePort;

        /// <summary>
        /// Element connections of the source port.
        /// </summary>
        private readonly ReadOnlyElementCollection<IVpuPortElementConnection> sourceElements;

        /// <summary>
        /// Creates a new instance of the <see cref="VpuPortConnection "/> container.
        /// </summary>
        /// <param name="owner">The owner of this instance.</param>
        public VpuPortConnection(ISimulationSystem owner)
        {
            // The reference is checked through CheckVpuPortReference, so a port whose unit was
            // removed from the system stops counting as valid.
            this.sourcePort = new SimulationObjectReference<IVpuPortBase>(this.CheckVpuPortReference);
            this.sourceElements = new ReadOnlyElementCollection<IVpuPortElementConnection>();

            this.Owner = owner;
        }

        /// <summary>
        /// Source port of the port connection, or null if the reference is not valid.
        /// </summary>
        [ReferenceAttribute]
        [ValidationAttribute(Constraints.ErrorIfNotValid)]
        public IVpuPortBase SourcePort
        {
            get
            {
                // Returns null rather than a stale port, so callers must handle null even after a
                // source was set.
                return sourcePort.IsReferenceValid() ? sourcePort.Reference : null;
            }
        }

        /// <summary>
        /// Element connections of the source port.
        /// </summary>
        [ValidationAttribute(Constraints.ErrorIfNotValid)]
        public IReadOnlyElementCollection<IVpuPortElementConnection> SourceElements
        {
            get
            {
                return this.sourceElements;
            }
        }

        /// <summary>
        /// Destination ports of the port connection as read-only.
        /// </summary>
        /// <value>
        /// Destination ports of the port connection.
        /// </value>
        public IVpuPortBase[] DestinationPorts
        {
            get
            {
                // A set is used because several source elements usually feed ports of the same
                // unit; each destination port appears once. For example, three elements all wired
                // into one vectorial port yield a single entry.
                ISet<IVpuPortBase> vpuPortSet = new HashSet<IVpuPortBase>();

                foreach (
                    IReadOnlyReferenceCollection<IVpuPortDataElement> destinations in
                        this.sourceElements.Select(connection => connection.Destinations))
                {
                    // Destinations whose Owner is null are skipped, so the array never holds null.
                    vpuPortSet.UnionWith(
                        destinations.Where(element => element.Owner != null)
                            .Select(element => element.Owner));
                }

                // A fresh array is built on every read; loops that disconnect while iterating work
                // on this snapshot, not on live data.
                return vpuPortSet.ToArray();
            }
        }

        /// <summary>
        /// Owner of this <see cref="ISimulationObject"/>.
        /// </summary>
        [ValidationAttribute(Constraints.Fatal)]
        public ISimulationSystem Owner
        {
            get; private set;
        }

        /// <summary>
        /// Saves reference to source vpu port
        /// </summary>
        /// <param name="vpuPort">source vpu port</param>
        public void SetSourcePortReference(IVpuPortBase vpuPort)
        {
            // Changing the source drops every existing element connection, and with it every
            // destination wired so far.
            this.sourcePort.Reference = vpuPort;
            this.sourceElements.Clear();
            // A scalar port yields exactly one element connection; a vectorial port yields one per
            // array index, 0 to ArraySize - 1. Any other port type leaves the collection empty.
            if (vpuPort is IScalarVpuPort)
            {
                IVpuPortElementConnection sourceElement = new VpuPortElementConnection(this);
                sourceElement.SetSourcePortReference((IScalarVpuPort)vpuPort);
                this.sourceElements.Add(sourceElement);
            }
            else if (vpuPort is IVectorialVpuPort)
            {
                IVectorialVpuPort vectorialSourcePort = (IVectorialVpuPort)vpuPort;
                for (uint i = 0; i < vectorialSourcePort.ArraySize; i++)
                {
                    IVpuPortElementConnection sourceElement = new VpuPortElementConnection(this);
                    sourceElement.SetSourcePortReference(vectorialSourcePort, i);
                    this.sourceElements.Add(sourceElement);
                }
            }
        }

        /// <summary>
        /// Saves data element reference of a vectorial port to source vpu port
        /// </summary>
        /// <param name="vpuPort">source vpu port</param>
        /// <param name="elementIndex">zero based index of the element to be added to connection list</param>
        public void SetSourcePortReference(IVectorialVpuPort vpuPort, uint elementIndex)
        {
            // Only the single given element becomes a source, so the connection covers one index
            // of the vectorial port, not the whole array.
            this.sourcePort.Reference = vpuPort;
            this.sourceElements.Clear();
            IVpuPortElementConnection sourceElement = new VpuPortElementConnection(this);
            sourceElement.SetSourcePortReference(vpuPort, elementIndex);
            this.sourceElements.Add(sourceElement);
        }

        /// <summary>
        /// Adds vpu port (scalar or vectorial) from vpu to destination list
        /// </summary>
        /// <param name="vpuPort">destination vpu port</param>
        public void ConnectToVpuPort(IVpuPortBase vpuPort)
        {
            // Port types other than scalar and vectorial are ignored without notice.
            if (vpuPort is IScalarVpuPort)
            {
                this.ConnectToVpuPort((IScalarVpuPort)vpuPort);
            }
            else if (vpuPort is IVectorialVpuPort)
            {
                this.ConnectToVectorialVpuPort((IVectorialVpuPort)vpuPort);
            }
        }

        /// <summary>
        /// Adds vpu port from vpu to destination list
        /// </summary>
        /// <param name="vpuPort">destination vpu port</param>
        public void ConnectToVpuPort(IScalarVpuPort vpuPort)
        {
            // Every source element is wired to the same scalar port, so a vectorial source fans
            // all its elements into that one destination.
            foreach (IVpuPortElementConnection element in this.SourceElements)
            {
                element.AddDestinationPortReference(vpuPort);
            }
        }

        /// <summary>
        /// Adds vpu port from vpu to destination list
        /// </summary>
        /// <param name="vpuPort">destination vpu port</param>
        /// <param name="elementIndex">zero based index of the element to be added to connection list</param>
        public void ConnectToVpuPort(IVectorialVpuPort vpuPort, uint elementIndex)
        {
            foreach (IVpuPortElementConnection element in this.SourceElements)
            {
                element.AddDestinationPortReference(vpuPort, elementIndex);
            }
        }

        /// <summary>
        /// Adds vpu port from vpu to destination list.
        /// </summary>
        /// <param name="elementToConnectTo">Destination element.</param>
        public void ConnectToVpuPort(IVpuPortDataElement elementToConnectTo)
        {
            foreach (IVpuPortElementConnection element in this.SourceElements)
            {
                element.AddDestinationElementReference(elementToConnectTo);
            }
        }

        /// <summary>
        /// Connects the given <paramref name="vectorialVpuPort"/> to every element of this instance.
        /// </summary>
        /// <param name="vectorialVpuPort">The given <see cref="IVectorialVpuPort"/> connection target.</param>
        /// <returns> The count of elements that are connected. </returns>
        public uint ConnectToVectorialVpuPort(IVectorialVpuPort vectorialVpuPort)
        {
            if (vectorialVpuPort == null)
            {
                return 0;
            }

            // Elements are paired by position: source element i goes to destination index i.
            // Pairing stops at whichever side is shorter; a 5-element source and a 3-element
            // destination give 3 links and return 3.
            uint i = 0;
            foreach (IVpuPortElementConnection currentSourceElement in this.sourceElements)
            {
                if (i >= vectorialVpuPort.ArraySize)
                {
                    break;
                }

                currentSourceElement.AddDestinationPortReference(vectorialVpuPort, i);
                i++;
            }

            return i;
        }

        /// <summary>
        /// Removes vpu port from destination list.
        /// </summary>
        /// <param name="vpuPort">Destination vpu port.</param>
        public void DisconnectFromVpuPort(IVpuPortBase vpuPort)
        {
            foreach (IVpuPortElementConnection element in this.SourceElements)
            {
                element.RemoveAllDestinationPortReferences(vpuPort);
            }
        }

        /// <summary>
        /// Removes vpu port from destination list
        /// </summary>
        /// <param name="vpuPort">destination vpu port</param>
        /// <param name="elementIndex">zero based index of the element to be removed from connection list</param>
        public void DisconnectFromVpuPort(IVectorialVpuPort vpuPort, uint elementIndex)
        {
            foreach (IVpuPortElementConnection element in this.SourceElements)
            {
                element.RemoveDestinationPortReference(vpuPort, elementIndex);
            }
        }

        /// <summary>
        /// Notifies the dirty flag.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="propertyChangedEventArgs">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        public override void NotifyDirtyFlag(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Dirty state is passed up to the owning system; only an unowned connection marks
            // itself.
            if (this.Owner != null)
            {
                this.Owner.NotifyDirtyFlag(sender, propertyChangedEventArgs);
            }
            else
            {
                this.IsDirty = true;
            }
        }

        /// <summary>
        /// Checks if all references are valid and removes the invalid ones (indirectly recursive).
        /// </summary>
        public void CheckAndRemoveInvalidReferences()
        {
            // A source that is missing or no longer listed by its unit removes the whole
            // connection from the system, and nothing more is done on the removed object.
            if (this.SourcePort == null || !this.SourcePort.Owner.VpuPorts.Contains(this.SourcePort))
            {
                this.Owner.RemoveVpuPortConnection(this);
                return;
            }

            // DestinationPorts is a snapshot, so disconnecting inside this loop does not disturb
            // the enumeration.
            foreach (IVpuPortBase destination in this.DestinationPorts)
            {
                if (destination != null && !destination.Owner.VpuPorts.Contains(destination))
                {
                    this.DisconnectFromVpuPort(destination);
                }
            }

            // A connection left with no destination has no purpose and is removed.
            if (!this.DestinationPorts.Any())
            {
                this.Owner.RemoveVpuPortConnection(this);
            }

            // Element connections holding their own references are cleaned one level down; this is
            // what makes the check indirectly recursive.
            foreach (IVpuPortElementConnection sourceElement in this.SourceElements)
            {
                IReferenceHolder referenceHolder = sourceElement as IReferenceHolder;
                if (referenceHolder != null)
                {
                    referenceHolder.CheckAndRemoveInvalidReferences();
                }
            }
        }

        /// <summary>
        /// Checks if the <see cref="ISimulationObject" /> has consistency problems.
        /// </summary>
        /// <param name="currentPhase">The current validation phase.</param>
        /// <returns>
        /// <see cref="ConstraintSeverity" /> of the most serious violation or null if no violation was detected.
        /// </returns>
        public ConstraintSeverity? Validate(ValidationPhase currentPhase)
        {
            ConstraintSeverity? maxSeverity = null;

            // Once the source reference object is missing, every further check depends on it, so
            // they are all skipped.
            if (this.sourcePort == null)
            {
                OffSimMessageForwarder.Submit(new NullReferenceDetectedMessage("SourcePort", this.Id.ToString()), OffSimMessageType.Error);
                maxSeverity = ConstraintSeverity.ErrorIfNotValid;
            }

            if (!maxSeverity.HasValue)
            {
                if (!this.sourcePort.IsReferenceValid())
                {
                    OffSimMessageForwarder.Submit(new InvalidReferenceFoundMessage(this.Id.ToString()), OffSimMessageType.Error);
                    maxSeverity = ConstraintSeverity.ErrorIfNotValid;
                }
                else if (this.SourcePort is { Direction: VpuPortDirection.Destination })
                {
                    OffSimMessageForwarder.Submit(new VpuPortCannotBeUsedAsTargetPortMessage(this.SourcePort.Name, this.SourcePort.Id,
                        Enum.GetName(typeof(VpuPortDirection), this.SourcePort.Direction), ObjectModelResources.VpuPortConnectionTargetSource), OffSimMessageType.Error);
                    maxSeverity = ConstraintSeverity.ErrorIfNotValid;
                }

                // Each destination must still belong to a unit that belongs to the system, and
                // must not be a Source-direction port.
                foreach (IVpuPortBase destinationPort in this.DestinationPorts)
                {
                    if (!this.CheckVpuPortReference(destinationPort))
                    {
                        OffSimMessageForwarder.Submit(new InvalidReferenceFoundMessage(this.Id.ToString()), OffSimMessageType.Error);
                        maxSeverity = ConstraintSeverity.ErrorIfNotValid;
                    }
                    else if (destinationPort.Direction == VpuPortDirection.Source)
                    {
                        OffSimMessageForwarder.Submit(
                            new VpuPortCannotBeUsedAsTargetPortMessage(
                                destinationPort.Name,
                                destinationPort.Id,
                                Enum.GetName(typeof(VpuPortDirection), destinationPort.Direction),
                                ObjectModelResources.VpuPortConnectionTargetDestination), OffSimMessageType.Error);
                        maxSeverity = ConstraintSeverity.ErrorIfNotValid;
                    }
                }

                if (this.sourcePort.IsReferenceValid())
                {
                    // A port feeding itself is reported as a loop.
                    if (this.DestinationPorts.Contains(this.SourcePort))
                    {
                        OffSimMessageForwarder.Submit(new ConnectionLoopDetectedMessage(this.SourcePort.Name, this.SourcePort.Id), OffSimMessageType.Error);
                        maxSeverity = ConstraintSeverity.ErrorIfNotValid;
                    }

                    // Any destination on the same unit as the source is rejected, not only the
                    // source port itself.
                    if (this.DestinationPorts.Any(port => port.Owner == this.SourcePort.Owner))
                    {
                        OffSimMessageForwarder.Submit(
                            new VpuMustNotBeConnectedToItselfMessage(
                                this.SourcePort.Owner.Name,
                                this.SourcePort.Owner.Id,
                                this.SourcePort.Name,
                                this.SourcePort.Id),
                            OffSimMessageType.Error);
                        maxSeverity = ConstraintSeverity.ErrorIfNotValid;
                    }
                }
            }

            return maxSeverity;
        }

        #region private member functions

        /// <summary>
        /// Method for checking if a given port is part of the simulation system or not.
        /// </summary>
        /// <param name="port">The given vpu port is checked.</param>
        /// <returns>A value indicating whether the given port is checked successfully or not.</returns>
        private bool CheckVpuPortReference(IVpuPortBase port)
        {
            // The port must be listed by its unit, and that unit must in turn be listed by its
            // system; either missing link makes the reference invalid.
            return port != null && port.Owner != null && port.Owner.VpuPorts != null
                && port.Owner.VpuPorts.Contains(port) && this.CheckVpuReference(port.Owner);
        }

        /// <summary>
        /// Method for checking if a given vpu is part of the simulation system or not.
        /// </summary>
        /// <param name="vpu">The given vpu which is checked.</param>
        /// <returns>A value indicating whether the given vpu is checked successfully or not.</returns>
        private bool CheckVpuReference(IVpu vpu)
        {
            return vpu != null && vpu.Owner != null
                && vpu.Owner.Vpus != null && vpu.Owner.Vpus.Contains(vpu);
        }

        #endregion
    }
}
