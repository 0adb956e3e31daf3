using EvteTo.VimAutomation.Sdk.Interop;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Host;

namespace EvteTo.VimAutomation.ViCore.Types.V1.Inventory
{
   /// <summary>
   /// The kinds of inventory folders.
   /// </summary>
   public enum FolderType
   {
      Datacenter,
      HostAndCluster,
      Vm,
      Datastore,
      Network
   }

   /// <summary>
   /// The power state of a virtual machine.
   /// </summary>
   public enum PowerState
   {
      PoweredOff,
      PoweredOn,
      Suspended
   }

   /// <summary>
   /// An inventory object that can hold other inventory objects.
   /// </summary>
   public interface VIContainer : VIObject, ExtensionData
   {
   }

   public interface Datacenter : VIContainer
   {
   }

   public interface Folder : VIContainer
   {
      /// <summary>
      /// The kind of objects the folder holds.
      /// </summary>
      FolderType Type { get; }
   }

   public interface Cluster : VIContainer
   {
      bool HAEnabled { get; }
   }

   public interface ResourcePool : VIContainer
   {
   }

   public interface VMHost : VIContainer, VersionedObjectInterop
   {
      VMHostState State { get; }

      /// <summary>
      /// The product version of the host, e.g. "6.0.0".
      /// </summary>
      string Version { get; }
   }

   public interface VirtualMachine : VIObject, ExtensionData
   {
      PowerState PowerState { get; }

      string VMHostId { get; }

      VMHost VMHost { get; }

   }

   public interface Template : VIObject, ExtensionData
   {
   }

   /// <summary>
   /// A property the user added to an object type: its name, the type it is declared on, the type
   /// whose objects it is read from and the value (a path or a script).
   /// </summary>
   public interface VIProperty
   {
      string Name { get; }

      string DeclaringType { get; }

      string RetrievingType { get; }

      string Value { get; }
   }
}
