using System;
using System.Collections.Generic;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// A collection of simulation objects that belong to the object providing it, keyed by their ids.
    /// </summary>
    /// <typeparam name="TType">The type of simulation object inside the collection.</typeparam>
    public interface IReadOnlyElementCollection<TType> : ISimulationObject, IEnumerable<TType>
       where TType : ISimulationObject
    {
        /// <summary>
        /// Gets the number of elements in the collection.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Gets colleciton item by its id.
        /// </summary>
        /// <param name="key">The id of the item to be accessed.</param>
        TType this[Guid key] { get; }

        /// <summary>
        /// Checks if there is an item in the collection with given key.
        /// </summary>
        /// <param name="key">The id of item to be checked.</param>
        /// <returns>True if there is an item for the given id, false otherwise.</returns>
        bool Contains(Guid key);

        /// <summary>
        /// Adds a new element to collection, if it does not already exist there.
        /// </summary>
        /// <param name="element">The element to be added to the collection.</param>
        void Add(TType element);

        /// <summary>
        /// Removes all elements from the collection.
        /// </summary>
        void Clear();

        /// <summary>
        /// Removes an element from the collection by id.
        /// </summary>
        /// <param name="id">The id of the element to be removed.</param>
        void Remove(Guid id);

        /// <summary>
        /// Removes an element from the collection.
        /// </summary>
        /// <param name="element">The element to be removed.</param>
        void Remove(TType element);
    }
}
