using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Cloud.Impl.V1.Exceptions;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Interop.V1.Service;
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
   /// <summary>
   /// The organizations the user can see: the references of the session's organization list,
   /// each read through its view; by id through the entity lookup.
   /// </summary>
   internal class OrganizationServiceImpl : BaseServiceImpl, OrganizationService
   {
      private OrgInterop _connectedOrganization;

      public OrganizationServiceImpl(CIClientImpl client) : base(client)
      {
      }

      public IEnumerable<OrgInterop> GetCloudOrganization(string[] nameFilter)
      {
         foreach (Reference orgRef in GetOrgReferences())
         {
            if (!FilterUtil.CheckNameFilter(orgRef.Name, nameFilter))
            {
               continue;
            }
            OrgImpl org;
            try
            {
               org = new OrgImpl(Client.ConnectivityService.ViewClient.GetView<Views.Org>(orgRef.Href), Client);
            }
            catch (Exception e)
            {
               ExceptionUtil.ProcessCloudError(e, "CloudImpl_OrganizationServiceImpl_GetCloudOrganization", Client.ConnectionId);
               continue;
            }
            yield return org;
         }
      }

      public IEnumerable<OrgInterop> GetCloudOrganizationById(string[] ids)
      {
         foreach (string id in ids)
         {
            OrgImpl org;
            try
            {
               org = GetOrganizationById(id);
            }
            catch (Exception e)
            {
               ExceptionUtil.ProcessCloudError(e, "CloudImpl_OrganizationServiceImpl_GetCloudOrganizationById", Client.ConnectionId);
               continue;
            }
            yield return org;
         }
      }

      /// <summary>
      /// The organization the user is logged in to (read once per connection).
      /// </summary>
      public OrgInterop GetConnectedOrganization()
      {
         if (_connectedOrganization == null)
         {
            _connectedOrganization = LoadOrganization(null, Client.ConnectivityService.Org);
            if (_connectedOrganization == null)
            {
               throw new CIEntityNotFoundException(Client.ConnectivityService.Org);
            }
         }
         return _connectedOrganization;
      }

      /// <summary>
      /// An organization known by id, read on first use.
      /// </summary>
      internal OrgImpl GetLazyOrganization(string id)
      {
         return new OrgImpl(id, null, Client);
      }

      /// <summary>
      /// An organization known by id and name, read on first use.
      /// </summary>
      internal OrgInterop GetOrganization(string id, string name)
      {
         return new OrgImpl(id, name, Client);
      }

      /// <summary>
      /// Reads the organization by id when given, else by name (exact, case-insensitive); null
      /// when there is no such organization.
      /// </summary>
      internal OrgImpl LoadOrganization(string id, string name)
      {
         if (id != null)
         {
            return GetOrganizationById(id);
         }
         foreach (Reference orgRef in GetOrgReferences())
         {
            if (string.Equals(orgRef.Name, name, StringComparison.OrdinalIgnoreCase))
            {
               return new OrgImpl(Client.ConnectivityService.ViewClient.GetView<Views.Org>(orgRef.Href), Client);
            }
         }
         return null;
      }

      private OrgImpl GetOrganizationById(string id)
      {
         Link link = Client.QueryService.ResolveLinkById(id);
         return new OrgImpl(Client.ConnectivityService.ViewClient.GetView<Views.Org>(link.Href), Client);
      }

      private Reference[] GetOrgReferences()
      {
         OrgList orgList = Client.ConnectivityService.ViewClient.GetView<OrgList>(Client.ConnectivityService.OrgListLink.Href);
         return orgList.Org ?? new Reference[0];
      }
   }
}
