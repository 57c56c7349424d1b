using torneTec.Veos.Common.Libraries.VeosObjectModel.Validation;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Interfaces.Base
{
    /// <summary>
    /// An object that checks its own consistency as a whole.
    /// </summary>
    public interface IValidatableObject
    {
        /// <summary>
        /// Checks if the object has consistency problems and reports each as a message.
        /// </summary>
        /// <param name="currentPhase">The current validation phase.</param>
        /// <returns><see cref="ConstraintSeverity"/> of the most serious violation or null if no violation was detected.</returns>
        ConstraintSeverity? Validate(ValidationPhase currentPhase);
    }
}
