/*
 * Wraps a storage pod from the server as a datastore cluster and supports two kinds of instance.
 * Create builds a complete instance from a property dictionary, with capacity, free space and
 * Storage DRS settings. The uid constructor builds a lazy instance that holds only an id and a
 * client. On the first read of a public property, Initialize fetches the full object through
 * MoService and copies its fields in. ExtensionData is loaded separately from the server on first
 * read, unless LockUpdates has been called.
 */
namespace EvteTo.VimAutomation.ViCore.Impl.V1.DatastoreManagement
{
   using Interop = EvteTo.VimAutomation.ViCore.Interop.V1;
   using Types = EvteTo.VimAutomation.ViCore.Types.V1;

   /// <summary>
   /// Represents a Datastore cluster.
   /// </summary>   
   internal class DatastoreClusterImpl :
      StorageResourceImpl,
      Interop.DatastoreManagement.DatastoreClusterInterop      
   {
      #region Constants

      /// <summary>
      /// 1024 × 1024 × 1024 = 1,073,741,824 bytes in one binary gigabyte.
      /// </summary>
      private const double BYTES_IN_GIGABYTE = 1024.0 * 1024 * 1024;
      #endregion

      #region Static data members

      /// <summary>
      /// Links the server type "StoragePod" to this class under the name "DatastoreCluster", and
      /// lists the server properties it needs along with the API version each requires.
      /// </summary>
      static readonly ManagedClassInfo s_classInfo
         = new ManagedClassInfo("StoragePod",
            typeof(DatastoreClusterImpl),
            "DatastoreCluster",
            new System.Collections.Generic.Dictionary<string, Interop.ApiVersion>());

      /// <summary>
      /// Create reads two of these four properties, "summary" and "podStorageDrsEntry". Each of the
      /// four requires Vim50.
      /// </summary>
      static DatastoreClusterImpl()
      {
         s_classInfo.Properties.Add("name", Interop.ApiVersion.Vim50);
         s_classInfo.Properties.Add("parent", Interop.ApiVersion.Vim50);
         s_classInfo.Properties.Add("podStorageDrsEntry", Interop.ApiVersion.Vim50);
         s_classInfo.Properties.Add("summary", Interop.ApiVersion.Vim50);
      }

      #endregion

      #region Private members

      /// <summary>
      /// False only for instances made by the uid constructor. Initialize sets it to true after
      /// copying in the fetched values.
      /// </summary>
      private bool _isInitialized;
      private Types.Cluster.DrsAutomationLevel _sdrsAutomationLevel;
      private bool _ioLoadBalanceEnabled;
      private int? _ioLatencyThresholdMillisecond;
      private int? _spaceUtilizationThresholdPercent;
      private Vim.StoragePod _extensionData;

      #endregion

      #region ExtensionData Members
 
      private bool _extensionDataUpdated;
      /// <summary>
      /// While true, ExtensionData returns the stored object without fetching it again. LockUpdates
      /// and UnlockUpdates toggle it under lock(this).
      /// </summary>
      private bool _lock;

      #endregion

      #region Constructors

     
      internal DatastoreClusterImpl(
         string id, 
         string name,
         string distinguishedNameKey, 
         Interop.VIAutomation client, 
         long capacityBytes, 
         long freeSpaceBytes,
         Types.Cluster.DrsAutomationLevel automationLevel,
         bool ioLoadBalanceEnabled,
         int? ioLatencyThresholdMillisecond,
         int? spaceUtilizationThresholdPercent,
         Vim.StoragePod extensionData)
         : 
         base(id, name, 
         Util10.Common.UnitConverter.ConvertByteToGB(capacityBytes), 
         Util10.Common.UnitConverter.ConvertByteToGB(freeSpaceBytes), 
         distinguishedNameKey, 
         client)
      {
         _sdrsAutomationLevel = automationLevel;
         _ioLoadBalanceEnabled = ioLoadBalanceEnabled;
         _ioLatencyThresholdMillisecond = ioLatencyThresholdMillisecond;
         _spaceUtilizationThresholdPercent = spaceUtilizationThresholdPercent;
         _extensionData = extensionData;
         _isInitialized = true;
      }

      /// <summary>
      /// Takes the id from the uid's "DatastoreCluster" component and the client from its
      /// connection part. The name starts as null and both sizes as -1, and Initialize replaces
      /// them on first access.
      /// </summary>
      internal DatastoreClusterImpl(string uid)
         : 
         base(Sdk.Types.V1.DistinguishedName.GetRdnValue(uid, "DatastoreCluster"), 
         null, -1, -1, "DatastoreCluster", Interop.ViCoreServiceFactory.ViCoreService.ClientManager.GetClientByConnectionId(Sdk.Types.V1.DistinguishedName.GetConnectionDn(uid)))
      {
         _isInitialized = false;
      }
      
      internal DatastoreClusterImpl(string uid, string name)
         : this(uid)
      {
         // Sets the flag that StorageResourceImpl.Name checks before calling Initialize.
         _name = name;
         _isNameInitialized = true;
      }
    #endregion

      #region Public members

      /// <summary>
      /// This getter and the three below it call Initialize first, so a lazy instance loads itself
      /// on the first read of any of them.
      /// </summary>
      public int? SpaceUtilizationThresholdPercent
      {
         get
         {
            Initialize();
            return _spaceUtilizationThresholdPercent;
         }
      }

      public int? IOLatencyThresholdMillisecond
      {
         get
         {
            Initialize();
            return _ioLatencyThresholdMillisecond;
         }
      }

      public bool IOLoadBalanceEnabled
      {
         get
         {
            Initialize();
            return _ioLoadBalanceEnabled;
         }
      }

      public Types.Cluster.DrsAutomationLevel SdrsAutomationLevel
      {
         get
         {
            Initialize();
            return _sdrsAutomationLevel;
         }
      }
      #endregion

      #region Internal members

      /// <summary>
      /// Starts from defaults of Manual, false, null and null, then overwrites them from the
      /// entries present. If "summary" is missing, the name stays null and both byte counts stay -1
      /// before conversion to GB. Keys are matched by exact, case-sensitive comparison, and entries
      /// other than the two handled are ignored.
      /// </summary>
      internal static DatastoreClusterImpl Create(Vim.ManagedObjectReference moRef, VimClient client, System.Collections.Generic.Dictionary<string, object> props, object extensionData)
      {
         string name = null;
         long capacityBytes = -1;
         long freeSpaceBytes = -1;
         var automationLevel = Types.Cluster.DrsAutomationLevel.Manual;
         var ioLoadBalanceEnabled = false;
         int? spaceUtilizationThresholdPercent = null;
         int? ioLatencyThresholdMillisecond = null;
         string key;
         object val;

         foreach (var p in props)
         {
            key = p.Key;
            val = p.Value;

            if (key.Equals("summary"))
            {
               var summary = (Vim.StoragePodSummary)val;
               name = summary.Name;
               capacityBytes = summary.Capacity;
               freeSpaceBytes = summary.FreeSpace;
            }
            else if (key.Equals("podStorageDrsEntry") && val != null)
            {
               var podStorageDrsEntry = (Vim.PodStorageDrsEntry)val;
               // If the entry, its Storage DRS config or its pod config is missing, the automation
               // and load-balance defaults are kept. Either threshold stays null when its own
               // balance config is absent.
               if (podStorageDrsEntry.StorageDrsConfig != null  && podStorageDrsEntry.StorageDrsConfig.PodConfig != null)
               {
                  var storageDrsPodConfig = podStorageDrsEntry.StorageDrsConfig.PodConfig;
                  automationLevel = EvteTo.VimAutomation.ViCore.Impl.V1.Service.StorageServiceImpl.GetSdrsAutomationLevel(storageDrsPodConfig);
                  ioLoadBalanceEnabled = storageDrsPodConfig.IoLoadBalanceEnabled;
                  ioLatencyThresholdMillisecond = storageDrsPodConfig.IoLoadBalanceConfig == null ? null : storageDrsPodConfig.IoLoadBalanceConfig.IoLatencyThreshold;
                  spaceUtilizationThresholdPercent = storageDrsPodConfig.SpaceLoadBalanceConfig == null ? null : storageDrsPodConfig.SpaceLoadBalanceConfig.SpaceUtilizationThreshold;
               }
            }
         }

         return new DatastoreClusterImpl(
            InteropHelper.ConvertToStringId(moRef), 
            name, 
            "DatastoreCluster",
            (Interop.VIAutomation)client,
            capacityBytes,
            freeSpaceBytes,
            automationLevel,
            ioLoadBalanceEnabled,
            ioLatencyThresholdMillisecond,
            spaceUtilizationThresholdPercent,
            (Vim.StoragePod)extensionData);
      }

      internal static ManagedClassInfo ClassInfo
      {
         [System.Diagnostics.DebuggerStepThrough]
         get { return s_classInfo; }
      }

      #endregion

      #region ExtensionData Implementation

      /// <summary>
      /// Fetches once per instance under lock(this), then keeps returning the same object. While
      /// updates are locked, it returns whatever Create or Initialize stored, which may be null.
      /// </summary>
      public object ExtensionData
      {
         get
         {
            lock (this)
            {
               if (!_extensionDataUpdated && !_lock)
               {
                  _extensionData = UpdateExtensionData();
                  _extensionDataUpdated = true;
               }
               return _extensionData;
            }
         }
      }

      void Types.ExtensionData.LockUpdates()
      {
         lock (this)
         {
            _lock = true;
         }
      }

      void Types.ExtensionData.UnlockUpdates()
      {
         lock (this)
         {
            _lock = false;
         }
      }

      #endregion

      #region VIObjectImpl Overrides

      public override string Name
      {
         get
         {
            Initialize();
            return base.Name;
         }
      }
      #endregion
      #region Private methods

      /// <summary>
      /// Builds a new StoragePod view from this object's MoRef and fills it from the server. Any
      /// failure is rethrown as a converted client error.
      /// </summary>
      private Vim.StoragePod UpdateExtensionData()
      {
         Vim.VimClient vimClient = VimClient.ConnectivityService.ViNetClient;
         Vim.ManagedObjectReference mor = this.MoRef;

         // Overwrite the existing extension data.
         Vim.StoragePod extensionData = new Vim.StoragePod(vimClient, mor);
         try
         {
            extensionData.UpdateViewData();
         }
         catch (System.Exception e)
         {
            throw VimClient.ErrorService.ConvertRawServerException("Client20_DatastoreClusterImpl_UpdateExtensionData_ViError", e);
         }
         return extensionData;
      }

      /// <summary>
      /// The fetched object must be a DatastoreClusterImpl, or the cast throws. The flag is set
      /// only after every field is copied, so if the fetch throws, the next property read tries
      /// again.
      /// </summary>
      protected override void Initialize()
      {
         if (!_isInitialized)
         {
            var datastoreCluster = (DatastoreClusterImpl)VimClient.MoService.GetMoById(Id);
            _extensionData = datastoreCluster._extensionData;
            _name = datastoreCluster._name;
            _capacityGb = datastoreCluster._capacityGb;
            _freeSpaceGb = datastoreCluster._freeSpaceGb;
            _sdrsAutomationLevel = datastoreCluster._sdrsAutomationLevel;
            _ioLoadBalanceEnabled = datastoreCluster._ioLoadBalanceEnabled;
            _ioLatencyThresholdMillisecond = datastoreCluster._ioLatencyThresholdMillisecond;
            _spaceUtilizationThresholdPercent = datastoreCluster._spaceUtilizationThresholdPercent;
            _isInitialized = true;
         }
      }
      #endregion
   }
}
