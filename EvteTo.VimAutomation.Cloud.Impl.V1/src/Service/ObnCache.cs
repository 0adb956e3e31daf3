using System;
using System.Collections.Generic;
using System.Linq;

using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Util10;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
   /// <summary>
   /// Cache for the object lists returned by a getObj call.
   /// </summary>
   internal class ObnCache
   {
      /// <summary>
      /// Try to get a list of objects from the cache.
      /// </summary>
      /// <param name="client">Connected client</param>
      /// <param name="type">Object type</param>
      /// <param name="contextEntity">Optional context</param>
      /// <param name="nameFilter">Name filter</param>
      /// <param name="result">Object list or null if cache miss.</param>
      /// <returns>Returns true if object is cached</returns>
      public bool TryGetObjectList(CIClient client, Type type, object contextEntity, string[] nameFilter,
         out List<NamedObjectInterop> result)
      {
         string key = GetKey(client, type, contextEntity, nameFilter);
         return _cache.TryGetValue(key, out result);
      }

      /// <summary>
      /// Add a object list to the cache.
      /// </summary>
      /// <param name="client">Connected client</param>
      /// <param name="type">Object type</param>
      /// <param name="contextEntity">Optional context</param>
      /// <param name="nameFilter">Name filter</param>
      /// <param name="list">Object list</param>
      public void InsertObjectList(CIClient client, Type type, object contextEntity, string[] nameFilter,
         List<NamedObjectInterop> list)
      {
         string key = GetKey(client, type, contextEntity, nameFilter);
         // Add throws if the key is already present, so callers must check TryGetObjectList first.
         _cache.Add(key, list);
      }

      #region Internal
      private readonly Dictionary<string, List<NamedObjectInterop>> _cache =
         new Dictionary<string, List<NamedObjectInterop>>();

      /// <summary>
      /// The key combines scope, type name and filter, e.g.
      /// "&lt;scope&gt;::NetworkPool::(a,b:1F3)", so different connections, orgs or contexts never
      /// share entries.
      /// </summary>
      private static string GetKey(CIClient client, Type type, object contextEntity, string[] nameFilter)
      {
         // Without a context the scope is the service URI joined with the connected org ID.
         string service = client.ConnectivityService.ServiceUri + client.ConnectivityService.ConnectedOrgId;

         if (contextEntity != null)
         {
            if (contextEntity is CIObjectCore)
            {
               // A CIObjectCore context replaces the connection scope entirely with its Uid.
               service = ((CIObjectCore)contextEntity).Uid;
            }
            else
            {
               // Any other context narrows the scope by its hash code.
               // WARNING: possible cache miss!
               // https://msdn.microsoft.com/en-us/library/system.object.gethashcode.aspx
               // "Hash values may differ when a program is recompiled for a different platform. 
               // Do not serialize hash values or store or cache them across platforms."
               // https://msdn.microsoft.com/en-us/library/system.object.gethashcode.aspx
               // "A hash code must not be serialized because its value at one time is technically 
               // valid only in the current unique AppDomain instance. ... If you do, you risk returning a 
               // corrupted result if an object is deserialized in a new AppDomain instance where the struct's 
               // GetHashCode(Object) method is not guaranteed to return the same value"
               //
               // Ideally we should make all our objects implement GetHashCode (see Sdk.Types.V1.VIObjectCore).
               service = string.Format("{0}\\{1}", service, contextEntity.GetHashCode());
            }
         }

         // An empty or null filter yields "()", so both share one cache entry.
         string filterKey = string.Empty;
         if (!CommonUtil.IsEmpty(nameFilter))
         {
            string[] sortedFilter = new string[nameFilter.Length];
            Array.Copy(nameFilter, sortedFilter, sortedFilter.Length);
            // Sorting makes the filter order irrelevant to the key; e.g. {"b","a"} and {"a","b"}
            // both give "a,b".
            Array.Sort(sortedFilter);
            // The summed hash is order-independent, so iterating the unsorted array gives the same
            // value.
            int filterHash = 0;
            foreach (string filter in nameFilter)
            {
               filterHash += filter.GetHashCode();
            }
            filterKey = string.Join(",", sortedFilter) + ":" + filterHash.ToString("X");
         }
         return String.Format("{0}::{1}::({2})", service, type.Name, filterKey);
      }
      #endregion
   }
}
