/*
 * Per-instance cache of named-object lists, keyed by client, object type, context entity and name
 * filter. Callers are expected to call TryGetObjectList first and InsertObjectList only on a miss,
 * since inserting an existing key throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Types.V1;

namespace EvteTo.VimAutomation.vROps.Impl.V1.Service
{
   internal class ObnCache
   {
      private readonly Dictionary<string, List<NamedObjectInterop>> _cache = new Dictionary<string, List<NamedObjectInterop>>();

      public bool TryGetObjectList(OMClient client, Type type, object contextEntity, string[] nameFilter, out List<NamedObjectInterop> result)
      {
         var key = GetKey(client, type, contextEntity, nameFilter);
         return _cache.TryGetValue(key, out result);
      }

      public void InsertObjectList(OMClient client, Type type, object contextEntity, string[] nameFilter, List<NamedObjectInterop> list)
      {
         var key = GetKey(client, type, contextEntity, nameFilter);
         // Dictionary.Add throws ArgumentException if the key already exists.
         _cache.Add(key, list);
      }

      private static string GetKey(OMClient client, Type type, object contextEntity, string[] nameFilter)
      {
         // With no context entity, the server's service URI alone is the context.
         var viContext = client.ConnectionService.ServiceUri.ToString();

         if (contextEntity != null)
         {
            if (contextEntity is OMObjectCore)
            {
               // For an OMObjectCore, the Uid replaces the service URI entirely.
               viContext = ((OMObjectCore)contextEntity).Uid;
            }
            else
            {
               // Other entities append their hash code to the service URI, so two distinct objects
               // with equal hash codes share cache entries.
               viContext = string.Format("{0}\\{1}", viContext, contextEntity.GetHashCode());
            }
         }

         var filterStr = string.Empty;
         if (!CommonUtil.IsEmpty(nameFilter))
         {
            // Sorting a copy makes filter order irrelevant and leaves the caller's array
            // untouched.
            var sortedFilters = new string[nameFilter.Length];
            Array.Copy(nameFilter, sortedFilters, sortedFilters.Length);
            Array.Sort(sortedFilters);

            var hashCode = 0;
            foreach (var name in nameFilter)
            {
               // The hash sum depends only on the set of names, not their order; overflow wraps
               // under default unchecked arithmetic.
               hashCode += name.GetHashCode();
            }

            filterStr = String.Join(",", sortedFilters) + ":" + hashCode.ToString("X");
         }

         // For example, filters {"b","a"} with type OMUser give "{context}::OMUser::(a,b:{hex
         // sum})", and no filter gives "{context}::OMUser::()".
         var key = String.Format("{0}::{1}::({2})", viContext, type.Name, filterStr);
         return key;
      }
   }
}
