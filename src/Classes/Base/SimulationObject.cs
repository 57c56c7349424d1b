using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.Base
{
   /// <summary>
   /// Base class of all objects of the simulation model: an id, a dirty flag and change notification.
   /// </summary>
   public abstract class SimulationObject : ISimulationObject
   {
      /// <summary>
      /// Gets or sets the id of this simulation object. Every object gets a new id when it is created.
      /// </summary>
      public Guid Id { get; set; } = Guid.NewGuid();

      /// <summary>
      /// Gets or sets a value indicating whether this instance is dirty.
      /// </summary>
      public bool IsDirty { get; set; }

      /// <summary>
      /// NotifyPropertyChanged delegate event called on each property set.
      /// </summary>
      public event PropertyChangedEventHandler PropertyChanged;

      /// <summary>
      /// Marks this instance dirty.
      /// </summary>
      /// <param name="sender">The sender.</param>
      /// <param name="propertyChangedEventArgs">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
      public virtual void NotifyDirtyFlag(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
      {
         this.IsDirty = true;
      }

      /// <summary>
      /// Stores a new property value and notifies the change, only when the value really changes.
      /// </summary>
      /// <typeparam name="T">The type of the property.</typeparam>
      /// <param name="field">The field that holds the property value.</param>
      /// <param name="value">The new value.</param>
      /// <param name="afterChange">Called after the value was stored.</param>
      /// <param name="notify">Called with the property name after the change.</param>
      /// <param name="beforeChange">Optionally called before the value is stored.</param>
      /// <param name="propertyName">The name of the changed property.</param>
      protected void SetPropertyValue<T>(ref T field, T value, Action afterChange, Action<string> notify, Action beforeChange = null, [CallerMemberName] string propertyName = null)
      {
         if (EqualityComparer<T>.Default.Equals(field, value))
         {
            return;
         }

         beforeChange?.Invoke();
         field = value;
         afterChange?.Invoke();
         notify?.Invoke(propertyName);
      }

      /// <summary>
      /// Raises <see cref="PropertyChanged"/> for the given property.
      /// </summary>
      /// <param name="propertyName">The name of the changed property.</param>
      protected void NotifyPropertyChangedEx(string propertyName)
      {
         this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
      }
   }
}
