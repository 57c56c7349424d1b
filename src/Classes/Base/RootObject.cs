/*
 * Runs validation of a root object for one phase inside a scope that caches reference check
 * results. Invalid references are pruned first through the overridable
 * CheckAndRemoveInvalidReferences, then a ValidationController validates this object, and any
 * exception makes the result false.
 */
using torneTec.Veos.Common.Libraries.VeosCore;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Internal;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Internal.Validation;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Messages;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Validation;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.Base
{
   using System;

   /// <summary>
   /// Base class for root simulator objects like signal collections and vehicle variation groups.
   /// </summary>
   public abstract class RootObject : NamedSimulationObject, IRootObject
   {
      /// <inheritdoc />
      public bool PerformValidation(ValidationPhase phase)
      {
         bool validationResult;

         // While this scope is open, each SimulationObjectReference computes its validity once per
         // cache id and reuses it afterwards.
         using (SimulationReferenceHelper.CacheReferenceCheckResults())
         {
            // Pruning runs before validation, so the controller only sees references that passed
            // the check.
            this.CheckAndRemoveInvalidReferences();

            var controller = ValidationController.Create(this);

            try
            {
               controller.StartValidation(phase);

               validationResult = controller.ValidationResult;
            }
            catch (ValidationException)
            {
               // A ValidationException is reported as a message rather than rethrown.
               OffSimMessageForwarder.Submit(new InternalValidationErrorMessage());
               validationResult = false;
            }
            catch (Exception exception)
            {
               // Any other exception goes to the core exception filter and also yields false.
               Core.UnhandledExceptionFilter.ManageExceptionWithSubmitMessage(exception);
               validationResult = false;
            }
         }

         return validationResult;
      }

      /// <inheritdoc />
      public virtual void CheckAndRemoveInvalidReferences()
      {

      }
   }
}
