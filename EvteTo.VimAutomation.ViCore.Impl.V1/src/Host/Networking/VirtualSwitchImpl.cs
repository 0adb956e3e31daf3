using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking
{
   /// <summary>
   /// A standard switch of a host as its network configuration reported it. The uid sits under the
   /// host's, and the switch keeps the network system through which it is changed.
   /// </summary>
   public class VirtualSwitchImpl : VIObjectImpl, VirtualSwitchInterop
   {
      private readonly Vim.HostVirtualSwitch _extensionData;

      internal VirtualSwitchImpl(VIAutomation client, string key, string name, int numPorts, int numPortsAvailable,
         string[] nic, string networkSystemId, int? mtu, string hostId, Vim.HostVirtualSwitch extensionData)
         : base(key, name, "VirtualSwitch", client)
      {
         NumPorts = numPorts;
         Nic = nic;
         NetworkSystemId = networkSystemId;
         Mtu = mtu;
         VMHostId = hostId;
         _extensionData = extensionData;
         if (client != null)
         {
            _connectionId = DistinguishedName.AppendRdn(_connectionId, "VMHost", hostId);
         }
      }

      /// <summary>
      /// A switch known only from the host's switch entry, with no connection, host or network
      /// system.
      /// </summary>
      internal VirtualSwitchImpl(Vim.HostVirtualSwitch vswitch)
         : this(null, vswitch.Key, vswitch.Name, vswitch.NumPorts, vswitch.NumPortsAvailable, null, null, vswitch.Mtu, null, vswitch)
      {
      }

      public string Key
      {
         get { return Id; }
      }

      public int NumPorts { get; private set; }

      public int? Mtu { get; private set; }

      public string[] Nic { get; private set; }

      public string VMHostId { get; private set; }

      /// <summary>
      /// The id of the host network system that owns the switch.
      /// </summary>
      internal string NetworkSystemId { get; private set; }

      public VMHostInterop VMHost
      {
         get { return VimClient.MoService.GetMoById<VMHostInterop>(VMHostId); }
      }

      Types.V1.Inventory.VMHost Types.V1.Host.Networking.VirtualSwitch.VMHost
      {
         get { return VMHost; }
      }

      public override object ExtensionData
      {
         get { return _extensionData; }
      }

      void Types.V1.ExtensionData.LockUpdates() { }

      void Types.V1.ExtensionData.UnlockUpdates() { }

      /// <summary>
      /// Two switch objects are the same switch when their uids are equal.
      /// </summary>
      public override bool Equals(object obj)
      {
         var other = obj as VirtualSwitchImpl;
         return other != null && other._connectionId == _connectionId && other.Id == Id;
      }

      public override int GetHashCode()
      {
         return (Id ?? string.Empty).GetHashCode();
      }
   }
}
