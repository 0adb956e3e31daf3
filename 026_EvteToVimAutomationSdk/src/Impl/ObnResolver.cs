using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Interop.V1;

namespace EvteTo.VimAutomation.Sdk.Impl
{
   /// <summary>
   /// Asks every registered object-by-name provider for objects by name.
   /// </summary>
   internal static class ObnResolver
   {
      /// <summary>
      /// The objects named by names (wildcards allowed) of one of types on the given connections;
      /// each object once, in the order the providers return them.
      /// </summary>
      internal static List<NamedObjectInterop> FindByName(IList<string> connectionIds, IList<string> names, IList<Type> types,
         IList<object> contextList, string contextRelationName)
      {
         var result = new List<NamedObjectInterop>();
         if (connectionIds.Count == 0)
            return result;

         var seen = new HashSet<object>();
         foreach (ObjectInteropCoreServiceProvider provider in ((CoreServiceImpl)CoreServiceFactory.CoreService).ObjectInteropProviders)
         {
            // Each call gets its own lists, because providers may change the lists they are given.
            var typeList = new List<Type>(types);
            var provider2 = provider as ObjectInteropCoreServiceProvider2;
            List<NamedObjectInterop> found = contextRelationName != null && provider2 != null
               ? provider2.GetObn(new List<string>(connectionIds), new List<string>(names), typeList, CopyOrNull(contextList), contextRelationName)
               : provider.GetObn(new List<string>(connectionIds), new List<string>(names), typeList, CopyOrNull(contextList));
            if (found == null)
               continue;
            foreach (NamedObjectInterop item in found)
            {
               if (item != null && seen.Add(item))
                  result.Add(item);
            }
         }
         return result;
      }

      private static List<object> CopyOrNull(IList<object> list)
      {
         return list == null ? null : new List<object>(list);
      }
   }
}
