using System;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Internal.Validation.Base;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Validation;
using torneTec.Veos.Common.Libraries.WcfTypes;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Internal.Validation.Constraints
{
   /// <summary>
   /// This constraint checks a property value with a given test and reports the given message when it fails.
   /// </summary>
   internal sealed class ValueConstraint : ValidationConstraintBase
   {
      /// <summary>
      /// The test of the value.
      /// </summary>
      private readonly Func<object, bool> isValid;

      /// <summary>
      /// Creates the failure message from the property name, the object name and the object link.
      /// </summary>
      private readonly Func<string, string, Guid, OffSimRawMessage> createMessage;

      /// <summary>
      /// Initializes a new instance of the <see cref="ValueConstraint" /> class.
      /// </summary>
      /// <param name="isValid">The test of the value.</param>
      /// <param name="createMessage">Creates the failure message from the property name, the object name and the object link.</param>
      public ValueConstraint(Func<object, bool> isValid, Func<string, string, Guid, OffSimRawMessage> createMessage)
         : base(ConstraintSeverity.Info)
      {
         this.isValid = isValid;
         this.createMessage = createMessage;
      }

      /// <inheritdoc />
      protected override bool ExecuteInternal()
      {
         if (this.isValid(this.GetValueToCheck()))
         {
            return true;
         }

         var objectLink = this.GetObjectLink();
         this.AppendMessage(this.createMessage(this.CurrentOrder.PropertyName, objectLink.Item2, objectLink.Item1));
         return false;
      }
   }
}
