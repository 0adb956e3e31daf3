using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking.Nic;

namespace EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking
{
   public interface VirtualSwitchBaseInterop : VIObjectInterop, VirtualSwitchBase
   {
      new string Name { get; }

      new object ExtensionData { get; }
   }

   public interface VirtualSwitchInterop : VirtualSwitchBaseInterop, VirtualSwitch
   {
      new VMHostInterop VMHost { get; }
   }

   public interface DistributedSwitchInterop : VirtualSwitchBaseInterop, DistributedSwitch
   {
   }

   public interface VirtualPortGroupBaseInterop : VIObjectInterop, VirtualPortGroupBase
   {
      new string Name { get; }

      new object ExtensionData { get; }

      /// <summary>
      /// Connects the network adapter adapter to the port group.
      /// </summary>
      Task.TaskInterop AttachNetworkAdapter(VirtualDevice.NetworkAdapterInterop adapter);
   }

   public interface VirtualPortGroupInterop : VirtualPortGroupBaseInterop, VirtualPortGroup
   {
      /// <summary>
      /// The label that identifies the port group on its host.
      /// </summary>
      string IdLabel { get; }

      /// <summary>
      /// The Ids of the virtual machines connected to the port group.
      /// </summary>
      System.Collections.Generic.IList<string> VirtualMachineIdList { get; }
   }

   public interface DistributedPortGroupInterop : VirtualPortGroupBaseInterop, DistributedPortGroup
   {
      string IdLabel { get; }
   }
}

namespace EvteTo.VimAutomation.ViCore.Interop.V1.RelatedObject
{
   /// <summary>
   /// An object that can give the network adapters it relates to.
   /// </summary>
   public interface NetworkAdapterRelatedObject
   {
      System.Collections.Generic.IEnumerable<VirtualDevice.NetworkAdapterInterop> ToNetworkAdapter();
   }
}

namespace EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking.Nic
{
   public interface HostNicInterop : VIObjectInterop, HostNic
   {
      new string Name { get; }

      new object ExtensionData { get; }

      new VMHostInterop VMHost { get; }
   }

   public interface PhysicalNicInterop : HostNicInterop, PhysicalNic
   {
   }

   public interface HostVirtualNicInterop : HostNicInterop, HostVirtualNic
   {
   }
}
