using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;

namespace EvteTo.VimAutomation.ViCore.Interop.V1.Service
{
   /// <summary>
   /// The current versions of client-side objects by Id. A change that makes the objects already
   /// handed out for an Id stale (e.g. moving a NIC mapping to another position) increments the
   /// version of the Id; an object made with an older version is out of date.
   /// </summary>
   public static class ObjectVersionService
   {
      private static readonly Dictionary<string, int> s_versions = new Dictionary<string, int>();

      /// <summary>
      /// Increments the version of the Id of obj and gives obj the new version; returns obj.
      /// </summary>
      public static Versionable IncrementVersion(Versionable obj)
      {
         obj.Version = IncrementVersion(obj.Id);
         return obj;
      }

      /// <summary>
      /// Increments the version of id; returns the new version.
      /// </summary>
      public static int IncrementVersion(string id)
      {
         lock (s_versions)
         {
            int version;
            s_versions.TryGetValue(id, out version);
            s_versions[id] = ++version;
            return version;
         }
      }

      /// <summary>
      /// Gives obj the current version of its Id; returns obj.
      /// </summary>
      public static Versionable SetCurrentVersion(Versionable obj)
      {
         obj.Version = GetCurrentVersion(obj.Id);
         return obj;
      }

      /// <summary>
      /// Throws <see cref="InvalidState"/> when obj was made with an older version of its Id than
      /// the current one; propertyName names what may have changed since.
      /// </summary>
      public static void TryValidateIsUpToDate(Versionable obj, string propertyName)
      {
         if (obj.Version != GetCurrentVersion(obj.Id))
         {
            throw new InvalidState("ViCore_ObjectVersionService_TryValidateIsUpToDate_OutOfDate", ErrorCategory.InvalidOperation,
               string.Format("The object '{0}' is out of date: its {1} was changed after it was retrieved. Retrieve the object again.", obj.Id, propertyName),
               VimExceptionSeverity.Error, obj);
         }
      }

      private static int GetCurrentVersion(string id)
      {
         lock (s_versions)
         {
            int version;
            s_versions.TryGetValue(id, out version);
            return version;
         }
      }
   }
}
