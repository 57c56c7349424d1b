/*
 * Pairs a validation constraint with the order it runs against. Both are required when the step is
 * created, and Execute returns the constraint's pass or fail for that order.
 */
namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Internal.Validation
{
    using System;

    using torneTec.Veos.Common.Libraries.VeosObjectModel.Validation;

    internal class ValidationStep
    {
        public IValidationOrder Order { get; private set; }
        public IValidationConstraint Constraint { get; private set; }
        
        private ValidationStep(IValidationConstraint constraint, IValidationOrder order)
        {
            if (constraint == null)
            {
                throw new ArgumentNullException("constraint");
            }

            if (order == null)
            {
                throw new ArgumentNullException("order");
            }

            Constraint = constraint;
            Order = order;
        }

        internal static ValidationStep CreateNewStep(IValidationConstraint constraint, IValidationOrder order)
        {
            return new ValidationStep(constraint, order);
        }

        public bool Execute()
        {
            if (Constraint == null || Order == null)
            {
                throw new InvalidOperationException();
            }

            // True means the check passed; the caller decides from Constraint.Severity what a
            // false result means.
            return Constraint.Execute(Order);
        }
    }
}
