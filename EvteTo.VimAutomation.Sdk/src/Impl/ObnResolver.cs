using System;
using System.Collections.Generic;
using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Interop;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.Sdk.Impl
{
   /// <summary>
   /// Finds objects by name: connections among the open ones, other objects through every
   /// registered object-by-name provider.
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

      /// <summary>
      /// The open connections whose name matches name (wildcards allowed), each as the first of
      /// types it can be.
      /// </summary>
      internal static List<object> FindConnections(string name, IEnumerable<Type> types)
      {
         var result = new List<object>();
         var pattern = new WildcardPattern(name, WildcardOptions.IgnoreCase);
         foreach (VIConnection connection in CoreServiceFactory.CoreService.ConnectionService.ConnectionList)
         {
            if (!pattern.IsMatch(connection.Name ?? string.Empty))
               continue;
            object converted = ConvertToFirstOf(connection, types);
            if (converted != null)
               result.Add(converted);
         }
         return result;
      }

      /// <summary>
      /// The object as the first of types it is, or can be converted to; null when none.
      /// </summary>
      internal static object ConvertToFirstOf(object obj, IEnumerable<Type> types)
      {
         foreach (Type type in types)
         {
            if (type.IsInstanceOfType(obj))
               return obj;
            var versionedObject = obj as VersionedObjectInterop;
            if (versionedObject != null && versionedObject.IsConvertableTo(type))
               return typeof(VersionedObjectInterop).GetMethod("ConvertToVersion").MakeGenericMethod(type).Invoke(obj, null);
         }
         return null;
      }

      private static List<object> CopyOrNull(IList<object> list)
      {
         return list == null ? null : new List<object>(list);
      }
   }
}
