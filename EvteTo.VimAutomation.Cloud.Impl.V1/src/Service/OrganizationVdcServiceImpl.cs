/*
 * Finds organization vDCs either by id or by walking the vDC links of organization views, given or
 * all. Each view that is read is wrapped in an OrgVdcImpl. Every vDC view is fetched through
 * GetVdcView, which asks for the admin form when the user is a provider administrator. That admin
 * form is the only one naming a provider vDC. Read failures go to the error handler and the item
 * is skipped.
 */
using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Interop.V1.Service;
using EvteTo.VimAutomation.Cloud.Views;
using Org = EvteTo.VimAutomation.Cloud.Types.V1.Org;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
   /// <summary>
   /// The organization vDCs: found through the vDC links of the organizations' views, by id
   /// through the entity lookup. A provider administrator gets the admin views, which name the
   /// provider vDC.
   /// </summary>
   internal class OrganizationVdcServiceImpl : BaseServiceImpl, OrganizationVdcService
   {
      /// <summary>
      /// Passed to the href lookup for provider administrators, so that the admin form of the vDC
      /// is read; OrgVdcImpl.ProviderVdc reads its provider vDC reference.
      /// </summary>
      private const string AdminVdcMediaType = "application/vnd.evteto.admin.vdc+xml";

      public OrganizationVdcServiceImpl(CIClientImpl client) : base(client)
      {
      }

      public IEnumerable<OrgVdcInterop> GetOrganizationVdc(string[] ids)
      {
         foreach (string id in ids)
         {
            OrgVdcImpl vdc;
            try
            {
               // The organization is left null here; OrgVdcImpl finds it later from the view's up
               // link.
               vdc = new OrgVdcImpl(GetVdcView(id), null, Client);
            }
            catch (Exception e)
            {
               ExceptionUtil.ProcessCloudError(e, "CloudImpl_OrganizationVdcServiceImpl_GetOrganizationVdc", Client.ConnectionId);
               continue;
            }
            yield return vdc;
         }
      }

      public IEnumerable<OrgVdcInterop> GetOrganizationVdc(string[] nameFilter, OrgInterop[] org, ProviderVdcInterop[] providerVdc)
      {
         // A null or empty array means every organization that GetCloudOrganization yields with no
         // name filter.
         IEnumerable<OrgInterop> orgs = (org == null || org.Length == 0)
            ? Client.OrganizationService.GetCloudOrganization(null)
            : org;
         foreach (OrgInterop organization in orgs)
         {
            var orgView = (Views.Org)((OrgImpl)organization).ExtensionData;
            if (orgView == null || orgView.Link == null)
            {
               continue;
            }
            foreach (Link link in orgView.Link)
            {
               // Only links whose type ends in ".vdc+xml" count. The id is cut from the link's
               // href, and the view is then read by id so that GetVdcView can choose the admin
               // form.
               if (link.Type == null || !link.Type.EndsWith(".vdc+xml", StringComparison.OrdinalIgnoreCase) ||
                   !FilterUtil.CheckNameFilter(link.Name, nameFilter))
               {
                  continue;
               }
               OrgVdcImpl vdc;
               try
               {
                  vdc = new OrgVdcImpl(GetVdcView(IdUtil.GetIdFromUrl(link.Href, OrgVdcImpl.ApiTypeInfo.IdTypeName)), organization, Client);
               }
               catch (Exception e)
               {
                  ExceptionUtil.ProcessCloudError(e, "CloudImpl_OrganizationVdcServiceImpl_GetOrganizationVdc", Client.ConnectionId);
                  continue;
               }
               // A view that is not an AdminVdc names no provider vDC, so ProviderVdc is null and
               // the vDC is dropped whenever this filter is set.
               if (providerVdc != null && providerVdc.Length > 0 &&
                   (vdc.ProviderVdc == null || !FilterUtil.FilterContainsEntry(vdc.ProviderVdc.Id, providerVdc)))
               {
                  continue;
               }
               yield return vdc;
            }
         }
      }

      /// <summary>
      /// A vDC known by id and name, read on first use.
      /// </summary>
      internal OrgVdcImpl CreateOrganizationVdc(string id, string name)
      {
         // Nothing is requested here; the stub reads its view on first use through
         // ResolveLinkById.
         return new OrgVdcImpl(id, name, Client);
      }

      private Vdc GetVdcView(string id)
      {
         // Administrators get the href for the admin media type, and others get the href of the
         // entity link.
         string href = IsSysAdmin
            ? Client.QueryService.GetHrefById(id, AdminVdcMediaType)
            : Client.QueryService.ResolveLinkById(id).Href;
         return Client.ConnectivityService.ViewClient.GetView<Vdc>(href);
      }
   }
}
