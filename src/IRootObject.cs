using torneTec.Veos.Common.Libraries.VeosObjectModel.Validation;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// The root of a simulation object tree, which can be validated as a whole.
    /// </summary>
    public interface IRootObject : INamedSimulationObject
    {
        /// <summary>
        /// Removes invalid references, then validates the tree for the given phase.
        /// </summary>
        /// <param name="phase">The validation phase.</param>
        /// <returns>True if the tree is valid, otherwise false.</returns>
        bool PerformValidation(ValidationPhase phase);

        /// <summary>
        /// Checks if all references are valid and removes the invalid ones.
        /// </summary>
        void CheckAndRemoveInvalidReferences();
    }
}
