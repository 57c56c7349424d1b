using torneTec.Veos.Common.Libraries.VeosObjectModel.Internal.Validation.Base;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Validation;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Internal.Validation.Constraints
{
   /// <summary>
   /// Runs a shared constraint under a raised severity: the shared constraint does not submit its
   /// messages, this adapter submits them with its own severity.
   /// </summary>
   internal sealed class ConstraintAdapter : ValidationConstraintBase
   {
      /// <summary>
      /// The shared constraint.
      /// </summary>
      private readonly ValidationConstraintBase constraint;

      /// <summary>
      /// Initializes a new instance of the <see cref="ConstraintAdapter" /> class.
      /// </summary>
      /// <param name="constraint">The shared constraint.</param>
      /// <param name="severity">The raised severity.</param>
      public ConstraintAdapter(IValidationConstraint constraint, ConstraintSeverity severity)
         : base(severity)
      {
         this.constraint = (ValidationConstraintBase)constraint;
      }

      /// <inheritdoc />
      protected override bool ExecuteInternal()
      {
         this.constraint.ForwardMessages = false;
         try
         {
            if (this.constraint.Execute(this.CurrentOrder))
            {
               return true;
            }
         }
         finally
         {
            this.constraint.ForwardMessages = true;
         }

         foreach (var message in this.constraint.CreateValidationFailureMessage())
         {
            this.AppendMessage(message);
         }

         return false;
      }
   }
}
