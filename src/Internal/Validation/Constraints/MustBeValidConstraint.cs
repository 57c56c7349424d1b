using System.Collections;
using System.Linq;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Internal.Validation.Base;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Messages;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Validation;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Internal.Validation.Constraints
{
   /// <summary>
   /// This constraint checks that a property value is not null, that a collection holds no null
   /// element, and that a reference is valid.
   /// </summary>
   internal sealed class MustBeValidConstraint : ValidationConstraintBase
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="MustBeValidConstraint" /> class.
      /// </summary>
      /// <param name="severity">The severity of this constraint.</param>
      public MustBeValidConstraint(ConstraintSeverity severity)
         : base(severity)
      {
      }

      /// <inheritdoc />
      protected override bool ExecuteInternal()
      {
         var value = this.GetValueToCheck();
         var items = value is IEnumerable collection && !(value is string) ? collection.Cast<object>().ToArray() : new[] { value };
         var objectId = this.CurrentOrder.ObjectToCheck.Id.ToString();
         var result = true;

         foreach (var item in items)
         {
            if (null == item)
            {
               this.AppendMessage(new NullReferenceDetectedMessage(this.CurrentOrder.PropertyName, objectId));
               result = false;
            }
            else if (item is ISimulationObjectReference<ISimulationObject> reference && !reference.IsReferenceValid())
            {
               this.AppendMessage(new InvalidReferenceFoundMessage(objectId));
               result = false;
            }
         }

         return result;
      }
   }
}
