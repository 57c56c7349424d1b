using torneTec.Veos.Common.Libraries.VeosObjectModel.Internal.Validation.Base;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Messages;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Validation;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Internal.Validation.Constraints
{
   /// <summary>
   /// This constraint checks that a property value is not null.
   /// </summary>
   internal sealed class IsNotNullConstraint : ValidationConstraintBase
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="IsNotNullConstraint" /> class.
      /// </summary>
      /// <param name="severity">The severity of this constraint.</param>
      public IsNotNullConstraint(ConstraintSeverity severity)
         : base(severity)
      {
      }

      /// <inheritdoc />
      protected override bool ExecuteInternal()
      {
         if (null != this.GetValueToCheck())
         {
            return true;
         }

         this.AppendMessage(new NullReferenceDetectedMessage(this.CurrentOrder.PropertyName, this.CurrentOrder.ObjectToCheck.Id.ToString()));
         return false;
      }
   }
}
