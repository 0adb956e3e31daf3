/*
 * Represents a distributed port group in one of two forms: fully populated from a server property
 * list, or a lightweight shell that holds only its id and name. Create builds the populated form.
 * The shortcut constructor leaves _isInitialized false, so the first read of Key, Notes, NumPorts,
 * PortBinding, VirtualSwitch or Datacenter calls Initialize, which fetches a complete instance
 * through the virtual network service and copies its fields across. Datacenter and VirtualSwitch
 * are each built once from stored ids as lazy managed-object references under the same connection.
 * ExtensionData is fetched from the server on the first unlocked read and then cached, and
 * LockUpdates and UnlockUpdates gate that refresh.
 */
using System.Collections.Generic;
using System.Diagnostics;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.RelatedObject;
using EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1.RelatedObject;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.ViCore.Interop.V1.Task;
using EvteTo.VimAutomation.ViCore.Impl.V1.Service;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking
{
   public class DistributedPortGroupImpl : VIObjectImpl
      , DistributedPortGroupInterop, VmRelatedObject, NetworkAdapterRelatedObject
   {
      private string _key;
      private string _virtualSwitchId;
      private int _numPorts;
      private string _notes;
      private Datacenter _datacenter;
      private string _datacenterId;
      private VirtualSwitchBase _virtualSwitch;
      private DistributedPortGroupPortBinding _portBinding;
      /// <summary>
      /// Names the server type this class maps to and the property paths registered in the static
      /// constructor, each with its minimum API version; Create reads the same keys from its
      /// property list.
      /// </summary>
      private static readonly ManagedClassInfo s_classInfo;
      /// <summary>
      /// False only for shells from the shortcut constructor, until Initialize copies the fetched
      /// fields in.
      /// </summary>
      private bool _isInitialized;
      private bool _isNameInitialized;
      private Vim.DistributedVirtualPortgroup _extensionData;
      /// <summary>
      /// Set after the first server refresh so that later reads of ExtensionData return the cached
      /// view; while _lock is set, that refresh is skipped.
      /// </summary>
      private bool _extensionDataUpdated;
      private bool _lock;

      static DistributedPortGroupImpl()
      {
         s_classInfo = new ManagedClassInfo("DistributedVirtualPortgroup", typeof(DistributedPortGroupImpl), "DistributedPortgroup", new Dictionary<string, ApiVersion>());
         s_classInfo.Properties.Add("key", ApiVersion.Vim40);
         s_classInfo.Properties.Add("name", ApiVersion.Vim40);
         s_classInfo.Properties.Add("config.type", ApiVersion.Vim40);
         s_classInfo.Properties.Add("config.numPorts", ApiVersion.Vim40);
         s_classInfo.Properties.Add("config.description", ApiVersion.Vim40);
         s_classInfo.Properties.Add("config.distributedVirtualSwitch", ApiVersion.Vim40);
      }

      /// <summary>
      /// Builds a fully initialized instance from a server property list. The keys key, name,
      /// config.type, config.numPorts and config.distributedVirtualSwitch must be present or the
      /// dictionary indexer throws. config.description is optional, so a list without it yields
      /// null Notes. The port group type is converted by enum name and then mapped to a port
      /// binding by the virtual network service, and the datacenter id is looked up from the
      /// managed object reference.
      /// </summary>
      internal static DistributedPortGroupImpl Create(Vim.ManagedObjectReference moRef, VimClient client,
         Dictionary<string, object> propertyList, object extensionData)
      {
         var datacenterId = client.VirtualNetworkService.GetDatacenterIdByDistributedNetworkId(moRef);
         var type = Sdk.Util10.CommonUtil.ConvertEnumNameBased<Vim.DistributedVirtualPortgroupPortgroupType>(propertyList["config.type"]);
         var description = propertyList.ContainsKey("config.description") ? (string)propertyList["config.description"] : null;
         return new DistributedPortGroupImpl(moRef.ToString(),
            (string)propertyList["key"], (string)propertyList["name"],
            (int)propertyList["config.numPorts"],
            propertyList["config.distributedVirtualSwitch"].ToString(),
            datacenterId, description,
            client.VirtualNetworkService.GetPortBindingFromDistributedPortGroupType(type), client, (Vim.DistributedVirtualPortgroup) extensionData);
      }

      internal static ManagedClassInfo ClassInfo { [DebuggerStepThrough] get { return s_classInfo; } }

      public VirtualSwitchBase VirtualSwitch {
         get {
            // Built on the first read only; every later read returns the same reference.
            if (_virtualSwitch == null) {
               InitializeVirtualSwitch();
            }
            return _virtualSwitch;
         }
      }

      /// <summary>
      /// Delegates to the virtual device service, which attaches the given adapter to this port
      /// group and returns the task handle it produces.
      /// </summary>
      TaskInterop VirtualPortGroupBaseInterop.AttachNetworkAdapter(NetworkAdapterInterop adapter)
      {
         return VimClient.VirtualDeviceService.AttachNetworkAdapter(this, adapter);
      }

      #region Properties

      public override string Name {
         get {
            // Both constructors set the name, so this fetch runs only if _isNameInitialized was
            // never set.
            if (!_isNameInitialized) {
               Initialize();
            }
            return base.Name;
         }
      }

      public string Key {
         [DebuggerStepThrough]
         get {
            // Initialize returns at once when the fields are already populated, so calling it on
            // every read costs only a flag check.
            Initialize();
            return _key;
         }
      }

      /// <summary>
      /// An adapter on a distributed port group is backed by the port group key, so the key is the
      /// label adapters are matched against.
      /// </summary>
      public string IdLabel {
         [DebuggerStepThrough]
         get {
            return Key;
         }
      }

      public string Notes {
         [DebuggerStepThrough]
         get {
            Initialize();
            return _notes;
         }
      }

      public int NumPorts {
         [DebuggerStepThrough]
         get {
            Initialize();
            return _numPorts;
         }
      }

      public Datacenter Datacenter {
         get {
            if (_datacenter == null) {
               InitializeDatacenter();
            }
            return _datacenter;
         }
      }

      public DistributedPortGroupPortBinding PortBinding {
         [DebuggerStepThrough]
         get {
            Initialize();
            return _portBinding;
         }
      }

      #endregion

      #region Constructors

      /// <summary>
      /// Initializing constructor.
      /// </summary>
      internal DistributedPortGroupImpl(string id, string key, string name,
         int numPorts, string virtualSwitchId, string datacenterId, string notes,
         DistributedPortGroupPortBinding portBinding, Interop.V1.VIAutomation client, Vim.DistributedVirtualPortgroup extensionData) : base(id, name, "DistributedPortgroup", client)
      {
         _key = key;
         _virtualSwitchId = virtualSwitchId;
         _datacenterId = datacenterId;
         _notes = notes;
         _numPorts = numPorts;
         _portBinding = portBinding;
         _extensionData = extensionData;
         _isInitialized = true;
         _isNameInitialized = true;
      }

      /// <summary>
      /// Shortcut constructor.
      /// </summary>
      internal DistributedPortGroupImpl(string uid, string name) : base(DistinguishedName.GetRdnValue(uid), name, "DistributedPortgroup", ViCoreServiceFactory.ViCoreService.ClientManager.GetClientByConnectionId(DistinguishedName.GetConnectionDn(uid)))
      {
         // The id comes from the value of uid's last RDN and the client from uid's connection
         // part. Only the name is known here, so every other field waits for Initialize.
         _name = name;
         _isNameInitialized = true;
         _isInitialized = false;
      }

      private void InitializeDatacenter()
      {
         Initialize();
         // Initialize must run first so that _datacenterId is filled in for shells. The datacenter
         // uid is this object's connection id with a Datacenter RDN appended.
         string datacenterUid = DistinguishedName.AppendRdn(_connectionId, "Datacenter", _datacenterId);
         _datacenter = MoServiceImpl.CreateSmartLazyMo<DatacenterInterop>(
            datacenterUid);
      }

      private void InitializeVirtualSwitch()
      {
         Initialize();
         // Follows the datacenter pattern: the stored switch id becomes a DistributedSwitch RDN
         // under this connection and is wrapped as a lazy reference.
         string virtualSwitchUid = DistinguishedName.AppendRdn(_connectionId, "DistributedSwitch", _virtualSwitchId);
         _virtualSwitch = MoServiceImpl.CreateSmartLazyMo<DistributedSwitchInterop>(
            virtualSwitchUid);
      } 
      #endregion Constructors

      public object ExtensionData
      {
         get
         {
            lock (this)
            {
               // The first unlocked read replaces any view passed to the constructor with a
               // freshly fetched one. While locked, the view currently held is returned unchanged,
               // and the first read after unlocking still refreshes if no refresh has happened
               // yet.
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
         lock (this)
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

      /// <summary>
      /// Creates a new view bound to this connection's client and managed object reference, then
      /// fills it from the server; any failure is rethrown as the client error built for the given
      /// message key.
      /// </summary>
      protected Vim.DistributedVirtualPortgroup UpdateExtensionData()
      {
         var clientList = this.VimClient.ConnectivityService.ViNetClient;
         var extensionData = new Vim.DistributedVirtualPortgroup(clientList, this.MoRef);
         try
         {
            extensionData.UpdateViewData();
         }
         catch (System.Exception e)
         {
            throw this.VimClient.ErrorService.ConvertRawServerException("Client20_DistributedPortGroupImpl_UpdateExtensionData_ViError", e);
         }
         return extensionData;
      }

      IEnumerable<NetworkAdapterInterop> NetworkAdapterRelatedObject.ToNetworkAdapter()
      {
         return this.VimClient.VirtualNetworkService.GetNetworkAdapterByDistributedPortgroup(this);
      }

      /// <summary>
      /// The service returns interop objects; UpcastStream exposes them as the public
      /// VirtualMachine type.
      /// </summary>
      IEnumerable<VirtualMachine> VmRelatedObject.ToVirtualMachine() {
         return Sdk.Util10.CommonUtil.UpcastStream<VirtualMachineInterop, VirtualMachine>(
            VimClient.VirtualNetworkService
               .GetVirtualMachineByDistributedPortgroup(this));
      }

      private void Initialize()
      {
         if (!_isInitialized) {
            // Fetches a complete instance by id and copies its fields, including the name, then
            // sets both flags so that neither this method nor the Name getter fetches again.
            var dpg =
               (DistributedPortGroupImpl)
               VimClient.VirtualNetworkService.GetDistributedPortgroupById(Id);
            _key = dpg._key; 
            _virtualSwitchId = dpg._virtualSwitchId;
            _numPorts = dpg._numPorts;
            _notes = dpg._notes;
            _datacenterId = dpg._datacenterId;
            _portBinding = dpg._portBinding;
            _name = dpg._name;
            _isInitialized = true;
            _isNameInitialized = true;
         }
      }
   }
}
