// Stand-in for the VI server and its client binding (EvteTo.Vim): data objects (Storage).

using System;
using System.Xml.Serialization;

namespace EvteTo.Vim
{
   /// <summary>Data object <c>ConfigTarget</c>.</summary>
   public class ConfigTarget
   {
      public int NumCpus { get; set; }
      public VirtualMachineDatastoreInfo[] Datastore { get; set; }
      public VirtualMachineNetworkInfo[] Network { get; set; }
   }

   /// <summary>Data object <c>VirtualMachineTargetInfo</c>.</summary>
   public class VirtualMachineTargetInfo
   {
      public string Name { get; set; }
   }

   /// <summary>Data object <c>VirtualMachineDatastoreInfo</c>.</summary>
   public class VirtualMachineDatastoreInfo : VirtualMachineTargetInfo
   {
      public DatastoreSummary Datastore { get; set; }
      public DatastoreCapability Capability { get; set; }
      public long MaxFileSize { get; set; }
      public string Mode { get; set; }
   }

   /// <summary>Data object <c>VirtualMachineNetworkInfo</c>.</summary>
   public class VirtualMachineNetworkInfo : VirtualMachineTargetInfo
   {
      public NetworkSummary Network { get; set; }
   }

   /// <summary>Data object <c>NetworkSummary</c>.</summary>
   public class NetworkSummary
   {
      public ManagedObjectReference Network { get; set; }
      public string Name { get; set; }
      public bool Accessible { get; set; }
   }

   /// <summary>Data object <c>DatastoreCapability</c>.</summary>
   public class DatastoreCapability
   {
      public bool DirectoryHierarchySupported { get; set; }
      public bool PerFileThinProvisioningSupported { get; set; }
   }

   /// <summary>Data object <c>DatastoreSummary</c>.</summary>
   public class DatastoreSummary
   {
      /// <summary>
      /// The real DatastoreSummary also carries Uncommitted and MultipleHostAccess, which this stub
      /// lacks.
      /// </summary>
      public ManagedObjectReference Datastore { get; set; }
      public string Name { get; set; }
      public string Url { get; set; }
      public long Capacity { get; set; }
      public long FreeSpace { get; set; }
      public string Type { get; set; }
      public bool Accessible { get; set; }
      public string MaintenanceMode { get; set; }
   }

   /// <summary>Data object <c>DatastoreInfo</c>.</summary>
   public class DatastoreInfo
   {
      public string Name { get; set; }
      public string Url { get; set; }
      public long FreeSpace { get; set; }
      public long MaxFileSize { get; set; }
   }

   /// <summary>Data object <c>VmfsDatastoreOption</c>.</summary>
   public class VmfsDatastoreOption
   {
      public VmfsDatastoreBaseOption Info { get; set; }
   }

   /// <summary>Data object <c>VmfsDatastoreBaseOption</c>.</summary>
   public class VmfsDatastoreBaseOption
   {
      public HostDiskPartitionLayout Layout { get; set; }
   }

   /// <summary>Data object <c>HostDiskPartitionLayout</c>.</summary>
   public class HostDiskPartitionLayout
   {
      public HostDiskDimensionsLba Total { get; set; }
   }

   /// <summary>Data object <c>HostDiskDimensionsLba</c>.</summary>
   public class HostDiskDimensionsLba
   {
      public int BlockSize { get; set; }
      public long Block { get; set; }
   }

   /// <summary>Data object <c>PodStorageDrsEntry</c>.</summary>
   public class PodStorageDrsEntry
   {
      public StorageDrsConfigInfo StorageDrsConfig { get; set; }
   }

   /// <summary>Data object <c>StorageDrsConfigInfo</c>.</summary>
   public class StorageDrsConfigInfo
   {
      public StorageDrsPodConfigInfo PodConfig { get; set; }
   }

   /// <summary>Data object <c>StorageDrsPodConfigInfo</c>.</summary>
   public class StorageDrsPodConfigInfo
   {
      public bool? DefaultIntraVmAffinity { get; set; }
      public bool Enabled { get; set; }
      public StorageDrsIoLoadBalanceConfig IoLoadBalanceConfig { get; set; }
      public bool IoLoadBalanceEnabled { get; set; }
      public StorageDrsSpaceLoadBalanceConfig SpaceLoadBalanceConfig { get; set; }
      public string DefaultVmBehavior { get; set; }
   }

   /// <summary>Data object <c>StorageDrsIoLoadBalanceConfig</c>.</summary>
   public class StorageDrsIoLoadBalanceConfig
   {
      public int? IoLatencyThreshold { get; set; }
   }

   /// <summary>Data object <c>StorageDrsSpaceLoadBalanceConfig</c>.</summary>
   public class StorageDrsSpaceLoadBalanceConfig
   {
      public int? SpaceUtilizationThreshold { get; set; }
   }

   /// <summary>Data object <c>StorageDrsPodSelectionSpec</c>.</summary>
   public class StorageDrsPodSelectionSpec
   {
      public VmPodConfigForPlacement[] InitialVmConfig { get; set; }
      public ManagedObjectReference StoragePod { get; set; }
   }

   /// <summary>Data object <c>VmPodConfigForPlacement</c>.</summary>
   public class VmPodConfigForPlacement
   {
      public ManagedObjectReference StoragePod { get; set; }
      public PodDiskLocator[] Disk { get; set; }
      public StorageDrsVmConfigInfo VmConfig { get; set; }
   }

   /// <summary>Data object <c>StorageIORMConfigSpec</c>.</summary>
   public class StorageIORMConfigSpec
   {
      public int? CongestionThreshold { get; set; }
      public bool? Enabled { get; set; }
   }

   /// <summary>Data object <c>StoragePlacementResult</c>.</summary>
   public class StoragePlacementResult
   {
      public ClusterDrsFaults DrsFault { get; set; }
      public ClusterRecommendation[] Recommendations { get; set; }
      public ManagedObjectReference Task { get; set; }
   }

   /// <summary>Data object <c>StoragePlacementSpec</c>.</summary>
   public class StoragePlacementSpec
   {
      public string CloneName { get; set; }
      public VirtualMachineCloneSpec CloneSpec { get; set; }
      public VirtualMachineConfigSpec ConfigSpec { get; set; }
      public ManagedObjectReference Folder { get; set; }
      public ManagedObjectReference Host { get; set; }
      public StorageDrsPodSelectionSpec PodSelectionSpec { get; set; }
      public ManagedObjectReference ResourcePool { get; set; }
      public string Type { get; set; }
      public ManagedObjectReference Vm { get; set; }
   }

   /// <summary>Data object <c>StoragePodSummary</c>.</summary>
   public class StoragePodSummary
   {
      public long Capacity { get; set; }
      public long FreeSpace { get; set; }
      public string Name { get; set; }
   }
}
