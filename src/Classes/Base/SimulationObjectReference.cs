using System;
using torneTec.Veos.Common.Libraries.VeosCore;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Internal;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Interfaces.Base;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Messages;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Validation;

// ReSharper disable once CheckNamespace
namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.Base
{
   /// <summary>
   /// Class that represents a reference to a simulation object.
   /// It is not allowed to reference by id to ensure that validation constraints can
   /// be checked.
   /// </summary>
   internal class SimulationObjectReference<T> : SimulationObject, ISimulationObjectReference<T>
      where T : class, ISimulationObject
   {
      /// <summary>
      /// The check, is valid reference function
      /// </summary>
      private readonly Func<T,bool> referenceCheck;

      /// <summary>
      /// The cached reference check value.
      /// </summary>
      private bool? cachedReferenceValueCheck = null;

      /// <summary>
      /// The ID of the cached refrence check entry.
      /// </summary>
      private Guid cachedReferenceId = Guid.Empty; 

      #region ISimulationObjectReference implementation

      /// <summary>
      /// Inits <see cref="SimulationObjectReference{T}"/> without a reference.
      /// </summary>
      /// <param name="referenceCheck"></param>
      public SimulationObjectReference(Func<T, bool> referenceCheck)
      {
         this.referenceCheck = referenceCheck;
      }

      /// <summary>
      /// Inits <see cref="SimulationObjectReference{T}"/> with a reference.
      /// </summary>
      /// <param name="referenceCheck"></param>
      /// <param name="reference"></param>
      public SimulationObjectReference(Func<T, bool> referenceCheck, T reference) 
      {
         this.referenceCheck = referenceCheck;
         this.Reference = reference;
      }

      /// <summary>
      /// Gets or sets the simulation object this reference refers to.
      /// </summary>
      public T Reference { get; set; }

      #endregion

      #region Implementation of IValidatableObject

      /// <summary>
      /// Checks, that the reference refers to an existing simulation object.
      /// </summary>
      /// <param name="currentPhase">The current validation phase.</param>
      /// <returns>Severity. If the reference is NULL, the return value indicates a warning.
      /// Otherwise null is returned.</returns>
      public new ConstraintSeverity? Validate(ValidationPhase currentPhase)
      {
         // Only a null target is reported here; the referenceCheck function is not applied during
         // validation.
         if (null == this.Reference)
         {
            OffSimMessageForwarder.Submit(new InvalidReferenceFoundMessage(this.Id.ToString()));
            return ConstraintSeverity.Warning;
         }

         return null;
      }
      #endregion

      /// <summary>
      /// This method checks if a reference is valid or not.
      /// </summary>
      /// <returns>True if reference is valid, otherwise false.</returns>
      public bool IsReferenceValid()
      {
         bool isCachingRequested = SimulationReferenceHelper.IsCachingReferenceCheckResults;

         // Check, if caching is requested and a cached results is available.
         bool useCachedResult = isCachingRequested && 
                           cachedReferenceId.Equals(SimulationReferenceHelper.GetCurrentCacheId()) &&
                           cachedReferenceValueCheck.HasValue;

         if (useCachedResult)
         {
            return cachedReferenceValueCheck.Value;
         }

         // Check, if caching is requested. If yes, we need to update the 
         // cache.
         if (isCachingRequested)
         {
            // The result is stored together with the cache id so that later calls in the same
            // cache period skip the referenceCheck function.
            cachedReferenceValueCheck = IsReferenceValidInternal();
            cachedReferenceId = SimulationReferenceHelper.GetCurrentCacheId();
            return cachedReferenceValueCheck.Value;
         }

         // if caching is not requested, return result
         return this.IsReferenceValidInternal();
      }

      private bool IsReferenceValidInternal()
      {
         // A null reference is never valid, and a null referenceCheck means any non-null reference
         // counts as valid.
         var isValidReference = null != this.Reference;

         if (this.referenceCheck == null)
         {
            return isValidReference;
         }

         return isValidReference && this.referenceCheck(this.Reference);
      }

      /// <summary>
      /// Stores the dirty flag in this instance.
      /// </summary>
      /// <param name="sender">The sender.</param>
      /// <param name="propertyChangedEventArgs">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
      public override void NotifyDirtyFlag(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
      {
          // This throws if Reference is null, because the dirty notification is passed on to the
          // referenced object.
          this.Reference.NotifyDirtyFlag(sender, propertyChangedEventArgs);
      }
   }
}
