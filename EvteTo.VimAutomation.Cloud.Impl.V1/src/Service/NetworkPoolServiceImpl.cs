/*
 * Lists cloud network pools for a system administrator, either from the query service's pool
 * records (optionally filtered by wildcard names) or from the pools referenced by given org and
 * provider VDCs. Each lookup first collects pool hrefs, then fetches each pool view while the
 * result is enumerated and converts it through CreateNetworkPoolObject, whose capacity value
 * depends on the pool subtype. VDC lookups key each pool reference by the id parsed from its href,
 * combine the org and provider maps, and fill in missing names from a query before name matching.
 * A VDC that cannot be fetched is reported to the error service, and if that call returns, the VDC
 * contributes no pools.
 */
using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Cloud.Impl.Resources;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Interop.V1.Service;
using EvteTo.VimAutomation.Cloud.Util10;
using EvteTo.VimAutomation.Cloud.Views;
using EvteTo.VimAutomation.Cloud.Views.Exceptions;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using CommonUtil = EvteTo.VimAutomation.Sdk.Util10.CommonUtil;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
   internal class NetworkPoolServiceImpl : BaseServiceImpl, NetworkPoolService
   {
      public NetworkPoolServiceImpl(CIClientImpl client)
         : base(client)
      {
      }

      /// <summary>
      /// Non-administrators get an empty list here, without reaching the administrator assertion in
      /// the three-argument overload; administrators take that overload's path with no VDC filter.
      /// </summary>
      public IEnumerable<NetworkPoolInterop> GetCloudNetworkPool(string[] name)
      {
         if (!IsSysAdmin)
            return new List<NetworkPoolInterop>();
         return GetCloudNetworkPool(name, (OrgVdcInterop[])null, (ProviderVdcInterop[])null);
      }

      /// <summary>
      /// Because this is an iterator, the administrator assertion and every lookup run only when
      /// the result is first enumerated, not when the method is called.
      /// </summary>
      public IEnumerable<NetworkPoolInterop> GetCloudNetworkPool(string[] name, OrgVdcInterop[] orgVdcs, ProviderVdcInterop[] providerVdcs)
      {
         Client.ConnectivityService.AssertUserIsSysAdmin(Strings.CloudImpl_NetworkPoolServiceImpl_GetNetworkPool_OperationName);

         List<string> networkPoolHrefs = new List<string>();

         // Add network pools by filtering by provider or org vdcs
         if (!CommonUtil.IsEmpty(providerVdcs) || !CommonUtil.IsEmpty(orgVdcs))
         {
            Dictionary<string, Reference> providerIdToNetworkPoolHref = null;
            Dictionary<string, Reference> orgIdToNetworkPoolHref = null;

            if (!CommonUtil.IsEmpty(providerVdcs))
               providerIdToNetworkPoolHref = GetNetworkPoolsFromProviderVdc(providerVdcs);
            if (!CommonUtil.IsEmpty(orgVdcs))
               orgIdToNetworkPoolHref = GetNetworkPoolsFromOrgVdc(orgVdcs);

            // Either map is still null when only one kind of VDC was supplied, so
            // IntersectDictionaries alone decides which pool references remain in that case.
            Dictionary<string, Reference> idToNetworkPoolHref = EvteTo.VimAutomation.Cloud.Util10.CommonUtil.IntersectDictionaries<Reference>(orgIdToNetworkPoolHref, providerIdToNetworkPoolHref);

            // Names are only looked up when a name filter exists, because with no filter every
            // entry in the loop below passes regardless of its name.
            if (HasMissingNetworkPoolNames(idToNetworkPoolHref) && !CommonUtil.IsEmpty(name))
            {
               // Network pool references may come without names; look the names up so the name filter can be applied.
               FillInMissingNetworkPoolNames(ref idToNetworkPoolHref);
            }

            foreach (var idToUriPair in idToNetworkPoolHref)
            {
               if (CommonUtil.IsEmpty(name) || EvteTo.VimAutomation.Sdk.Util10Ps.CommonUtil.MatchAny(name, idToUriPair.Value.Name))
               {
                  networkPoolHrefs.Add(idToUriPair.Value.Href);
               }
            }
         }
         else
         {
            IEnumerable<QueryResultNetworkPoolRecord> poolHrefRecs;

            // With names the query itself narrows the records by wildcard; without names every
            // pool record the query service returns is used.
            if (!CommonUtil.IsEmpty(name))
               poolHrefRecs = Client.QueryService.GetHrefRecordsByWildcardNames<QueryResultNetworkPoolRecord>(name);
            else
               poolHrefRecs = Client.QueryService.GetHrefRecords<QueryResultNetworkPoolRecord>();

            foreach (QueryResultNetworkPoolRecord poolHref in poolHrefRecs)
            {
               networkPoolHrefs.Add(poolHref.Href);
            }
         }

         foreach (var networkPoolhref in networkPoolHrefs)
         {
            // Views are fetched one by one as the caller enumerates, so stopping early skips the
            // remaining fetches.
            var networkPool = Client.ConnectivityService.ViewClient.GetView<NetworkPool>(networkPoolhref);
            yield return CreateNetworkPoolObject(networkPool);
         }
      }

      #region Helper Methods
      /// <summary>
      /// Each org VDC has at most one pool reference; two VDCs sharing a pool produce one entry
      /// because the indexer overwrites the same id key.
      /// </summary>
      private Dictionary<string, Reference> GetNetworkPoolsFromOrgVdc(OrgVdcInterop[] orgVdcs)
      {
         Dictionary<string, Reference> networkPoolDict = new Dictionary<string, Reference>();

         foreach (OrgVdcInterop orgVdc in orgVdcs)
         {
            AdminVdc orgVdcAdmin = null;
            try
            {
               orgVdcAdmin = Client.ConnectivityService.ViewClient.GetView<AdminVdc>(orgVdc.Href);
            }
            catch (CloudException cloudException)
            {
               // If ProcessError returns, orgVdcAdmin stays null, so the failed VDC adds nothing
               // and the loop continues with the next one.
               CoreServiceFactory.CoreService.ErrorService.ProcessError(ExceptionUtil.ConvertException(cloudException, "CloudImpl_NetworkPoolServiceImpl_GetCloudNetworkPool_OrgVdcNotFound", Client.ConnectionId));
            }

            Reference networkPoolHref = null;
            if (orgVdcAdmin != null)
            {
               networkPoolHref = orgVdcAdmin.NetworkPoolReference;
            }
            if (networkPoolHref != null)
            {
               // Parsing the id with the network pool id type name gives keys that match those
               // built from provider VDCs and from query records.
               string networkPoolId = IdUtil.GetIdFromUrl(networkPoolHref.Href, NetworkPoolImpl.ApiTypeInfo.IdTypeName);
               networkPoolDict[networkPoolId] = networkPoolHref;
            }
         }
         return networkPoolDict;
      }

      /// <summary>
      /// A provider VDC may reference several pools; all are added, and a pool shared by two
      /// provider VDCs ends up as a single entry keyed by its id.
      /// </summary>
      private Dictionary<string, Reference> GetNetworkPoolsFromProviderVdc(ProviderVdcInterop[] providerVdcs)
      {
         Dictionary<string, Reference> networkPoolDict = new Dictionary<string, Reference>();

         foreach (ProviderVdcInterop providerVdc in providerVdcs)
         {
            VMWProviderVdc providerVdcAdmin = null;
            try
            {
               providerVdcAdmin = Client.ConnectivityService.ViewClient.GetView<VMWProviderVdc>(providerVdc.Href);
            }
            catch (CloudException cloudException)
            {
               CoreServiceFactory.CoreService.ErrorService.ProcessError(ExceptionUtil.ConvertException(cloudException, "CloudImpl_NetworkPoolServiceImpl_GetNetworkPoolsFromProviderVdc_ProviderVdcNotFound", Client.ConnectionId));
            }

            Reference[] networkPoolHrefs = null;
            if (providerVdcAdmin != null)
            {
               networkPoolHrefs = providerVdcAdmin.NetworkPoolReferences.NetworkPoolReference;
            }

            if (networkPoolHrefs != null)
            {
               foreach (Reference networkPoolHref in networkPoolHrefs)
               {
                  string networkPoolId = IdUtil.GetIdFromUrl(networkPoolHref.Href, NetworkPoolImpl.ApiTypeInfo.IdTypeName);
                  networkPoolDict[networkPoolId] = networkPoolHref;
               }
            }
         }
         return networkPoolDict;
      }

      /// <summary>
      /// The Name is written onto the Reference objects already in the map, so the dictionary keeps
      /// its keys and the same instances from the VDC views gain names. Query records whose id is
      /// not in the map, or whose name is null, are ignored.
      /// </summary>
      private void FillInMissingNetworkPoolNames(ref Dictionary<string, Reference> networkPoolRefs)
      {
         IEnumerable<QueryResultNetworkPoolRecord> nameRecords = Client.QueryService.GetHrefRecords<QueryResultNetworkPoolRecord>();
         if (nameRecords != null)
         {
            foreach (var nameRecord in nameRecords)
            {
               string networkPoolId = IdUtil.GetIdFromUrl(nameRecord.Href, NetworkPoolImpl.ApiTypeInfo.IdTypeName);
               if (networkPoolRefs.ContainsKey(networkPoolId) && nameRecord.Name != null)
               {
                  networkPoolRefs[networkPoolId].Name = nameRecord.Name;
               }
            }
         }
      }

      /// <summary>
      /// Returns true at the first reference whose name is null or empty; an empty map gives false.
      /// </summary>
      private bool HasMissingNetworkPoolNames(Dictionary<string, Reference> networkPoolRefs)
      {
         foreach (Reference networkPoolRef in networkPoolRefs.Values)
         {
            if (string.IsNullOrEmpty(networkPoolRef.Name))
               return true;
         }
         return false;
      }

      /// <summary>
      /// The capacity argument differs by subtype: fence pools pass FenceIdCount, port-group pools
      /// the length of their VimObjectRef array, VLAN pools the summed size of their ranges, and
      /// VXLAN pools a numberofbacking value read from a query record.
      /// </summary>
      private NetworkPoolInterop CreateNetworkPoolObject(NetworkPool networkPool)
      {
         if (networkPool is FencePool)
         {
            var fencePool = (FencePool)networkPool;
            return new NetworkPoolImpl(fencePool.Id, fencePool.Name, fencePool.Description,
               fencePool.Href, fencePool.Type, fencePool.UsedNetworksCount, fencePool.FenceIdCount, Client, (NetworkPool)fencePool);
         }

         if (networkPool is PortGroupPool)
         {
            var portGroupPool = (PortGroupPool)networkPool;
            return new NetworkPoolImpl(portGroupPool.Id, portGroupPool.Name, portGroupPool.Description,
               portGroupPool.Href, portGroupPool.Type, portGroupPool.UsedNetworksCount, portGroupPool.PortGroupRefs.VimObjectRef.Length, Client, (NetworkPool)portGroupPool);
         }

         if (networkPool is VlanPool)
         {
            var vlanPool = (VlanPool)networkPool;
            return new NetworkPoolImpl(vlanPool.Id, vlanPool.Name, vlanPool.Description,
               vlanPool.Href, vlanPool.Type, vlanPool.UsedNetworksCount, GetNetworkCountInVlanRange(vlanPool.VlanRange), Client, (NetworkPool)vlanPool);
         }

         if (networkPool is VxlanPool)
         {
            var vxlanPool = (VxlanPool)networkPool;
            int? vxlanSize = null;
            // The server-side name== filter uses an escaped name, and the predicate then keeps
            // only records whose name equals the pool name exactly.
            var records = Client.QueryService.GetHrefRecords<QueryResultNetworkPoolRecord>(
                        "name==" + FilterUtil.ExpandQueryServiceChars(vxlanPool.Name), (record => record.Name == vxlanPool.Name));
            foreach (var record in records)
            {
               foreach (var attr in record.AnyAttr)
               {
                  // The attribute name is compared in lower case, so any casing matches. The break
                  // leaves only the inner loop, so a later matching record overwrites vxlanSize;
                  // if no record has the attribute, the size stays null.
                  if ((attr.Name.ToLower() == "numberofbacking"))
                  {
                     // int.Parse throws a FormatException if the attribute value is not an
                     // integer.
                     vxlanSize = int.Parse(attr.Value);
                     break;
                  }
               }
            }
            return new NetworkPoolImpl(vxlanPool.Id, vxlanPool.Name, vxlanPool.Description,
               vxlanPool.Href, vxlanPool.Type, vxlanPool.UsedNetworksCount, vxlanSize, Client, (NetworkPool)vxlanPool);
         }

         // Any other NetworkPool subtype gives null, which the public methods yield as a null
         // element.
         return null;
      }

      /// <summary>
      /// Sums End minus Start plus one per range, e.g. ranges 100-199 and 300-309 give 100 + 10 = 110.
      /// </summary>
      private int GetNetworkCountInVlanRange(NumericRange[] numericRange)
      {
         int count = 0;

         // An empty range array gives a count of 0.
         foreach (var networkRange in numericRange)
            count += (networkRange.End - networkRange.Start + 1);

         return count;
      }

      #endregion

      /// <summary>
      /// Like the name-based overload, this is an iterator, so the administrator assertion runs
      /// only on first enumeration.
      /// </summary>
      public IEnumerable<NetworkPoolInterop> GetCloudNetworkPoolById(string[] ids)
      {
         Client.ConnectivityService.AssertUserIsSysAdmin(Strings.CloudImpl_NetworkPoolServiceImpl_GetNetworkPool_OperationName);
         var con = Client.ViewService.GetCiView(ids, null, true);
         foreach (var networkpool in con)
         {
            // The direct cast throws InvalidCastException if a view for an id is not a
            // NetworkPool.
            var view = (NetworkPool)networkpool;
            yield return CreateNetworkPoolObject(view);
         }
      }
   }
}
