/*
 * Lists external networks by walking the available-network references of provider vDCs, either the
 * ones given or all of them when none are given. It reads each network's view. A network is
 * checked against the name filter, recorded by href so that it is returned at most once, and then
 * read. When network pools are given, it is kept only if the provider vDC it was reached through
 * references one of those pools. A view that cannot be read is passed to the error handler and
 * skipped, so the enumeration continues.
 */
using System;
using System.Collections.Generic;
using System.Net;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Interop.V1.Service;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
   /// <summary>
   /// The external networks: those available to the provider vDCs (provider administrators only).
   /// </summary>
   internal class ExternalNetworkServiceImpl : BaseServiceImpl, ExternalNetworkService
   {
      public ExternalNetworkServiceImpl(CIClientImpl client) : base(client)
      {
      }

      public IEnumerable<ExternalNetworkInterop> GetCloudExternalNetwork(string[] nameFilter, ProviderVdcInterop[] providerVdc, NetworkPoolInterop[] networkPool)
      {
         // A null or empty array means every provider vDC that the service returns with no
         // filters.
         IEnumerable<ProviderVdcInterop> providerVdcs = (providerVdc == null || providerVdc.Length == 0)
            ? Client.ProviderVdcService.GetProviderVdc(null, null, null)
            : providerVdc;
         // Hrefs are compared case-insensitively, so a network offered by several provider vDCs is
         // returned at most once.
         var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
         foreach (ProviderVdcInterop pVdc in providerVdcs)
         {
            // Each item must be a ProviderVdcImpl, or the cast throws; a view that is not a
            // provider vDC view is skipped.
            var pVdcView = ((ProviderVdcImpl)pVdc).ExtensionData as Views.ProviderVdc;
            if (pVdcView == null || pVdcView.AvailableNetworks == null || pVdcView.AvailableNetworks.Network == null)
            {
               continue;
            }
            foreach (Reference networkRef in pVdcView.AvailableNetworks.Network)
            {
               // seen.Add runs only when the name matches, so networks rejected by the name filter
               // do not mark their href.
               if (!FilterUtil.CheckNameFilter(networkRef.Name, nameFilter) || !seen.Add(networkRef.Href))
               {
                  continue;
               }
               Network view;
               try
               {
                  view = Client.ConnectivityService.ViewClient.GetView<Network>(networkRef.Href);
               }
               catch (Exception e)
               {
                  // The failure goes to ProcessCloudError instead of ending the iterator, and the
                  // network is then skipped.
                  ExceptionUtil.ProcessCloudError(e, "CloudImpl_ExternalNetworkServiceImpl_GetCloudExternalNetwork", Client.ConnectionId);
                  continue;
               }
               // The pool filter tests the provider vDC the network was reached through, not the
               // network itself.
               if (networkPool != null && networkPool.Length > 0 && !UsesNetworkPool(pVdcView, networkPool))
               {
                  continue;
               }
               yield return new ExternalNetworkImpl(view, Client);
            }
         }
      }

      /// <summary>
      /// True when any pool referenced by the provider vDC has an id in the given list; a vDC with
      /// no pool references never matches.
      /// </summary>
      private static bool UsesNetworkPool(Views.ProviderVdc pVdcView, NetworkPoolInterop[] networkPool)
      {
         if (pVdcView.NetworkPoolReferences == null || pVdcView.NetworkPoolReferences.NetworkPoolReference == null)
         {
            return false;
         }
         foreach (Reference poolRef in pVdcView.NetworkPoolReferences.NetworkPoolReference)
         {
            if (FilterUtil.FilterContainsEntry(IdUtil.GetIdFromUrl(poolRef.Href, NetworkPoolImpl.ApiTypeInfo.IdTypeName), networkPool))
            {
               return true;
            }
         }
         return false;
      }
   }
}
