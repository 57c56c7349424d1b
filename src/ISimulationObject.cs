using System;
using System.ComponentModel;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// An object of the simulation model: it has an id, a dirty flag and notifies property changes.
    /// </summary>
    public interface ISimulationObject : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the id of this simulation object.
        /// </summary>
        Guid Id { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is dirty.
        /// </summary>
        bool IsDirty { get; set; }

        /// <summary>
        /// Notifies the dirty flag.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="propertyChangedEventArgs">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        void NotifyDirtyFlag(object sender, PropertyChangedEventArgs propertyChangedEventArgs);
    }
}
