using System;
using System.Collections.Generic;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// A collection of references to simulation objects that belong elsewhere in the tree.
    /// </summary>
    /// <typeparam name="TType">The type of simulation object inside the collection.</typeparam>
    public interface IReadOnlyReferenceCollection<TType> : ISimulationObject, IEnumerable<TType>
       where TType : class, ISimulationObject
    {
        /// <summary>
        /// Gets the number of collection items
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Access item by its id.
        /// </summary>
        /// <param name="key">The id of the item to get.</param>
        [Reference]
        TType this[Guid key] { get; }

        /// <summary>
        /// Checks if there is item with the given key.
        /// </summary>
        /// <param name="key">The key id.</param>
        /// <returns>True if there is an object stored in the collection, false otherwise.</returns>
        bool Contains(Guid key);

        /// <summary>
        /// Checks for references which are not valid and removes them in that case
        /// </summary>
        void CheckAndRemoveInvalidReferences();

        /// <summary>
        /// Adds an element to the collection.
        /// </summary>
        /// <param name="element">The element to be added</param>
        void Add(TType element);

        /// <summary>
        /// Remove an element from the collection.
        /// </summary>
        /// <param name="id">The id of the element to be removed.</param>
        void Remove(Guid id);

        /// <summary>
        /// Remove an element from the collection.
        /// </summary>
        /// <param name="element">The element to be removed.</param>
        void Remove(TType element);
    }
}
