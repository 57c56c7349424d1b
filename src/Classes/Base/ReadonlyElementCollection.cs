using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

// ReSharper disable once CheckNamespace
namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.Base
{
   /// <summary>
   /// Helper class to access readonly object collection directly provided by the object model.
   /// Do no use this class for references.
   /// </summary>
   /// <typeparam name="TType">The type of simulation object inside the collection.</typeparam>
   internal class ReadOnlyElementCollection<TType> : IReadOnlyElementCollection<TType>
      where TType : ISimulationObject
   {
      /// <summary>
      /// The internal dictionary for items in this collection, provided by object model.
      /// </summary>
      private readonly IDictionary<Guid, TType> internalDictionary;

      /// <summary>
      /// Initializes a new instance of the <see cref="ReadOnlyElementCollection{TType}" /> class.
      /// </summary>
      public ReadOnlyElementCollection()
      {
         // Items are keyed by their own Id, so there can be at most one item per id.
         this.internalDictionary = new Dictionary<Guid, TType>();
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
      /// Notifies the dirty flags.
      /// </summary>
      /// <param name="sender">The sender.</param>
      /// <param name="propertyChangedEventArgs">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
      public void NotifyDirtyFlag(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
      {
         IsDirty = true;
              
      }
      
      /// <summary>
      /// Gets the number of elements in the collection.
      /// </summary>
      public int Count
      {
         get { return internalDictionary.Count; }
      }

      /// <summary>
      /// Gets colleciton item by its id.
      /// </summary>
      /// <param name="key">The id of the item to be accessed.</param>
      /// <returns>An instance of the item related to the given id.</returns>
      public TType this[Guid key]
      {
         // A missing key throws KeyNotFoundException, unlike the reference collection.
         get { return internalDictionary[key]; }
      }

      /// <summary>
      /// Checks if there is an item in the collection with given key.
      /// </summary>
      /// <param name="key">The id of item to be checked.</param>
      /// <returns>True if there is an item in the collectikon for the given id, false otherwise.</returns>

      public bool Contains(Guid key)
      {
         return internalDictionary.ContainsKey(key);
      }
      
      /// <summary>
      /// Returns an enumerator that iterates through the collection.
      /// </summary>
      /// <returns>
      /// An enumerator that can be used to iterate through the collection.
      /// </returns>
      public IEnumerator<TType> GetEnumerator()
      {
         return internalDictionary.Values.GetEnumerator();
      }

      /// <summary>
      /// Returns an enumerator that iterates through a collection.
      /// </summary>
      /// <returns>An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.</returns>
      IEnumerator IEnumerable.GetEnumerator()
      {
         return GetEnumerator();
      }

      /// <summary>
      /// Adds a new element to collection, if it does not already exist there.
      /// </summary>
      /// <param name="element">The element to be added to the collection.</param>
      public void Add(TType element)
      {
         // For value types, element is never null here, so the comparison always fails and the
         // check is skipped.
         if (null == element)
         {
            return;
         }

         // Adding an element whose id is already present is silently ignored, so the first element
         // with that id is kept.
         if (Contains(element.Id))
         {
            return;
         }

         internalDictionary.Add(element.Id, element);
      }

      /// <summary>
      /// Removes all elements from the collection.
      /// </summary>
      public void Clear()
      {
         this.internalDictionary.Clear();
      }

      /// <summary>
      /// Removes an element from the collection by id.
      /// </summary>
      /// <param name="id">The id of the element to be removed.</param>
      public void Remove(Guid id)
      {
         this.internalDictionary.Remove(id);
      }

      /// <summary>
      /// Removes an element from the collection.
      /// </summary>
      /// <param name="element">The element to be removed.</param>
      public void Remove(TType element)
      {
         // A null element is ignored rather than causing an exception.
         if (null == element)
         {
            return;
         }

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
