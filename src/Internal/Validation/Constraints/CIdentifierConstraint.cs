using System;
using System.Text.RegularExpressions;
using torneTec.Veos.Common.Libraries.VeosCore;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Internal.Validation.Base;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Messages;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Validation;
using torneTec.Veos.Common.Libraries.VeosTypes;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Internal.Validation.Constraints
{
   /// <summary>
   /// This class checks if the value is compliant with the C-Identifier definition.
   /// </summary>
   internal class CIdentifierConstraint : ValidationConstraintBase
   {
      /// <summary>
      /// Matches the identify expression for C identifier.
      /// </summary>
      private const string CIdentifierRegexPattern = "^[_A-Za-z][_A-Za-z0-9]*$";

      /// <summary>
      /// Regular expression of C identifier
      /// </summary>
      private readonly Regex cIdentifierRegex;

      /// <summary>
      /// Initializes a new instance of the <see cref="CIdentifierConstraint" /> class.
      /// </summary>
      public CIdentifierConstraint()
         : base(ConstraintSeverity.Info)
      {
         // The pattern accepts only ASCII letters, digits and underscore, does not allow a leading
         // digit, and rejects the empty string.
         this.cIdentifierRegex = new Regex(CIdentifierRegexPattern);
      }

      /// <summary>
      /// Implement the constraint check
      /// </summary>
      /// <returns>true is the validation of the current constraint is successful, otherwise false.</returns>
      protected override bool ExecuteInternal()
      {
         var valueToCheck = this.GetValueToCheck();

         // A null value, which includes a value that could not be read, fails the check without
         // any message, so nothing gets submitted for it.
         if (null != valueToCheck)
         {
            // Non-string values are checked through their string form; for example, the number 5
            // becomes "5" and fails because of its leading digit.
            var valueToCheckInString = Convert.ToString(valueToCheck);
            if (this.cIdentifierRegex.IsMatch(valueToCheckInString))
            {
               return true;
            }

            var objectLink = this.GetObjectLink();
            this.AppendMessage(new ValueIsNotAValidCIdentifierMessage(this.CurrentOrder.PropertyName, objectLink.Item2, objectLink.Item1, valueToCheckInString));
         }

         return false;
      }
   }
}
