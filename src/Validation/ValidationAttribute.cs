using System;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Validation
{
    /// <summary>
    /// Puts a validation constraint on a property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public sealed class ValidationAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationAttribute"/> class.
        /// </summary>
        /// <param name="constraint">The constraint to check.</param>
        public ValidationAttribute(Constraints constraint)
        {
            this.Constraint = constraint;
        }

        /// <summary>
        /// Gets the constraint to check.
        /// </summary>
        public Constraints Constraint { get; private set; }

        /// <summary>
        /// Gets or sets the phase the constraint is checked in; <see cref="ValidationPhase.Undefined"/> means every phase.
        /// </summary>
        public ValidationPhase ExecutionPhase { get; set; } = ValidationPhase.Undefined;

        /// <summary>
        /// Gets or sets the severity that replaces the constraint's own when it is higher.
        /// </summary>
        public ConstraintSeverity OverriddenSeverity { get; set; } = ConstraintSeverity.Debug;
    }
}
