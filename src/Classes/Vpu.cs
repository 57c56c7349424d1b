using System.ComponentModel;
using System.Linq;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.Base;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes
{
    /// <summary>
    /// A virtual processing unit with its ports, target software, files and target simulation module.
    /// Its changes mark it dirty and go up to the system.
    /// </summary>
    internal class Vpu : NamedSimulationObject, IVpu, IReferenceHolder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Vpu"/> class.
        /// </summary>
        public Vpu()
        {
            this.MetaData = new MetaDataInfo();
            this.VpuPorts = new ReadOnlyElementCollection<IVpuPortBase>();
            this.TargetSoftware = new TargetSoftware();
            this.VpuFileReferences = new VpuFileReferences();
            this.TargetSimulationModule = new TargetSimulationModule();
            this.PropertyChanged += this.NotifyDirtyFlag;
        }

        /// <inheritdoc />
        public ISimulationSystem Owner { get; set; }

        /// <inheritdoc />
        public IMetaDataInfo MetaData { get; private set; }

        /// <inheritdoc />
        public IReadOnlyElementCollection<IVpuPortBase> VpuPorts { get; private set; }

        /// <inheritdoc />
        public ITargetSoftware TargetSoftware { get; private set; }

        /// <inheritdoc />
        public IVpuFileReferences VpuFileReferences { get; private set; }

        /// <inheritdoc />
        public ITargetSimulationModule TargetSimulationModule { get; private set; }

        /// <summary>
        /// Marks this VPU dirty and passes the change up to the system.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="propertyChangedEventArgs">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        public override void NotifyDirtyFlag(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            this.IsDirty = true;
            if (this.Owner != null)
            {
                this.Owner.NotifyDirtyFlag(sender, propertyChangedEventArgs);
            }
        }

        /// <summary>
        /// Disconnects each port data element whose source element has left the system.
        /// </summary>
        public void CheckAndRemoveInvalidReferences()
        {
            var elements = this.VpuPorts.OfType<IScalarVpuPort>().Select(port => port.Element)
                .Concat(this.VpuPorts.OfType<IVectorialVpuPort>().SelectMany(port => port.Elements));

            foreach (var element in elements.Where(element => element.SourceElementReference != null && !VpuPortElementConnection.IsInSystem(element.SourceElementReference)).ToArray())
            {
                element.SourceElementReference = null;
                element.IsConnected = false;
            }
        }
    }
}
