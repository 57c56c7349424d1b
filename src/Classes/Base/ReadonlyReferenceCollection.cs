using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

// ReSharper disable once CheckNamespace
namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.Base
{
   /// <summary>
   /// Helper class to access readonly object collection of simulation objects that is provided by reference.
   /// Items are checked for correct reference when they are accessed.
   /// </summary>
   /// <typeparam name="TType">The type of simulation object inside the collection.</typeparam>
   internal class ReadOnlyReferenceCollection<TType> : IReadOnlyReferenceCollection<TType>
      where TType : class, ISimulationObject
   {
      /// <summary>
      /// The internal dictionary for reference collection provided by object model.
      /// </summary>
      private readonly IDictionary<Guid,ISimulationObjectReference<TType>> internalDictionary;

      /// <summary>
      /// An optional check to determiine if simulation object reference is valid.
      /// </summary>
      private readonly Func<TType, bool> referenceCheck;

      /// <summary>
      /// Initializes a new instance of the <see cref="ReadOnlyReferenceCollection{TType}" /> class.
      /// </summary>
      /// <param name="referenceCheck">An optional reference check feature.</param>
      public ReadOnlyReferenceCollection(Func<TType,bool> referenceCheck)
      {
         this.internalDictionary = new Dictionary<Guid, ISimulationObjectReference<TType>>();
         this.referenceCheck = referenceCheck;
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="ReadOnlyReferenceCollection{TType}" /> class.
      /// </summary>
      public ReadOnlyReferenceCollection()
         : this(null)
      {
      }

      /// <summary>
      /// Gets or sets the id of simulation object that provides this collection.
      /// </summary>
      public Guid Id { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether this instance is dirty.
      /// </summary>
      public bool IsDirty { get; set; }

      /// <summary>
      /// Notifies the dirty flag.
      /// </summary>
      /// <param name="sender">The sender.</param>
      /// <param name="propertyChangedEventArgs">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
      public void NotifyDirtyFlag(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
      {
         IsDirty = true;
      }

      /// <summary>
      /// Gets the number of collection items
      /// </summary>
      public int Count
      {
         get { return this.internalDictionary.Count; }
      }

      /// <summary>
      /// Access item by its id.
      /// </summary>
      /// <param name="key">The id of the item to get.</param>
      /// <returns>An instance of the item related to given id</returns>
      [Reference]
      public TType this[Guid key]
      {
         get
         {
            // A key whose stored reference is null is treated the same as a missing key and
            // throws.
            if (this.internalDictionary.ContainsKey(key) && null != this.internalDictionary[key])
            {
               // The reference's validity check is not applied here, so an invalid target can
               // still be returned.
               return this.internalDictionary[key].Reference;
            }

            // A missing key throws IndexOutOfRangeException with the id as its message, not
            // KeyNotFoundException.
            throw new IndexOutOfRangeException(key.ToString());
         }
      }

      /// <summary>
      /// Checks if there is item with the given key.
      /// </summary>
      /// <param name="key">The key id.</param>
      /// <returns>True if there is an object stored in the collection, false otherwise.</returns>
      public bool Contains(Guid key)
      {
         // This returns true even when the stored reference is null or invalid.
         return this.internalDictionary.ContainsKey(key);
      }
      /// <summary>
      /// Checks for references which are not valid and removes them in that case
      /// </summary>
      public void CheckAndRemoveInvalidReferences()
      {
         IList<Guid> toRemoveEntries = new List<Guid>();

         foreach (var keyValuePair in this.internalDictionary)
         {
            if (keyValuePair.Value == null)
            {
               // Keys to remove are collected first and removed afterwards, because removing
               // entries from a Dictionary while enumerating it throws.
               toRemoveEntries.Add(keyValuePair.Key);
            }
            else if (default(TType) == keyValuePair.Value.Reference)
            {
               toRemoveEntries.Add(keyValuePair.Key);
            }
            else if (!keyValuePair.Value.IsReferenceValid())
            {
               toRemoveEntries.Add(keyValuePair.Key);
            }
         }

         foreach (var toRemove in toRemoveEntries)
         {
            this.Remove(toRemove);
         }
      }

      /// <inheritdoc />
      public IEnumerator<TType> GetEnumerator()
      {
         // Enumeration yields Reference directly, so null or invalid targets are included until
         // CheckAndRemoveInvalidReferences runs. A null stored reference throws here.
         return this.internalDictionary.Values.Select(reference => reference.Reference).GetEnumerator();
      }

      /// <inheritdoc />
      IEnumerator IEnumerable.GetEnumerator()
      {
         return this.GetEnumerator();
      }

      /// <summary>
      /// Adds an element to the collection.
      /// </summary>
      /// <param name="element">The element to be added</param>
      public void Add(TType element)
      {
         // Adding an id that already exists throws ArgumentException, and a null element throws.
         // Each entry carries this collection's reference check.
         this.internalDictionary.Add(element.Id, new SimulationObjectReference<TType>(this.referenceCheck, element));
      }

      /// <summary>
      /// Remove an element from the collection.
      /// </summary>
      /// <param name="id">The id of the element to be removed.</param>
      public void Remove(Guid id)
      {
         this.internalDictionary.Remove(id);
      }

      /// <summary>
      /// Remove an element from the collection.
      /// </summary>
      /// <param name="element">The element to be removed.</param>
      public void Remove(TType element)
      {
         this.internalDictionary.Remove(element.Id);
      }

      #region INotifyPropertyChanged implementaion

      /// <summary>
      /// NotifyPropertyChanged delegate event called on each property set.
      /// </summary>
      public event PropertyChangedEventHandler PropertyChanged;

      #endregion
   }
}
