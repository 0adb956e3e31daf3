using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.Sdk.Interop.V1
{
   /// <summary>
   /// A component's lookup of its objects by name and by id, registered with
   /// <see cref="CoreServiceInterop.AddObjectInteropProvider"/>.
   /// </summary>
   public interface ObjectInteropCoreServiceProvider
   {
      /// <summary>
      /// Starts caching lookups; the cache lives until <see cref="DestroyObjectCache"/>.
      /// </summary>
      void CreateObjectCache();

      void DestroyObjectCache();

      /// <summary>
      /// Finds the objects named by objectNameList (wildcards allowed) whose type is one of
      /// objectInterfaceTypeList, on the given connections, related to one of the context objects
      /// when contextList is not empty. Types the provider does not know give no objects.
      /// </summary>
      List<NamedObjectInterop> GetObn(IList<string> connectionIdList, IList<string> objectNameList, IList<Type> objectInterfaceTypeList, IList<object> contextList);

      /// <summary>
      /// The object with this Uid, or null when the provider does not know it.
      /// </summary>
      VIObjectCore GetObjectById(string id);
   }

   /// <summary>
   /// A provider that also takes the name of the relation between the objects and their context.
   /// </summary>
   public interface ObjectInteropCoreServiceProvider2 : ObjectInteropCoreServiceProvider
   {
      List<NamedObjectInterop> GetObn(IList<string> connectionIdList, IList<string> objectNameList, IList<Type> objectInterfaceTypeList, IList<object> contextList, string contextRelationName);
   }
}
