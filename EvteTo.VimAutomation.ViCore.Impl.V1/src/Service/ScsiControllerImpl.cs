/*
 * Wraps a server SCSI controller as a device of one virtual machine. It resolves its parent object
 * through the client's managed object service and turns a bus sharing mode into the server's
 * sharing value.
 */
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice;
using EvteTo.VimAutomation.ViCore.Types.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// A SCSI controller of a virtual machine.
   /// </summary>
   public class ScsiControllerImpl : VirtualDeviceImpl, ScsiControllerInterop
   {
      internal ScsiControllerImpl(EvteTo.Vim.VirtualSCSIController controller, string vmId, VimClient client)
         : base(controller, vmId, client)
      {
      }

      public VIObjectInterop Parent
      {
         // The parent is looked up by id each time it is read, not kept in a field.
         get { return VimClient.MoService.GetMoById(ParentId); }
      }

      /// <summary>
      /// The server's sharing mode for a bus sharing mode.
      /// </summary>
      internal static EvteTo.Vim.VirtualSCSISharing? ConvertScsiBusSharingModeToApi(ScsiBusSharingMode mode)
      {
         // Physical maps to physicalSharing and Virtual to virtualSharing; every other mode maps
         // to noSharing, so null is never returned despite the nullable type.
         return mode == ScsiBusSharingMode.Physical ? EvteTo.Vim.VirtualSCSISharing.physicalSharing
            : mode == ScsiBusSharingMode.Virtual ? EvteTo.Vim.VirtualSCSISharing.virtualSharing
            : EvteTo.Vim.VirtualSCSISharing.noSharing;
      }
   }
}
