using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.ViCore.Impl.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Task;
using EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking
{
   /// <summary>
   /// A port group of a standard switch, built from the host's port group entry or from a uid
   /// alone; in the second form the details are read from the server the first time one is needed.
   /// The uid is the connection, host, switch key and port group key.
   /// </summary>
   public class VirtualPortGroupImpl : VIObjectImpl, VirtualPortGroupInterop
   {
      private readonly string _uid;
      private VirtualPortGroupImpl _loaded;
      private int _vLanId;
      private string _virtualSwitchId;
      private string _virtualSwitchName;
      private string _networkSystemId;
      private string _hostId;
      private Vim.HostPortGroup _extensionData;

      internal VirtualPortGroupImpl(string key, PortGroupPortInterop[] port, int vLanId, string virtualSwitchName,
         string name, string networkSystemId, string hostId, string virtualSwitchKey, VIAutomation client,
         Vim.HostPortGroup extensionData) : base(key, name, "VirtualPortGroup", client)
      {
         Port = port;
         _vLanId = vLanId;
         _virtualSwitchName = virtualSwitchName;
         _networkSystemId = networkSystemId;
         _hostId = hostId;
         _virtualSwitchId = virtualSwitchKey;
         _extensionData = extensionData;
         if (client != null)
         {
            _connectionId = ParentDn(client.ConnectionId, hostId, virtualSwitchKey);
         }
      }

      /// <summary>
      /// Shortcut constructor: only the uid and the name are known.
      /// </summary>
      internal VirtualPortGroupImpl(string uid, string name) : base(DistinguishedName.GetRdnValue(uid, "VirtualPortGroup"), name,
         "VirtualPortGroup", ViCoreServiceFactory.ViCoreService.ClientManager.GetClientByConnectionId(DistinguishedName.GetConnectionDn(uid)))
      {
         _uid = uid;
         _connectionId = ParentDn(DistinguishedName.GetConnectionDn(uid), DistinguishedName.GetRdnValue(uid, "VMHost"),
            DistinguishedName.GetRdnValue(uid, "VirtualSwitch"));
      }

      internal static string GenerateUid(string connectionId, string hostId, string virtualSwitchKey, string key)
      {
         return DistinguishedName.AppendRdn(ParentDn(connectionId, hostId, virtualSwitchKey), "VirtualPortGroup", key);
      }

      private static string ParentDn(string connectionId, string hostId, string virtualSwitchKey)
      {
         return DistinguishedName.AppendRdn(DistinguishedName.AppendRdn(connectionId, "VMHost", hostId), "VirtualSwitch", virtualSwitchKey);
      }

      /// <summary>
      /// This object, or for the shortcut form the port group read from the server.
      /// </summary>
      private VirtualPortGroupImpl Data
      {
         get
         {
            if (_uid != null && _loaded == null)
            {
               _loaded = (VirtualPortGroupImpl)Service.GetVirtualPortGroup(_uid);
               _name = _loaded._name;
            }
            return _loaded ?? this;
         }
      }

      private VirtualNetworkServiceImpl Service
      {
         get { return (VirtualNetworkServiceImpl)VimClient.VirtualNetworkService; }
      }

      public override string Name
      {
         get { return _name ?? Data._name; }
      }

      public string Key
      {
         get { return Id; }
      }

      /// <summary>
      /// Adapters on a standard network are backed by the port group name.
      /// </summary>
      public string IdLabel
      {
         get { return Name; }
      }

      public int VLanId
      {
         get { return Data._vLanId; }
      }

      public string VirtualSwitchId
      {
         get { return Data._virtualSwitchId; }
      }

      public string VirtualSwitchName
      {
         get { return Data._virtualSwitchName; }
      }

      public string VMHostId
      {
         get { return Data._hostId; }
      }

      /// <summary>
      /// The id of the host network system that owns the port group.
      /// </summary>
      internal string NetworkSystemId
      {
         get { return Data._networkSystemId; }
      }

      /// <summary>
      /// The ports of the port group; null when it has none.
      /// </summary>
      public PortGroupPortInterop[] Port { get; private set; }

      public VirtualSwitchBase VirtualSwitch
      {
         get { return Service.GetVirtualSwitch(VirtualSwitchId, VMHostId, NetworkSystemId); }
      }

      public IList<string> VirtualMachineIdList
      {
         get { return Service.GetVirtualMachineByStandardPortgroup(this).Select(vm => vm.Id).ToList(); }
      }

      public override object ExtensionData
      {
         get { return Data._extensionData; }
      }

      void Types.V1.ExtensionData.LockUpdates() { }

      void Types.V1.ExtensionData.UnlockUpdates() { }

      TaskInterop VirtualPortGroupBaseInterop.AttachNetworkAdapter(NetworkAdapterInterop adapter)
      {
         return VimClient.VirtualDeviceService.AttachNetworkAdapter(this, adapter);
      }
   }
}
