using torneTec.Veos.Common.Libraries.VeosObjectModel.Interfaces.Base;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// A reference to a simulation object elsewhere in the tree, with a check of its validity.
    /// </summary>
    /// <typeparam name="T">The type of the referenced simulation object.</typeparam>
    public interface ISimulationObjectReference<out T> : IValidatableObject
       where T : class, ISimulationObject
    {
        /// <summary>
        /// Gets the simulation object this reference refers to.
        /// </summary>
        T Reference { get; }

        /// <summary>
        /// This method checks if a reference is valid or not.
        /// </summary>
        /// <returns>True if reference is valid, otherwise false.</returns>
        bool IsReferenceValid();
    }
}
