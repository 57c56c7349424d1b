using torneTec.Veos.Common.Libraries.VeosObjectModel.Interfaces.Base;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Internal.Validation.Base;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Validation;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Internal.Validation.Constraints
{
   /// <summary>
   /// This constraint runs the Validate method of the object to check. The object reports its own
   /// messages; the constraint fails when it returns a severity and takes that severity as its own.
   /// </summary>
   internal sealed class ValidatableObjectConstraint : ValidationConstraintBase
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="ValidatableObjectConstraint" /> class.
      /// </summary>
      public ValidatableObjectConstraint()
         : base(ConstraintSeverity.Info)
      {
      }

      /// <inheritdoc />
      protected override bool ExecuteInternal()
      {
         var severity = ((IValidatableObject)this.CurrentOrder.ObjectToCheck).Validate(this.CurrentOrder.CurrentPhase);
         if (severity.HasValue)
         {
            this.Severity = severity.Value;
            return false;
         }

         return true;
      }
   }
}
