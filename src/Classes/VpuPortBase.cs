using System.ComponentModel;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.Base;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes
{
    /// <summary>
    /// Base class of the VPU ports. Changes are passed to the owning VPU.
    /// </summary>
    internal abstract class VpuPortBase : NamedSimulationObject, IVpuPortBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VpuPortBase"/> class.
        /// </summary>
        /// <param name="owner">The VPU this port belongs to.</param>
        protected VpuPortBase(IVpu owner)
        {
            this.Owner = owner;
            this.PropertyChanged += this.NotifyDirtyFlag;
        }

        /// <inheritdoc />
        public IVpu Owner { get; private set; }

        /// <inheritdoc />
        public VpuPortDirection Direction { get; set; }

        /// <inheritdoc />
        public ulong AccessIndex { get; set; }

        /// <summary>
        /// Passes the change to the owning VPU; a port without owner marks itself dirty.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="propertyChangedEventArgs">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        public override void NotifyDirtyFlag(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (this.Owner != null)
            {
                this.Owner.NotifyDirtyFlag(sender, propertyChangedEventArgs);
            }
            else
            {
                this.IsDirty = true;
            }
        }
    }
}
