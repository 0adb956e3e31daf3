using System;
using EvteTo.VimAutomation.ViCore.Impl.V1.Service;
using EvteTo.VimAutomation.ViCore.Impl.V1.Srm;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1.Srm;

namespace EvteTo.VimAutomation.ViCore.Impl.V1
{
   /// <summary>
   /// The client of one connection to a VI server: it owns the services that work on the
   /// connection. ClientManagerImpl registers this type and ServerLoginHelper creates it through
   /// the parameterless constructor; the connectivity service then logs it in and sets its
   /// configuration.
   /// </summary>
   public class VimClient : VIAutomation
   {
      private VimClientConfig _config;

      public VimClient()
      {
         ErrorService = new ErrorServiceImpl(this);
         DatastoreService = new DatastoreServiceImpl(this);
         ConnectivityService = new ConnectivityServiceImpl(this);
         MoCacheService = new MoCacheServiceImpl(this);
         StaticDataService = new StaticDataServiceImpl(this);
         TaskService = new TaskServiceImpl(this);
         InventoryService = new InventoryServiceImpl(this);
         StorageService = new StorageServiceImpl(this);
         VirtualNetworkService = new VirtualNetworkServiceImpl(this);
         ComputeResourceService = new ComputeResourceServiceImpl(this);
         VirtualDeviceService = new VirtualDeviceServiceImpl(this);
         VmService = new VmServiceImpl(this);
         VmGuestService = new VmGuestServiceImpl(this);
         SystemManagementService = new SystemManagementServiceImpl(this);
         RelatedSrmService = new RelatedSrmServiceImpl(this);
         MoService = new MoServiceImpl(this);
         QueryService = new QueryServiceImpl(this);
         ViCoreServiceFactory.ViCoreService.RegisterClientService(this, typeof(DynamicTypeManagerService), new Host.DynamicTypeManagerServiceImpl(this));
      }

      /// <summary>
      /// The connection id: the distinguished name "VIServer=user@server:port" under the root; null
      /// before the client has a configuration.
      /// </summary>
      public string ConnectionId
      {
         get
         {
            VimClientConfig config = _config;
            if (config == null || config.Username == null)
            {
               return null;
            }
            return ViCoreServiceFactory.ViCoreService.ClientManager.GetClientConnectionId(config.Server, config.Port, config.Username);
         }
      }

      public int RefCount { get; set; }

      /// <summary>
      /// The configuration of the connection (server, port, user, how the session was made).
      /// </summary>
      public VimClientConfig Config
      {
         get { return _config; }
      }

      public void SetConfig(VimClientConfig config)
      {
         _config = config;
      }

      /// <summary>
      /// The service URL of the connection, null before the client has a configuration.
      /// </summary>
      public Uri ServerUri
      {
         get { return _config != null && _config.ServiceUrl != null ? new Uri(_config.ServiceUrl) : null; }
      }

      public ErrorService ErrorService { get; internal set; }

      public ConnectivityService ConnectivityService { get; private set; }

      public InventoryService InventoryService { get; private set; }

      public StorageService StorageService { get; private set; }

      public VirtualNetworkService VirtualNetworkService { get; private set; }

      public VmGuestService VmGuestService { get; private set; }

      public MoService MoService { get; internal set; }

      public QueryServiceImpl QueryService { get; internal set; }

      public TaskService TaskService { get; private set; }

      public ComputeResourceService ComputeResourceService { get; private set; }

      public VirtualDeviceService VirtualDeviceService { get; private set; }

      public VmService VmService { get; private set; }

      public DatastoreService DatastoreService { get; internal set; }

      public MoCacheService MoCacheService { get; private set; }

      public VappService VappService { get; internal set; }

      public SearchService SearchService { get; internal set; }

      public SystemManagementService SystemManagementService { get; private set; }

      public StaticDataService StaticDataService { get; private set; }

      public RelatedSrmService RelatedSrmService { get; private set; }

      /// <summary>
      /// The view of the given type for a property collector result, filled with the properties
      /// of the result.
      /// </summary>
      public EvteTo.Vim.ViewBase ExtractObjectFromContent(Type viewType, EvteTo.Vim.ObjectContent content)
      {
         if (content == null || content.Obj == null)
         {
            return null;
         }
         EvteTo.Vim.VimClient vimClient = ((ConnectivityServiceImpl)ConnectivityService).ViNetClient;
         var view = (EvteTo.Vim.ViewBase)Activator.CreateInstance(viewType, vimClient, content.Obj);
         view.SetViewData(content, null);
         return view;
      }
   }
}
