/*
 * Bundles one cloud server connection: the connection id, a connectivity service that owns the
 * logged-in REST client and its session, and one instance of each entity service. All of these are
 * created once in the constructor, and each service is handed this client so it can reach the
 * others. Inside the assembly the services are read through the internal properties typed as the
 * concrete classes. Callers of CIClient get 16 of them through explicit interface getters typed as
 * the public service interfaces. Get reads a view by href through the connectivity service's REST
 * client.
 */
using System.Diagnostics;
using EvteTo.VimAutomation.Cloud.Impl.V1.Service;
using EvteTo.VimAutomation.Cloud.Impl.V1.Service.Interop;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Interop.V1.Service;
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// One cloud server connection and one instance of each service for the life of the client.
    /// </summary>
    internal class CIClientImpl : CIClient
    {
        #region Constructors
        /// <summary>
        /// Creates the client of a connection whose session is held by the given connectivity service.
        /// </summary>
        /// <param name="connectionId">Cloud connection id</param>
        /// <param name="viewClient">The logged-in REST client of the session</param>
        /// <param name="session">The session the login returned</param>
        public CIClientImpl(string connectionId, CloudClient viewClient, Session session)
        {
            // ConnectionId and ConnectivityService are assigned before any other service is built.
            // Each later constructor receives this while the client is still partly built, so any
            // property assigned further down is still null at that moment.
            ConnectionId = connectionId;
            // The connectivity service holds the REST client and session passed in. Get, and
            // CIServerImpl's IsConnected, ServiceUri and SessionSecret, all read through it, so
            // each client works over exactly one session.
            ConnectivityService = new ConnectivityServiceImpl(this, viewClient, session);
            // The remaining services are created in a fixed order and are never replaced, since
            // their setters are private and this constructor is the only place that sets them.
            QueryService = new QueryServiceImpl(this);
            ViewService = new ViewServiceImpl(this);
            TaskService = new TaskServiceImpl(this);
            CatalogService = new CatalogServiceImpl(this);
            DatastoreService = new DatastoreServiceImpl(this);
            ExtensionService = new ExtensionServiceImpl(this);
            ExternalNetworkService = new ExternalNetworkServiceImpl(this);
            MediaService = new MediaServiceImpl(this);
            NetworkAdapterService = new NetworkAdapterServiceImpl(this);
            NetworkPoolService = new NetworkPoolServiceImpl(this);
            OrganizationService = new OrganizationServiceImpl(this);
            OrganizationNetworkService = new OrganizationNetworkServiceImpl(this);
            OrganizationVdcService = new OrganizationVdcServiceImpl(this);
            OrgVdcNetworkService = new OrgVdcNetworkServiceImpl(this);
            ProviderVdcService = new ProviderVdcServiceImpl(this);
            RoleService = new RoleServiceImpl(this);
            RuntimeDataService = new RuntimeDataServiceImpl(this);
            UserService = new UserServiceImpl(this);
            VAppNetworkService = new VAppNetworkServiceImpl(this);
            VAppService = new VAppServiceImpl(this);
            VAppTemplateService = new VAppTemplateServiceImpl(this);
            VMService = new VMServiceImpl(this);
            VmTemplateService = new VMTemplateServiceImpl(this);
            VIObjectInteropService = new VIObjectInteropServiceImpl(this);
        }
        #endregion

        #region Properties
        public string ConnectionId { get; private set; }

        internal ConnectivityServiceImpl ConnectivityService { get; private set; }

        internal QueryServiceImpl QueryService { get; private set; }

        internal ViewServiceImpl ViewService { get; private set; }

        internal TaskServiceImpl TaskService { get; private set; }

        internal CatalogServiceImpl CatalogService { get; private set; }

        internal DatastoreServiceImpl DatastoreService { get; private set; }

        internal ExtensionServiceImpl ExtensionService { get; private set; }

        internal ExternalNetworkServiceImpl ExternalNetworkService { get; private set; }

        internal MediaServiceImpl MediaService { get; private set; }

        internal NetworkAdapterServiceImpl NetworkAdapterService { get; private set; }

        internal NetworkPoolServiceImpl NetworkPoolService { get; private set; }

        internal OrganizationServiceImpl OrganizationService { get; private set; }

        internal OrganizationNetworkServiceImpl OrganizationNetworkService { get; private set; }

        internal OrganizationVdcServiceImpl OrganizationVdcService { get; private set; }

        internal OrgVdcNetworkServiceImpl OrgVdcNetworkService { get; private set; }

        internal ProviderVdcServiceImpl ProviderVdcService { get; private set; }

        internal RoleServiceImpl RoleService { get; private set; }

        internal RuntimeDataServiceImpl RuntimeDataService { get; private set; }

        internal UserServiceImpl UserService { get; private set; }

        internal VAppNetworkServiceImpl VAppNetworkService { get; private set; }

        internal VAppServiceImpl VAppService { get; private set; }

        internal VAppTemplateServiceImpl VAppTemplateService { get; private set; }

        internal VMServiceImpl VMService { get; private set; }

        internal VMTemplateServiceImpl VmTemplateService { get; private set; }

        internal VIObjectInteropServiceImpl VIObjectInteropService { get; private set; }
        #endregion

        #region CIClient
        /// <summary>
        /// Explicit implementations of CIClient return the same instances as the internal
        /// properties, typed as the public service interfaces. QueryService, ViewService,
        /// TaskService, DatastoreService, ExtensionService, NetworkAdapterService,
        /// OrgVdcNetworkService, RuntimeDataService and VIObjectInteropService have no such getter
        /// here. DebuggerStepThrough makes the debugger step over these one-line getters.
        /// </summary>
        ConnectivityService CIClient.ConnectivityService { [DebuggerStepThrough] get { return ConnectivityService; } }
        CatalogService CIClient.CatalogService { [DebuggerStepThrough] get { return CatalogService; } }
        ExternalNetworkService CIClient.ExternalNetworkService { [DebuggerStepThrough] get { return ExternalNetworkService; } }
        MediaService CIClient.MediaService { [DebuggerStepThrough] get { return MediaService; } }
        NetworkPoolService CIClient.NetworkPoolService { [DebuggerStepThrough] get { return NetworkPoolService; } }
        OrganizationService CIClient.OrganizationService { [DebuggerStepThrough] get { return OrganizationService; } }
        OrganizationNetworkService CIClient.OrganizationNetworkService { [DebuggerStepThrough] get { return OrganizationNetworkService; } }
        OrganizationVdcService CIClient.OrganizationVdcService { [DebuggerStepThrough] get { return OrganizationVdcService; } }
        ProviderVdcService CIClient.ProviderVdcService { [DebuggerStepThrough] get { return ProviderVdcService; } }
        RoleService CIClient.RoleService { [DebuggerStepThrough] get { return RoleService; } }
        UserService CIClient.UserService { [DebuggerStepThrough] get { return UserService; } }
        VAppNetworkService CIClient.VAppNetworkService { [DebuggerStepThrough] get { return VAppNetworkService; } }
        VAppService CIClient.VAppService { [DebuggerStepThrough] get { return VAppService; } }
        VAppTemplateService CIClient.VAppTemplateService { [DebuggerStepThrough] get { return VAppTemplateService; } }
        VMService CIClient.VMService { [DebuggerStepThrough] get { return VMService; } }
        VMTemplateService CIClient.VmTemplateService { [DebuggerStepThrough] get { return VmTemplateService; } }
        #endregion

        /// <summary>
        /// Reads the view at href through the REST client of the session.
        /// </summary>
        public TView Get<TView>(string href) where TView : Resource
        {
            // Nothing is cached here: each call goes to the REST client of the session with the
            // href as given, and TView must derive from Resource.
            return ConnectivityService.ViewClient.GetView<TView>(href);
        }
    }
}
