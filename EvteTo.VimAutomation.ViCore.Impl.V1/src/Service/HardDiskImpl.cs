using EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// A virtual disk: a disk device of a virtual machine, or a disk file of a datastore that no
   /// machine holds.
   /// </summary>
   public class HardDiskImpl : VirtualDeviceImpl, HardDiskInterop
   {
      internal HardDiskImpl(EvteTo.Vim.VirtualDisk disk, string parentId, VimClient client)
         : base(disk, parentId, client)
      {
      }

      public long CapacityKB
      {
         get { return ((EvteTo.Vim.VirtualDisk) VimConfig).CapacityInKB; }
      }

      public string Filename
      {
         get
         {
            var backing = VimConfig.Backing as EvteTo.Vim.VirtualDeviceFileBackingInfo;
            return backing != null ? backing.FileName : null;
         }
      }

      /// <summary>
      /// True when the disk is a device of a virtual machine rather than a bare datastore file.
      /// </summary>
      public bool IsAttachedToVM
      {
         get { return InteropHelper.ConvertToMoRef(ParentId).Type == "VirtualMachine"; }
      }
   }
}
