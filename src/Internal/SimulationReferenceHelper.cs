using System;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Internal
{
   /// <summary>
   /// This type holds information about simulation object references.
   /// </summary>
   internal class SimulationReferenceHelper : IDisposable
   {
      /// <summary>
      /// Gets a value indicating whether caching of reference check results is enabled or not.
      /// </summary>
      internal static bool IsCachingReferenceCheckResults
      {
         // Caching counts as enabled only after the lazy value has been created, which happens
         // when CacheReferenceCheckResults or GetInstance reads it. Building a new Lazy therefore
         // turns caching off until the next read.
         get { return instance != null && instance.IsValueCreated; }
      }

      /// <summary>
      /// Default private constructor
      /// </summary>
      private SimulationReferenceHelper()
      {
         // Every helper instance gets a new id, so cached results stored under an earlier cache id
         // no longer match once a new cache starts.
         CacheId = Guid.NewGuid();
         isDisposed = false;
      }

      /// <summary>
      /// Finalizes an instance of the <see cref="SimulationReferenceHelper"/> class.
      /// </summary>
      ~SimulationReferenceHelper()
      {
         Dispose(false);
      }

      /// <summary>
      /// Disables caching of reference check results again.
      /// </summary>
      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      /// <summary>
      /// Enables caching for simulation reference checks.
      /// </summary>
      /// <returns>
      /// <see cref="IDisposable"/> instance to disable caching again.
      /// </returns>
      internal static IDisposable CacheReferenceCheckResults()
      {
         // The caller must dispose the returned object, typically through a using block, to end
         // caching; otherwise caching stays active.
         return GetInstance();
      }

      /// <summary>
      /// Gets a unique ID for the currently active cache.
      /// </summary>
      /// <returns></returns>
      internal static Guid GetCurrentCacheId()
      {
         if (!IsCachingReferenceCheckResults)
         {
            // Guid.Empty means "no cache", and SimulationObjectReference also uses it as its
            // initial cached id.
            return Guid.Empty;
         }

         return GetInstance().CacheId;
      }

      /// <summary>
      /// Returns the current instance for caching of reference check results.
      /// </summary>
      /// <returns></returns>
      private static SimulationReferenceHelper GetInstance()
      {
         var instanceValue = instance.Value;

         // Has the instance been used before (and is in disposed state)?
         if (instanceValue.isDisposed)
         {
            // If the stored instance was disposed without being replaced, a fresh lazy instance is
            // created so that a disposed helper is never handed out.
            instance = GetLazyInstance();
         }

         return instance.Value;
      }

      /// <summary>
      /// Gets a new lazy instance.
      /// </summary>
      /// <returns></returns>
      private static Lazy<SimulationReferenceHelper> GetLazyInstance()
      {
         return new Lazy<SimulationReferenceHelper>(() => new SimulationReferenceHelper(), true);
      }

      /// <summary>
      /// Finalize instance.
      /// </summary>
      private void Dispose(bool disposing)
      {
         if (isDisposed == false)
         {
            // Clearing the field before replacing it means that after disposal through the
            // finalizer the field stays null, and IsCachingReferenceCheckResults then reports
            // false.
            instance = null;
            if (disposing)
            {
               // An explicit Dispose replaces the instance with an unevaluated Lazy, which ends
               // caching until the next CacheReferenceCheckResults call.
               instance = GetLazyInstance();
            }
         }

         // The flag is set even on a second call, so repeated Dispose calls have no further
         // effect.
         isDisposed = true;
      }

      /// <summary>
      /// Bool indicating if the current instance has been disposed.
      /// </summary>
      private bool isDisposed;

      /// <summary>
      /// This member is used to determine if the result of the last reference check
      /// is still valid..
      /// </summary>
      private Guid CacheId
      {
         get; set;
      }

      /// <summary>
      /// Embedded instance for caching of reference check results.
      /// </summary>
      private static Lazy<SimulationReferenceHelper> instance = GetLazyInstance();
   }
}
