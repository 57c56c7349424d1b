/*
 * Builds one constraint object per Constraints value in a static dictionary when the class is
 * first used, and GetValidationConstraint hands out that same instance on every call, so each
 * change to an entry affects every property validated with that value. Several values map to the
 * same constraint type with a different severity, such as NotNull at Info and Fatal at Fatal.
 * Value-based entries pair a predicate on the property value with a factory for the message
 * reported when it fails. For example, RealNumericRangeConstraint rejects a magnitude above 1e100
 * and also NaN, since any comparison with NaN is false.
 */
using System;
using System.Collections.Generic;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Internal.Validation.Constraints;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Messages;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Validation;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Internal.Validation
{
    /// <summary>
    /// Holds one shared constraint instance per value of <see cref="VeosObjectModel.Validation.Constraints"/>.
    /// </summary>
    internal static class ConstraintFlyweights
    {
        /// <summary>
        /// The shared constraint of each value.
        /// </summary>
        private static readonly IDictionary<VeosObjectModel.Validation.Constraints, IValidationConstraint> Flyweights =
            new Dictionary<VeosObjectModel.Validation.Constraints, IValidationConstraint>
            {
                { VeosObjectModel.Validation.Constraints.NotNull, new IsNotNullConstraint(ConstraintSeverity.Info) },
                { VeosObjectModel.Validation.Constraints.IsNotNullConstraint, new IsNotNullConstraint(ConstraintSeverity.Info) },
                { VeosObjectModel.Validation.Constraints.ReferenceMustNotBeNull, new IsNotNullConstraint(ConstraintSeverity.Info) },
                { VeosObjectModel.Validation.Constraints.Fatal, new IsNotNullConstraint(ConstraintSeverity.Fatal) },
                { VeosObjectModel.Validation.Constraints.NotNullOrEmpty, new ValueConstraint(value => !string.IsNullOrEmpty(value as string), (property, name, link) => new StringMustNotBeEmptyMessage(property, name, link)) },
                { VeosObjectModel.Validation.Constraints.Positive, new ValueConstraint(value => Convert.ToDouble(value) > 0, (property, name, link) => new ValueMustBePositiveMessage(property, name, link)) },
                { VeosObjectModel.Validation.Constraints.HasElements, new HasElementsConstraint() },
                { VeosObjectModel.Validation.Constraints.ContainsOnlyUniqueObjects, new NamespaceConstraint() },
                { VeosObjectModel.Validation.Constraints.MustBeValid, new MustBeValidConstraint(ConstraintSeverity.Info) },
                { VeosObjectModel.Validation.Constraints.ErrorIfNotValid, new MustBeValidConstraint(ConstraintSeverity.Error) },
                { VeosObjectModel.Validation.Constraints.CheckedElements, new CheckedElementsConstraint() },
                { VeosObjectModel.Validation.Constraints.DivisibilityConstraint, new ValueConstraint(DividesOneSecond, (property, name, link) => new ValueMustDivideOneSecondMessage(property, name, link)) },
                { VeosObjectModel.Validation.Constraints.RealNumericRangeConstraint, new ValueConstraint(value => Math.Abs(Convert.ToDouble(value)) <= 1e100, (property, name, link) => new ValueOutOfRangeMessage(property, name, link)) },
            };

        /// <summary>
        /// Gets the shared constraint of the given value.
        /// </summary>
        /// <param name="constraint">The constraint value of a <see cref="ValidationAttribute"/>.</param>
        /// <returns>The shared constraint instance.</returns>
        public static IValidationConstraint GetValidationConstraint(VeosObjectModel.Validation.Constraints constraint)
        {
            // The dictionary indexer throws KeyNotFoundException for a Constraints value that has
            // no entry above; it never returns null.
            return Flyweights[constraint];
        }

        /// <summary>
        /// Checks that a rate in seconds is positive and divides one second evenly.
        /// </summary>
        private static bool DividesOneSecond(object value)
        {
            var rate = Convert.ToDouble(value);
            // With a rate of 0 this gives infinity instead of throwing; the rate > 0 test below
            // then rejects it.
            var ratesPerSecond = 1 / rate;
            // The tolerance absorbs rounding in the reciprocal: 0.001 gives about 1000, so it
            // passes, while 0.003 gives 333.33 and fails. A rate of -0.5 gives exactly -2 but
            // fails the sign test.
            return rate > 0 && Math.Abs(ratesPerSecond - Math.Round(ratesPerSecond)) < 1e-9;
        }
    }
}
