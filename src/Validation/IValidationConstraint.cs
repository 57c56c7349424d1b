namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Validation
{
    /// <summary>
    /// A constraint that checks the property that a validation order names.
    /// </summary>
    public interface IValidationConstraint
    {
        /// <summary>
        /// Gets the severity of a violation of this constraint.
        /// </summary>
        ConstraintSeverity Severity { get; }

        /// <summary>
        /// Checks the property that the order names.
        /// </summary>
        /// <param name="order">The validation order.</param>
        /// <returns>True if the check succeeded, otherwise false.</returns>
        bool Execute(IValidationOrder order);
    }
}
