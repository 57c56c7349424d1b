using System.Collections;
using System.Linq;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Internal.Validation.Base;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Validation;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Internal.Validation.Constraints
{
   /// <summary>
   /// This constraint checks that the name of each element of a collection is a C identifier.
   /// </summary>
   internal sealed class CheckedElementsConstraint : ValidationConstraintBase
   {
      /// <summary>
      /// The name of the checked property of each element.
      /// </summary>
      private const string PropertyNameName = "Name";

      /// <summary>
      /// Checks the name of one element; its messages are reported by this constraint.
      /// </summary>
      private readonly CIdentifierConstraint nameConstraint = new CIdentifierConstraint { ForwardMessages = false };

      /// <summary>
      /// Initializes a new instance of the <see cref="CheckedElementsConstraint" /> class.
      /// </summary>
      public CheckedElementsConstraint()
         : base(ConstraintSeverity.Info)
      {
      }

      /// <inheritdoc />
      protected override bool ExecuteInternal()
      {
         var result = true;
         var elements = this.GetValueToCheck() as IEnumerable ?? new object[0];

         foreach (var element in elements.OfType<ISimulationObject>())
         {
            if (!this.nameConstraint.Execute(ValidationOrder.CreateValidationOrder(element, PropertyNameName, this.CurrentOrder.CurrentPhase)))
            {
               foreach (var message in this.nameConstraint.CreateValidationFailureMessage())
               {
                  this.AppendMessage(message);
               }

               result = false;
            }
         }

         return result;
      }
   }
}
