using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking.Nic;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking
{
   /// <summary>
   /// A network adapter of a host as the host's network information reported it: the id is the
   /// adapter key, the name its device name, and the uid sits under the host's. It keeps the
   /// network system through which it is changed.
   /// </summary>
   public abstract class HostNicImpl : VIObjectImpl, HostNicInterop
   {
      private readonly object _extensionData;

      protected HostNicImpl(string key, string deviceName, string distinguishedNameKey, string hostId, string networkSystemId,
         VIAutomation client, object extensionData) : base(key, deviceName, distinguishedNameKey, client)
      {
         VMHostId = hostId;
         HostNetworkSystemId = networkSystemId;
         _extensionData = extensionData;
         if (client != null)
         {
            _connectionId = DistinguishedName.AppendRdn(_connectionId, "VMHost", hostId);
         }
      }

      public string DeviceName
      {
         get { return Name; }
      }

      public string VMHostId { get; private set; }

      /// <summary>
      /// The id of the host network system that owns the adapter.
      /// </summary>
      internal string HostNetworkSystemId { get; private set; }

      internal Vim.ManagedObjectReference HostNetworkSystemMoRef
      {
         get { return InteropHelper.ConvertToMoRef(HostNetworkSystemId); }
      }

      public VMHostInterop VMHost
      {
         get { return VimClient.MoService.GetMoById<VMHostInterop>(VMHostId); }
      }

      Types.V1.Inventory.VMHost Types.V1.Host.Networking.Nic.HostNic.VMHost
      {
         get { return VMHost; }
      }

      public override object ExtensionData
      {
         get { return _extensionData; }
      }

      void Types.V1.ExtensionData.LockUpdates() { }

      void Types.V1.ExtensionData.UnlockUpdates() { }
   }
}
