#region using

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Internal.Validation
{
    /// <summary>
    /// Instances of this class can be used to check an object graph for non-uniqueness.
    /// </summary>
    /// <typeparam name="TUniqueType">The type of the evaluated property.</typeparam>
    internal class UniquenessCheck<TUniqueType, TOwnerType> where TOwnerType: class, INamedSimulationObject
    {
        /// <summary>
        /// Maps each property value to the first item seen with it; later items with the same value
        /// are compared against that first owner.
        /// </summary>
        private readonly IDictionary<TUniqueType, TOwnerType> uniquenessDictionary;
        private readonly IList<TOwnerType> nonUniqueItems;
        private readonly Func<TOwnerType, TUniqueType> getter;

        /// <summary>
        /// Returns a copy, so callers cannot change the collected list.
        /// </summary>
        public TOwnerType[] NonUniqueItems { get { return nonUniqueItems.ToArray(); } }

        public UniquenessCheck(Func<TOwnerType, TUniqueType> propertyGetter)
        {
            if (propertyGetter == null)
            {
                throw new ArgumentNullException("propertyGetter");
            }
            getter = propertyGetter;
            uniquenessDictionary = new Dictionary<TUniqueType, TOwnerType>();
            nonUniqueItems = new List<TOwnerType>();
        }

        public void Append(TOwnerType item)
        {
            // TOwnerType is a reference type, so this skips null items.
            if (default(TOwnerType) == item)
            {
                return;
            }

            // The getter may return null, for example a name not set yet; such an item has no
            // value to compare and is skipped.
            var valueToCheck = getter(item);
            if (valueToCheck == null)
            {
                return;
            }

            if (!uniquenessDictionary.ContainsKey(valueToCheck))
            {
                uniquenessDictionary.Add(valueToCheck, item);
            }
            else
            {
                var itemInDictionary = uniquenessDictionary[valueToCheck];

                // Itself
                if (itemInDictionary == item)
                {
                    return;
                }

                // First ocurance
                if (!nonUniqueItems.Contains(itemInDictionary))
                {
                    nonUniqueItems.Add(itemInDictionary);
                }
                nonUniqueItems.Add(item);
            }
        }

        /// <summary>
        /// A null sequence counts as empty.
        /// </summary>
        public void AppendAll(IEnumerable<TOwnerType> items)
        {
            if (items == null)
            {
                return;
            }
            foreach (var item in items)
            {
                Append(item);
            }
        }

        public bool HasNonUniqueItems()
        {
            return nonUniqueItems.Count > 0;
        }

    }
}
