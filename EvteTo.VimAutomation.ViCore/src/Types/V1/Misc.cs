using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.ViCore.Types.V1.AnnotationManagement
{
   /// <summary>
   /// The kinds of objects a custom attribute can apply to.
   /// </summary>
   public enum CustomAttributeTargetType
   {
      VirtualMachine,
      VMHost,
      Cluster,
      Datacenter,
      ResourcePool,
      Folder
   }
}

namespace EvteTo.VimAutomation.ViCore.Types.V1.Cluster
{
   public enum DrsAutomationLevel
   {
      FullyAutomated,
      Manual,
      PartiallyAutomated,
      Disabled
   }

   public enum HAIsolationResponse
   {
      PowerOff,
      DoNothing,
      Shutdown,
      ClusterIsolationResponse
   }

   public enum HARestartPriority
   {
      Disabled,
      Low,
      Medium,
      High,
      ClusterRestartPriority
   }

   public enum ResourceSchedulingRuleType
   {
      DrsVmHostRule,
      DrsAffinityRule,
      DrsAntiAffinityRule
   }

   /// <summary>
   /// A DRS rule of a cluster.
   /// </summary>
   public interface ResourceSchedulingRule : VIObject, ExtensionData
   {
      bool Enabled { get; }
   }
}

namespace EvteTo.VimAutomation.ViCore.Types.V1.Vsan
{
   /// <summary>
   /// Whether the disks of the hosts of a cluster are claimed for VSAN automatically.
   /// </summary>
   public enum VsanDiskClaimMode
   {
      Automatic,
      Manual
   }
}

namespace EvteTo.VimAutomation.ViCore.Types.V1.OSCustomization
{
   public enum OSType
   {
      Windows,
      Linux
   }

   /// <summary>
   /// Whether a specification is kept on the server or only for the session.
   /// </summary>
   public enum OSCustomizationSpecType
   {
      Persistent,
      NonPersistent
   }

   /// <summary>
   /// How the computer name of a customized Windows guest is made.
   /// </summary>
   public enum NamingScheme
   {
      Custom,
      Fixed,
      Prefix,
      Vm
   }

   /// <summary>
   /// The Windows server license mode of a customized guest.
   /// </summary>
   public enum LicenseMode
   {
      NotSpecified,
      PerSeat,
      PerServer
   }

   public enum OSCustomizationIPMode
   {
      UseDhcp,
      PromptUser,
      UseStaticIP
   }

   public interface OSCustomizationSpec : VIObject
   {
      OSCustomizationSpecType Type { get; }
   }

   public interface OSCustomizationNicMapping : VIObjectCore
   {
      string SpecId { get; }

      int Position { get; }
   }
}

namespace EvteTo.VimAutomation.ViCore.Types.V1.VirtualDevice
{
   public enum ScsiControllerType
   {
      Default,
      VirtualBusLogic,
      VirtualLsiLogic,
      VirtualLsiLogicSAS,
      ParaVirtual
   }

   /// <summary>
   /// A device of a virtual machine.
   /// </summary>
   public interface VirtualDevice : VIObject, ExtensionData
   {
      string ParentId { get; }
   }

   public interface HardDisk : VirtualDevice
   {
   }

   public interface NetworkAdapter : VirtualDevice
   {
   }
}

namespace EvteTo.VimAutomation.ViCore.Types.V1.VM
{
   public enum VMVersion
   {
      v4,
      v7,
      v8,
      v9,
      v10,
      v11,
      Unknown
   }

   /// <summary>
   /// A snapshot of a virtual machine.
   /// </summary>
   public interface Snapshot : VIObject, ExtensionData
   {
      string Description { get; }

      string VMId { get; }
   }

   /// <summary>
   /// A machine whose console can be opened remotely.
   /// </summary>
   public interface RemoteConsoleVM
   {
   }

   /// <summary>
   /// A question a virtual machine waits on an answer for.
   /// </summary>
   public interface VMQuestion : VIObjectCore
   {
      string VMId { get; }

      string Text { get; }
   }
}

namespace EvteTo.VimAutomation.ViCore.Types.V1.VM.Guest
{
   /// <summary>
   /// The guest operating system of a virtual machine.
   /// </summary>
   public interface VMGuest : VIObjectCore
   {
      string GuestId { get; }

      string GuestFamily { get; }

      string OSFullName { get; }

      /// <summary>
      /// The Uid of the virtual machine of the guest.
      /// </summary>
      string VmUid { get; }
   }
}

namespace EvteTo.VimAutomation.ViCore.Types.V1.Tagging
{
   public interface TagCategory : VIObject
   {
      string Description { get; }

      Cardinality Cardinality { get; }
   }

   public interface Tag : VIObject
   {
      TagCategory Category { get; }

      string Description { get; }
   }
}

namespace EvteTo.VimAutomation.ViCore.Types.V1.RelatedObject
{
   /// <summary>
   /// An object of another product that can give the virtual machines it relates to.
   /// </summary>
   public interface VmRelatedObject
   {
      IEnumerable<Inventory.VirtualMachine> ToVirtualMachine();
   }

   /// <summary>
   /// An object of another product that can give the hosts it relates to.
   /// </summary>
   public interface VMHostRelatedObject
   {
      IEnumerable<Inventory.VMHost> ToVMHost();
   }

   /// <summary>
   /// An object of another product that can give the resource pools it relates to.
   /// </summary>
   public interface ResourcePoolRelatedObject
   {
      IEnumerable<Inventory.ResourcePool> ToResourcePool();
   }

   /// <summary>
   /// An object of another product that can give the clusters it relates to.
   /// </summary>
   public interface ClusterRelatedObject
   {
      IEnumerable<Inventory.Cluster> ToCuster();
   }

   /// <summary>
   /// An object of another product that can give the datacenters it relates to.
   /// </summary>
   public interface DatacenterRelatedObject
   {
      IEnumerable<Inventory.Datacenter> ToDatacenter();
   }

   /// <summary>
   /// An object of another product that can give the datastore clusters it relates to.
   /// </summary>
   public interface DatastoreClusterRelatedObject
   {
      IEnumerable<DatastoreManagement.DatastoreCluster> ToDatastoreCluster();
   }

   /// <summary>
   /// An object of another product that can give the datastores it relates to.
   /// </summary>
   public interface DatastoreRelatedObject
   {
      IEnumerable<DatastoreManagement.Datastore> ToDatastore();
   }

   /// <summary>
   /// An object of another product that can give the folders it relates to.
   /// </summary>
   public interface FolderRelatedObject
   {
      IEnumerable<Inventory.Folder> ToFolder();
   }
}

namespace EvteTo.VimAutomation.ViCore.Types.V1.Srm
{
   /// <summary>
   /// A connection to a site recovery server related to a VI server.
   /// </summary>
   public interface SrmServer : VIConnection
   {
   }
}
