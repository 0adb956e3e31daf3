/*
 * Adapter lookup service for one client connection. It reads adapter kinds, resource kinds and
 * adapter instances from the server API and optionally filters kinds by key patterns. Each call to
 * the server is wrapped so that its failure is rethrown through the client's error service with a
 * method-specific message key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using EvteTo.VimAutomation.vROps.Impl.V1.Util;
using EvteTo.VimAutomation.vROps.Interop.V1.Service;
using EvteTo.VimAutomation.VROps.Views;

namespace EvteTo.VimAutomation.vROps.Impl.V1.Service
{
   internal class OMAdapterServiceImpl : OMAdapterService
   {
      private readonly OMClientImpl _client;

      #region constructors

      internal OMAdapterServiceImpl(OMClientImpl client)
      {
         _client = client;
      }
      #endregion

      #region public properties

      /// <summary>
      /// Read through the client's connection on every access instead of being cached in this
      /// object.
      /// </summary>
      internal ServerApi ServerApi
      {
         get { return _client.ConnectionService.ViewClient.ServerApi; }
      }
      #endregion

      #region public functions
      
      /// <summary>
      /// A null or empty filter array returns every adapter kind.
      /// </summary>
      internal IEnumerable<AdapterKind> GetAdapterKind(string[] atapterKind = null)
      {
         IEnumerable<AdapterKind> adapterList;

         try
         {
            // A null Adapterkind array becomes an empty array, so callers never get null.
            adapterList = this.ServerApi.GetAdapterTypes().Adapterkind ?? new AdapterKind[0];
         }
         catch (Exception ex)
         {
            throw _client.OmErrorService.ConvertException("OM_OMAdapterServiceImpl_GetAdapterKind_Error", ex);
         }

         if (Sdk.Util10.CommonUtil.HasValue(atapterKind))
         {
            var adapterKindFilters = Sdk.Util10Ps.CommonUtil.CreateMatcher(atapterKind);
            // A kind is kept if its key matches any of the patterns; ToArray runs the filter
            // immediately.
            adapterList =
               adapterList.Where(adapter => Sdk.Util10Ps.CommonUtil.MatchAny(adapterKindFilters, adapter.Key))
                  .ToArray();
         }

         return adapterList;
      }

      /// <summary>
      /// Unlike GetAdapterKind, the filter here is a deferred Where, so matching happens only when
      /// the caller enumerates the result.
      /// </summary>
      internal IEnumerable<ResourceKind> GetResourceKind(AdapterKind adapterKind, string[] resourceKind = null)
      {
         IEnumerable<ResourceKind> resourceKindList;

         if (adapterKind == null)
         {
            throw new ArgumentNullException("adapterKind");
         }

         try
         {
            // The paging helper calls this delegate with a page number and page size for each page
            // it fetches.
            PagingMethod<ResourceKind> resourceKindPagingAction = (int page, int size) => adapterKind.GetResourceTypesForAdapterType(page, size).Resourcekind;
            resourceKindList = Util.CommonUtil.GetApiObjectsPaged<ResourceKind>(resourceKindPagingAction);
         }
         catch (Exception ex)
         {
            throw _client.OmErrorService.ConvertException("OM_OMAdapterServiceImpl_GetResourceKind_Error", ex);
         }

         if (Sdk.Util10.CommonUtil.HasValue(resourceKind))
         {
            var resourceKindFilters = Sdk.Util10Ps.CommonUtil.CreateMatcher(resourceKind);

            resourceKindList =
               resourceKindList.Where(
                  resourceKindItem => Sdk.Util10Ps.CommonUtil.MatchAny(resourceKindFilters, resourceKindItem.Key));
         }

         return resourceKindList;
      }

      /// <summary>
      /// A null adapterKindKey is passed straight to the server call; a null Adapterinstance result
      /// is replaced by an empty list.
      /// </summary>
      internal IEnumerable<AdapterInstanceInfoDto> GetApiAdapterInstance(string adapterKindKey = null)
      {
         IEnumerable<AdapterInstanceInfoDto> instances;
         try
         {
            instances = this.ServerApi.EnumerateAdapterInstances(adapterKindKey).Adapterinstance;
         }
         catch(Exception ex)
         {
            throw _client.OmErrorService.ConvertException("OM_OMAdapterServiceImpl_GetApiAdapterInstance_Error", ex);
         }

         return instances ?? new List<AdapterInstanceInfoDto>();
      }
      #endregion
   }
}
