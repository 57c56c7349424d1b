using System;
using System.ComponentModel;
using torneTec.Veos.Common.Libraries.VeosCore;
using torneTec.Veos.Common.Libraries.VeosObjectModel;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.Base;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Validation;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes
{
    /// <summary>
    /// Edits to Author or Description raise PropertyChanged, which marks this object dirty and
    /// propagates to the owning system.
    /// </summary>
    internal class MetaDataInfo : SimulationObject, IMetaDataInfo
    {
        #region fields

        private string author;

        private string description;

        #endregion

        #region contructors

        public MetaDataInfo()
        {
            // Subscribing to its own event is what turns property setters into dirty
            // notifications.
            this.PropertyChanged += this.NotifyDirtyFlag;
        }
        #endregion

        #region properties

        /// <summary>
        /// The parent owner this instance belongs to
        /// </summary>
        [Validation(Constraints.NotNull, ExecutionPhase = ValidationPhase.Execute, OverriddenSeverity = ConstraintSeverity.Error)]
        public ISimulationSystem Owner { get; internal set; }

        /// <summary>
        /// Gets or sets the author of this simulation system.
        /// </summary>
        public string Author
        {
            get
            {
                return this.author;
            }
            set
            {
                // Routed through SetPropertyValue so PropertyChanged is raised; assigning the
                // field directly would not mark the system dirty.
                this.SetPropertyValue(ref this.author, value, () => { }, this.NotifyPropertyChangedEx, null);
            }
        }

        /// <summary>
        /// Gets or sets the description of this simulation system.
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.SetPropertyValue(ref this.description, value, () => { }, this.NotifyPropertyChangedEx, null);
            }
        }

        /// <summary>
        /// Gets or sets the DateTime of generation of this simulation system.
        /// </summary>
        public DateTime GenerationDate { get; set; }

        #endregion

        #region implementation

        public override void NotifyDirtyFlag(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            this.IsDirty = true;
            if (this.Owner != null)
            {
                this.Owner.NotifyDirtyFlag(sender, propertyChangedEventArgs);
            }
        }

        #endregion
    }
}
