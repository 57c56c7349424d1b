using System.Collections;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Internal.Validation.Base;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Messages;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Validation;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Internal.Validation.Constraints
{
   /// <summary>
   /// This constraint checks that a collection has an element.
   /// </summary>
   internal sealed class HasElementsConstraint : ValidationConstraintBase
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="HasElementsConstraint" /> class.
      /// </summary>
      public HasElementsConstraint()
         : base(ConstraintSeverity.Info)
      {
      }

      /// <inheritdoc />
      protected override bool ExecuteInternal()
      {
         var collection = this.GetValueToCheck() as IEnumerable;
         if (null != collection && collection.GetEnumerator().MoveNext())
         {
            return true;
         }

         var objectLink = this.GetObjectLink();
         this.AppendMessage(new EmptyCollectionErrorMessage(objectLink.Item2, objectLink.Item1, this.CurrentOrder.PropertyName));
         return false;
      }
   }
}
