/*
 * Copies the guest details of a server guest record into a read-only object, with vmId as its id,
 * the guest full name as its display name and "VMGuest" as its type name.
 */
using EvteTo.VimAutomation.ViCore.Interop.V1.VM.Guest;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// The guest operating system of a virtual machine as the machine's tools report it.
   /// </summary>
   public class VMGuestImpl : VIObjectImpl, VMGuestInterop
   {
      /// <summary>
      /// guest must not be null, because guest.GuestFullName is read in the base call before the
      /// body runs.
      /// </summary>
      internal VMGuestImpl(string vmUid, string vmId, EvteTo.Vim.GuestInfo guest, VimClient client)
         : base(vmId, guest.GuestFullName, "VMGuest", client)
      {
         VmUid = vmUid;
         GuestId = guest.GuestId;
         OSFullName = guest.GuestFullName;
         GuestFamily = guest.GuestFamily;
         HostName = guest.HostName;
         IPAddress = guest.IpAddress;
         ToolsStatus = guest.ToolsStatus;
      }

      public string VmUid { get; private set; }

      public string GuestId { get; private set; }

      public string GuestFamily { get; private set; }

      public string OSFullName { get; private set; }

      public string HostName { get; private set; }

      public string IPAddress { get; private set; }

      /// <summary>
      /// Nullable, and copied as given, so a guest record without a tools status keeps null here.
      /// </summary>
      public EvteTo.Vim.VirtualMachineToolsStatus? ToolsStatus { get; private set; }
   }
}
