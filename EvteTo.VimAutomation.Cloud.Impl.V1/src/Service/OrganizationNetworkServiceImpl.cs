/*
 * Lists organization networks by scanning the network links in each organization's view, for the
 * given organizations or all visible ones. It reads each linked network and applies the name,
 * external-network, network-pool and vDC filters in that order. The API version decides the result
 * type. On 1.5 it is an OrgNetworkImpl tied to its organization; otherwise it is an
 * OrgVdcNetworkImpl whose vDC comes from its own up link. The file also makes reference-only stubs
 * for 1.5 and turns IP range lists into static pools.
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
   /// The networks of the organizations, found through the network links of the organizations'
   /// views. On API 1.5 they are organization networks, later organization vDC networks.
   /// </summary>
   internal class OrganizationNetworkServiceImpl : BaseServiceImpl, OrganizationNetworkService
   {
      public OrganizationNetworkServiceImpl(CIClientImpl client) : base(client)
      {
      }

      public IEnumerable<OrgNetworkBaseInterop> GetCloudOrganizationNetwork(string[] nameFilter, OrgInterop[] org, OrgVdcInterop[] orgVdc,
         ExternalNetworkInterop[] externalNetwork, NetworkPoolInterop[] networkPool)
      {
         // A null or empty array means every organization that GetCloudOrganization yields with no
         // name filter.
         IEnumerable<OrgInterop> orgs = (org == null || org.Length == 0)
            ? Client.OrganizationService.GetCloudOrganization(null)
            : org;
         // The version is checked once per call, not once per network.
         bool isOrgNetwork = Client.ConnectivityService.IsApiVersion(1, 5, null);
         foreach (OrgInterop organization in orgs)
         {
            // Each item must be an OrgImpl whose ExtensionData is an org view, or a cast throws
            // InvalidCastException.
            var orgView = (Views.Org)((OrgImpl)organization).ExtensionData;
            if (orgView == null || orgView.Link == null)
            {
               continue;
            }
            foreach (Link link in orgView.Link)
            {
               // Only links whose media type ends in ".network+xml" count, and the name filter is
               // applied to the link name before any request is made.
               if (link.Type == null || !link.Type.EndsWith(".network+xml", StringComparison.OrdinalIgnoreCase) ||
                   !FilterUtil.CheckNameFilter(link.Name, nameFilter))
               {
                  continue;
               }
               Network view;
               try
               {
                  view = Client.ConnectivityService.ViewClient.GetView<Network>(link.Href);
               }
               catch (Exception e)
               {
                  // The error is reported and the network skipped, so one unreadable network does
                  // not end the enumeration.
                  ExceptionUtil.ProcessCloudError(e, "CloudImpl_OrganizationNetworkServiceImpl_GetCloudOrganizationNetwork", Client.ConnectionId);
                  continue;
               }
               // The external-network filter compares the id of the parent network. A network with
               // no configuration or no parent fails it whenever the filter is set.
               Reference parent = view.Configuration == null ? null : view.Configuration.ParentNetwork;
               if (externalNetwork != null && externalNetwork.Length > 0 &&
                   (parent == null || !FilterUtil.FilterContainsEntry(IdUtil.GetIdFromUrl(parent.Href, OrgNetworkImpl.ApiTypeInfo.IdTypeName), externalNetwork)))
               {
                  continue;
               }
               // Only an OrgNetwork view carries a network pool; when a pool filter is set, any
               // other view is dropped.
               var orgNetworkView = view as Views.OrgNetwork;
               if (networkPool != null && networkPool.Length > 0 &&
                   (orgNetworkView == null || orgNetworkView.NetworkPool == null ||
                    !FilterUtil.FilterContainsEntry(IdUtil.GetIdFromUrl(orgNetworkView.NetworkPool.Href, NetworkPoolImpl.ApiTypeInfo.IdTypeName), networkPool)))
               {
                  continue;
               }
               if (isOrgNetwork)
               {
                  // Organization networks on API 1.5 belong to no vDC, so any vDC filter drops all
                  // of them.
                  if (orgVdc != null && orgVdc.Length > 0)
                  {
                     continue;
                  }
                  yield return new OrgNetworkImpl(view, organization, Client);
               }
               else
               {
                  var network = new OrgVdcNetworkImpl(view, Client);
                  // The vDC comes from the network view's up link; when a vDC filter is set, a
                  // network without one is dropped.
                  if (orgVdc != null && orgVdc.Length > 0 &&
                      (network.OrgVdc == null || !FilterUtil.FilterContainsEntry(network.OrgVdc.Id, orgVdc)))
                  {
                     continue;
                  }
                  yield return network;
               }
            }
         }
      }

      /// <summary>
      /// An organization network known by its reference, read on first use; null from API 5.1 on,
      /// where networks belong to organization vDCs.
      /// </summary>
      internal OrgNetworkImpl CreateSmartLazyOrgNetwork(Reference reference)
      {
         // This is the exact complement of CreateSmartLazyOrgVdcNetwork, so for any API version
         // only one of the two returns a stub.
         return Client.ConnectivityService.IsApiVersion(1, 5, null) ? new OrgNetworkImpl(reference, Client) : null;
      }

      /// <summary>
      /// The static IP pool of the given ranges (empty when there are none).
      /// </summary>
      internal static IPRangeList GetStaticIPPool(IpRanges ipRanges)
      {
         var pool = new IPRangeList();
         if (ipRanges != null && ipRanges.IpRange != null)
         {
            foreach (IpRange range in ipRanges.IpRange)
            {
               pool.Add(new IPRange(IPAddress.Parse(range.StartAddress), IPAddress.Parse(range.EndAddress)));
            }
         }
         return pool;
      }
   }
}
