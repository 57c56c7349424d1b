using System;
using System.Linq;
using torneTec.Veos.Common.Libraries.VeosCore;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Internal.Validation.Base;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Messages;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Properties;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Validation;
using torneTec.Veos.Common.Libraries.VeosTypes;
using torneTec.Veos.Common.Libraries.WcfTypes;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Internal.Validation.Constraints
{
   /// <summary>
   /// This constraint ensures that all elements of a given namespace are uniqe
   /// </summary>
   internal sealed class NamespaceConstraint : ValidationConstraintBase
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="NamespaceConstraint" /> class.
      /// </summary>
      public NamespaceConstraint()
         : base(ConstraintSeverity.Info)
      {
      }

      /// <summary>
      /// This method is used to check the validation constraint for a simulation object.
      /// </summary>
      /// <returns>
      /// True when all names in the namespace are unique or the namespace could not be read, false when duplicate names were found.
      /// </returns>
      protected override bool ExecuteInternal()
      {
         System.Collections.IEnumerable namespaceToInspect = null;

         try
         {
            // If reading the property fails, the error is logged and namespaceToInspect stays
            // null, so the check passes.
            namespaceToInspect = CurrentOrder.GetPropertyValue<System.Collections.IEnumerable>();
         }
         catch (Exception)
         {
            SimulatorOutput.WriteLine("Could not get value of current validation order.", OutputMode.Error);
         }

         if (null != namespaceToInspect)
         {
            // Null items and items that are not named simulation objects are skipped and never
            // counted as duplicates.
            var namedSimulationObjects = namespaceToInspect.Cast<object>()
               .Where(item => null != item).OfType<INamedSimulationObject>();

            // Names are compared exactly as given, with the default string equality of the key
            // type, so case matters.
            var uniquenessCheck = new UniquenessCheck<string, INamedSimulationObject>(namedItem => namedItem.Name);

            uniquenessCheck.AppendAll(namedSimulationObjects);

            if (uniquenessCheck.HasNonUniqueItems())
            {
               var objectLink = this.GetObjectLink();
               // One message is added for each item that UniquenessCheck reports as non-unique.
               foreach (var nonUniqueNamedObject in uniquenessCheck.NonUniqueItems)
               {
                  // The property name is lowercased so it fits into the message text.
                  OffSimRawMessage message = new NamespaceViolationErrorMessage(objectLink.Item2, objectLink.Item1, this.CurrentOrder.PropertyName.ToLowerInvariant(), nonUniqueNamedObject.Name);
                  this.AppendMessage(message);
               }

               return false;
            }
         }

         return true;
      }
   }
}
