using System.ComponentModel;
using System.Linq;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.Base;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes
{
    /// <summary>
    /// The connection of one source element to its destination elements. Every change of the
    /// destinations is reported with this instance as sender, so the system raises ConnectionStateChanged.
    /// </summary>
    internal class VpuPortElementConnection : SimulationObject, IVpuPortElementConnection, IReferenceHolder
    {
        /// <summary>
        /// The port connection this element connection belongs to.
        /// </summary>
        private readonly IVpuPortConnection owner;

        /// <summary>
        /// The destination elements; an element whose port or VPU left the system is not valid.
        /// </summary>
        private readonly ReadOnlyReferenceCollection<IVpuPortDataElement> destinations;

        /// <summary>
        /// Initializes a new instance of the <see cref="VpuPortElementConnection"/> class.
        /// </summary>
        /// <param name="owner">The port connection this element connection belongs to.</param>
        public VpuPortElementConnection(IVpuPortConnection owner)
        {
            this.owner = owner;
            this.destinations = new ReadOnlyReferenceCollection<IVpuPortDataElement>(IsInSystem);
        }

        /// <inheritdoc />
        public IVpuPortDataElement Source { get; private set; }

        /// <inheritdoc />
        public IReadOnlyReferenceCollection<IVpuPortDataElement> Destinations
        {
            get { return this.destinations; }
        }

        /// <summary>
        /// Checks that the element's port still belongs to its VPU and the VPU to its system.
        /// </summary>
        /// <param name="element">The port data element.</param>
        /// <returns>True if the element is part of the system, otherwise false.</returns>
        internal static bool IsInSystem(IVpuPortDataElement element)
        {
            var vpu = element.Owner?.Owner;
            return vpu != null && vpu.VpuPorts.Contains(element.Owner.Id) && vpu.Owner != null && vpu.Owner.Vpus.Contains(vpu.Id);
        }

        /// <inheritdoc />
        public void SetSourcePortReference(IScalarVpuPort vpuPort)
        {
            this.Source = vpuPort.Element;
        }

        /// <inheritdoc />
        public void SetSourcePortReference(IVectorialVpuPort vpuPort, uint elementIndex)
        {
            this.Source = GetElement(vpuPort, elementIndex);
        }

        /// <inheritdoc />
        public void AddDestinationPortReference(IScalarVpuPort vpuPort)
        {
            this.AddDestinationElementReference(vpuPort.Element);
        }

        /// <inheritdoc />
        public void AddDestinationPortReference(IVectorialVpuPort vpuPort, uint elementIndex)
        {
            this.AddDestinationElementReference(GetElement(vpuPort, elementIndex));
        }

        /// <inheritdoc />
        public void AddDestinationElementReference(IVpuPortDataElement element)
        {
            if (element == null || this.destinations.Contains(element.Id))
            {
                return;
            }

            this.destinations.Add(element);
            element.IsConnected = true;
            element.SourceElementReference = this.Source;
            this.NotifyDirtyFlag(this, new PropertyChangedEventArgs(nameof(this.Destinations)));
        }

        /// <inheritdoc />
        public void RemoveAllDestinationPortReferences(IVpuPortBase vpuPort)
        {
            foreach (var element in this.destinations.Where(element => element.Owner == vpuPort).ToArray())
            {
                this.RemoveDestinationElementReference(element);
            }
        }

        /// <inheritdoc />
        public void RemoveDestinationPortReference(IVectorialVpuPort vpuPort, uint elementIndex)
        {
            var element = GetElement(vpuPort, elementIndex);
            if (element != null && this.destinations.Contains(element.Id))
            {
                this.RemoveDestinationElementReference(element);
            }
        }

        /// <summary>
        /// Drops the destination elements whose port or VPU left the system.
        /// </summary>
        public void CheckAndRemoveInvalidReferences()
        {
            this.destinations.CheckAndRemoveInvalidReferences();
        }

        /// <summary>
        /// Passes the change to the owning port connection; an unowned instance marks itself dirty.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="propertyChangedEventArgs">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        public override void NotifyDirtyFlag(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (this.owner != null)
            {
                this.owner.NotifyDirtyFlag(sender, propertyChangedEventArgs);
            }
            else
            {
                this.IsDirty = true;
            }
        }

        /// <summary>
        /// Gets the element of the given index of a vectorial port.
        /// </summary>
        /// <returns>The element, or null if the port has no element of that index.</returns>
        private static IVpuPortDataElement GetElement(IVectorialVpuPort vpuPort, uint elementIndex)
        {
            return vpuPort.Elements.FirstOrDefault(element => element.ElementIndex == elementIndex);
        }

        /// <summary>
        /// Removes a destination element and leaves it unconnected.
        /// </summary>
        private void RemoveDestinationElementReference(IVpuPortDataElement element)
        {
            this.destinations.Remove(element);
            element.IsConnected = false;
            element.SourceElementReference = null;
            this.NotifyDirtyFlag(this, new PropertyChangedEventArgs(nameof(this.Destinations)));
        }
    }
}
