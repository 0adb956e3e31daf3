/*
 * Represents a distributed switch in one of two forms: fully populated from a server property
 * list, or a shell holding its id and possibly its name. Create reads the whole config object from
 * the property list. The shortcut constructors leave _isInitialized false, so the first read of
 * Key, NumPorts, Mtu, Notes, Datacenter or ExtensionData calls Initialize, which fetches a
 * complete instance through the managed-object service and copies its fields, extension data
 * included. Datacenter is created once as a lazy reference from the stored id, and ExtensionData
 * is refreshed from the server on the first unlocked read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using EvteTo.VimAutomation.ViCore.Impl.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking
{
   public class DistributedSwitchImpl : VIObjectImpl, DistributedSwitchInterop
   {
      private bool _isInitialized;
      private bool _isNameInitialized;
      private string _key;

      internal static ManagedClassInfo ClassInfo { [DebuggerStepThrough] get { return s_classInfo; } }

      private int _numPorts;
      /// <summary>
      /// Null unless the switch config is the Vim.EvteToDVSConfigInfo subtype, because only that
      /// subtype supplies MaxMtu.
      /// </summary>
      private int? _mtu;
      private string _notes;
      private Datacenter _datacenter;
      private string _datacenterId;
      private static readonly ManagedClassInfo s_classInfo;
      private Vim.DistributedVirtualSwitch _extensionData;
      private bool _extensionDataUpdated;
      private bool _lock;

      static DistributedSwitchImpl()
      {
         s_classInfo = new ManagedClassInfo("DistributedVirtualSwitch", typeof(DistributedSwitchImpl), "DistributedSwitch", new Dictionary<string, ApiVersion>());
         // Only the whole config is requested; Create pulls the uuid, name, description, port
         // count and MTU out of it.
         s_classInfo.Properties.Add("config", ApiVersion.Vim40);
      }

      /// <summary>
      /// The key becomes config.Uuid, the notes become config.Description, and the name passes
      /// through MoServiceImpl.DecodeViName before it is stored. A list without a config entry
      /// throws from the dictionary indexer.
      /// </summary>
      internal static DistributedSwitchImpl Create(Vim.ManagedObjectReference moRef, VimClient client,
         Dictionary<string, object> propertyList, object extensionData)
      {
         var datacenterId = client.VirtualNetworkService.GetDatacenterIdByDistributedNetworkId(moRef);
         var config = (Vim.DVSConfigInfo) propertyList["config"];
         int? mtu = null;
         if (config is Vim.EvteToDVSConfigInfo) {
            mtu = ((Vim.EvteToDVSConfigInfo) config).MaxMtu;
         }

         return new DistributedSwitchImpl(client, moRef.ToString(), config.Uuid, MoServiceImpl.DecodeViName(config.Name),
            config.Description, mtu,
            config.NumPorts, datacenterId, (Vim.DistributedVirtualSwitch) extensionData);
      }

      public virtual string Key
      {
         get {
            Initialize();
            return _key;
         }
      }

      public virtual int NumPorts
      {
         get {
            Initialize();
            return _numPorts;
         }
      }

      public virtual int? Mtu
      {
         get {
            Initialize();
            return _mtu;
         }
      }

      public virtual string Notes
      {
         get {
            Initialize();
            return _notes;
         }
      }

      public virtual Datacenter Datacenter
      {
         get {
            // Initialize runs before the null check so that a shell has _datacenterId filled in
            // before the uid is built from it.
            Initialize();
            if (_datacenter == null) {
               _datacenter = InitializeDatacenter();
            }
            return _datacenter;
         }
      }

      public override string Name
      {
         get {
            if (!_isNameInitialized) {
               Initialize();
            }
            return base.Name;
         }
      }

      #region Constructors
      /// <summary>
      /// Shortcut constructor.
      /// </summary>
      internal DistributedSwitchImpl(string uid) : base(
         DistinguishedName.GetRdnValue(uid, "DistributedSwitch"), null, "DistributedSwitch", ViCoreServiceFactory.ViCoreService.ClientManager.GetClientByConnectionId(DistinguishedName.GetConnectionDn(uid)))
      {
         // The id is uid's DistributedSwitch RDN value and the client is found from uid's
         // connection part. The name is left null and _isNameInitialized false, so reading Name
         // triggers a fetch.
         _isInitialized = false;
      }

      /// <summary>
      /// Shortcut constructor.
      /// </summary>
      internal DistributedSwitchImpl(string uid, string name) : this(uid)
      {
         // Unlike the one-argument form, this one knows the name, so Name can be read without a
         // fetch.
         _name = name;
         _isNameInitialized = true;
         _isInitialized = false;
      }

      /// <summary>
      /// Initializing constructor.
      /// </summary>
      internal DistributedSwitchImpl(VIAutomation client, string id, string key, string name, string notes, int? mtu, int numPorts,
         string datacenterId, Vim.DistributedVirtualSwitch extensionData) : base(id, name, "DistributedSwitch", client)
      {
         _key = key;
         _mtu = mtu;
         _notes = notes;
         _numPorts = numPorts;
         _datacenterId = datacenterId;
         _extensionData = extensionData;
         _isInitialized = true;
      }

      private Datacenter InitializeDatacenter()
      {
         string datacenterUid = DistinguishedName.AppendRdn(_connectionId, "Datacenter", _datacenterId);
         return MoServiceImpl.CreateSmartLazyMo<DatacenterInterop>(
            datacenterUid);
      } 
      #endregion

      public virtual object ExtensionData
      {
         get
         {
            // Initialize copies the fetched instance's extension data into _extensionData, so a
            // shell holds a view before the refresh below; the first unlocked read still replaces
            // it with a freshly fetched one.
            Initialize();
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

      void Types.V1.ExtensionData.LockUpdates()
      {
         lock(this)
         {
            _lock = true;
         }
      }

      void Types.V1.ExtensionData.UnlockUpdates()
      {
         lock (this)
         {
            _lock = false;
         }
      }

      protected Vim.DistributedVirtualSwitch UpdateExtensionData()
      {
         var clientList = this.VimClient.ConnectivityService.ViNetClient;
         var extensionData = new Vim.DistributedVirtualSwitch(clientList, this.MoRef);
         try
         {
            extensionData.UpdateViewData();
         }
         catch (System.Exception e)
         {
            throw this.VimClient.ErrorService.ConvertRawServerException("Client20_DistributedSwitchImpl_UpdateExtensionData_ViError", e);
         }
         return extensionData;
      }

      private void Initialize()
      {
         if (!_isInitialized)
         {
            // The managed-object service resolves the id to a full instance; the cast throws if it
            // returns any other type.
            var sw = (DistributedSwitchImpl) VimClient.MoService.GetMoById(Id);

            _key = sw._key;
            _mtu = sw._mtu;
            _notes = sw._notes;
            _numPorts = sw._numPorts;
            _datacenterId = sw._datacenterId;
            _extensionData = sw._extensionData;
            _name = sw._name;
            _isInitialized = true;
         }
      }
   }
}
