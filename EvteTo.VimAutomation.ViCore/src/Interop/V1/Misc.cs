using EvteTo.VimAutomation.ViCore.Types.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Types.V1.Tagging;
using EvteTo.VimAutomation.ViCore.Types.V1.VirtualDevice;

namespace EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement
{
   public interface StorageResourceInterop : VIObjectInterop, StorageResource
   {
      new string Name { get; }

      new object ExtensionData { get; }
   }

   public interface DatastoreInterop : StorageResourceInterop, Datastore
   {
   }

   public interface DatastoreClusterInterop : StorageResourceInterop, DatastoreCluster
   {
   }
}

namespace EvteTo.VimAutomation.ViCore.Interop.V1.Tagging
{
   public interface TagCategoryInterop : VIObjectInterop, TagCategory
   {
      new string Name { get; }

      /// <summary>
      /// The types of the objects the tags of the category can be attached to.
      /// </summary>
      string[] EntityType { get; }
   }

   public interface TagInterop : VIObjectInterop, Tag
   {
      new string Name { get; }
   }
}

namespace EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice
{
   public interface VirtualDeviceInterop : VIObjectInterop, Types.V1.VirtualDevice.VirtualDevice
   {
      new string Name { get; }

      new object ExtensionData { get; }
   }

   public interface NetworkAdapterInterop : VirtualDeviceInterop, NetworkAdapter
   {
      string MacAddress { get; }

      string NetworkName { get; }

      /// <summary>
      /// The name of the network device that backs the adapter (the port group name of a standard
      /// network).
      /// </summary>
      string BackingDeviceName { get; }

      /// <summary>
      /// The switch the adapter is connected to; null when it is not connected to one.
      /// </summary>
      Host.Networking.VirtualSwitchBaseInterop VirtualSwitch { get; }
   }
}
