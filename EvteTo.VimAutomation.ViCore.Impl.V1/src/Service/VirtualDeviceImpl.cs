using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// A device of a virtual machine (or a disk file of a datastore): the server's device object and
   /// the id of its parent. The device key is unique within the parent only, so the Uid of the
   /// device nests under the Uid of the parent.
   /// </summary>
   public class VirtualDeviceImpl : InventoryItemImpl, VirtualDeviceInterop
   {
      internal VirtualDeviceImpl(EvteTo.Vim.VirtualDevice device, string parentId, VimClient client)
         : base(device.Key.ToString(), device.DeviceInfo != null ? device.DeviceInfo.Label : null, null, "VirtualDevice", client, device)
      {
         _isNameInitialized = true;
         ParentId = parentId;
         VimConfig = device;
         _connectionId = DistinguishedName.AppendRdn(client.ConnectionId, InteropHelper.ConvertToMoRef(parentId).Type, parentId);
      }

      public string ParentId { get; private set; }

      /// <summary>
      /// The device as the server describes it; a reconfiguration edits this object.
      /// </summary>
      public EvteTo.Vim.VirtualDevice VimConfig { get; private set; }

      public int Key
      {
         get { return VimConfig.Key; }
      }

      protected override object UpdateExtensionData()
      {
         return VimConfig;
      }
   }
}
