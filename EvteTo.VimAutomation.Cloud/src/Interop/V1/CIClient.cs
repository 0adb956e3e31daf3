/*
 * Groups the services for one cloud server connection, one property per kind of object they read
 * or change, all tied to that connection.
 */
using EvteTo.VimAutomation.Cloud.Interop.V1.Service;

namespace EvteTo.VimAutomation.Cloud.Interop.V1
{
   /// <summary>
   /// One cloud server connection and the services that work on it.
   /// </summary>
   public interface CIClient
   {
      /// <summary>
      /// The key the client manager looks this client up by; the Uids of objects from this
      /// connection start with it.
      /// </summary>
      string ConnectionId { get; }

      ConnectivityService ConnectivityService { get; }

      CatalogService CatalogService { get; }

      ExternalNetworkService ExternalNetworkService { get; }

      MediaService MediaService { get; }

      NetworkPoolService NetworkPoolService { get; }

      OrganizationService OrganizationService { get; }

      OrganizationNetworkService OrganizationNetworkService { get; }

      OrganizationVdcService OrganizationVdcService { get; }

      ProviderVdcService ProviderVdcService { get; }

      RoleService RoleService { get; }

      UserService UserService { get; }

      VAppNetworkService VAppNetworkService { get; }

      VAppService VAppService { get; }

      VAppTemplateService VAppTemplateService { get; }

      VMService VMService { get; }

      VMTemplateService VmTemplateService { get; }
   }
}
