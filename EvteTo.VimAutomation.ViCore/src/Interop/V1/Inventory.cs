using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1.VM.Guest;

namespace EvteTo.VimAutomation.ViCore.Interop.V1.Inventory
{
   /// <summary>
   /// The interop side of <see cref="VIContainer"/>.
   /// </summary>
   public interface VIContainerInterop : InventoryItemInterop, VIContainer
   {
      new string Name { get; }

      new object ExtensionData { get; }
   }

   public interface DatacenterInterop : VIContainerInterop, Datacenter
   {
      /// <summary>
      /// The folder that holds the virtual machines of the datacenter.
      /// </summary>
      FolderInterop GetVmFolder();
   }

   public interface FolderInterop : VIContainerInterop, Folder
   {
   }

   public interface ClusterInterop : VIContainerInterop, Types.V1.Inventory.Cluster
   {
   }

   public interface ResourcePoolInterop : VIContainerInterop, ResourcePool
   {
   }

   public interface VAppInterop : ResourcePoolInterop
   {
   }

   public interface VMHostInterop : VIContainerInterop, VMHost
   {
      /// <summary>
      /// The API version of the host, e.g. "6.0".
      /// </summary>
      string ApiVersion { get; }
   }

   public interface VirtualMachineInterop : VIObjectInterop, VirtualMachine
   {
      new string Name { get; }

      new object ExtensionData { get; }

      new VMHostInterop VMHost { get; }

      VMGuest Guest { get; }
   }

   public interface TemplateInterop : VIObjectInterop, Template
   {
      new string Name { get; }

      /// <summary>
      /// The ids of the datastores that hold the files of the template.
      /// </summary>
      string[] DatastoreIdList { get; }

      new object ExtensionData { get; }
   }

   /// <summary>
   /// An inventory object that can be moved between folders: a folder, datacenter, host or
   /// cluster.
   /// </summary>
   public interface InventoryItemInterop : VIObjectInterop, Types.V1.ExtensionData
   {
   }
}
