using System;
using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.VM;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// A snapshot of a virtual machine as read from the snapshot tree of the machine: its place in
   /// the tree (parent and children) and the values the tree gives for it.
   /// </summary>
   public class SnapshotImpl : InventoryItemImpl, SnapshotInterop
   {
      internal SnapshotImpl(VimClient client, string vmId, SnapshotImpl parent, EvteTo.Vim.ManagedObjectReference moRef,
         string name, string description, DateTime created, bool quiesced, PowerState powerState, bool isCurrent,
         bool isReplaySupported, EvteTo.Vim.VirtualMachineSnapshotTree tree)
         : base(InteropHelper.ConvertToStringId(moRef), name, null, "Snapshot", client, tree)
      {
         _isNameInitialized = true;
         VMId = vmId;
         Parent = parent;
         Description = description;
         Created = created;
         Quiesced = quiesced;
         PowerState = powerState;
         IsCurrent = isCurrent;
         IsReplaySupported = isReplaySupported;
      }

      public string VMId { get; private set; }

      public SnapshotInterop Parent { get; private set; }

      /// <summary>
      /// The snapshots taken from this one; set while the tree is read.
      /// </summary>
      public SnapshotInterop[] Children { get; internal set; }

      public string Description { get; private set; }

      public DateTime Created { get; private set; }

      public bool Quiesced { get; private set; }

      public PowerState PowerState { get; private set; }

      public bool IsCurrent { get; private set; }

      public bool IsReplaySupported { get; private set; }

      protected override object UpdateExtensionData()
      {
         var extensionData = new EvteTo.Vim.VirtualMachineSnapshot(VimClient.ConnectivityService.ViNetClient, MoRef);
         try
         {
            extensionData.UpdateViewData();
         }
         catch (Exception vimEx)
         {
            throw VimClient.ErrorService.ConvertRawServerException("Client20_SnapshotImpl_UpdateExtensionData_ViError", vimEx);
         }
         return extensionData;
      }
   }
}
