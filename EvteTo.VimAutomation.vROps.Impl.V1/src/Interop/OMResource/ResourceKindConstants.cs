namespace EvteTo.VimAutomation.vROps.Impl.V1.Interop.OMResource
{
   //Constants used by EntityHelpers (such as ClusterComputeResourceHelper and DatacenterHelper)
   //Each EntityHelper represents a corresponding entity in SDDC realm.
   //Example - ClusterComputeResourceHelper represents ClusterComputeResource in SDDC hosting vCenter Server
   //          whose resource kind is "ClusterComputeResource"
   internal static class ResourceKindConstants
   {
      //VC related constants
      public const string ClusterComputeResource = "ClusterComputeResource";
      public const string Datacenter = "Datacenter";
      public const string Datastore = "Datastore";
      public const string StoragePod = "StoragePod";
      public const string VMFolder = "VMFolder";
      /// <summary>
      /// The value "Folder" differs from the constant name; it must match the resource kind string
      /// the server reports.
      /// </summary>
      public const string DatacenterFolder = "Folder";
      public const string DatastoreFolder = "DatastoreFolder";
      public const string NetworkFolder = "NetworkFolder";
      public const string HostFolder = "HostFolder";
      public const string HostSystem = "HostSystem";
      public const string ResourcePool = "ResourcePool";
      public const string VirtualMachine = "VirtualMachine";

      //VDS related constants
      public const string DistributedVirtualPortgroup = "DistributedVirtualPortgroup";
      /// <summary>
      /// These kind names are compared as literal strings, so a change in spelling breaks matching
      /// against server resource kinds.
      /// </summary>
      public const string EvtetoDistributedVirtualSwitch = "EvtetoDistributedVirtualSwitch";
   }
}
