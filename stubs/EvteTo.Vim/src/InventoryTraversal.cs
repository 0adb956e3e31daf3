// Stand-in for the VI server and its client binding (EvteTo.Vim): the traversal specs that reach
// every entity of the inventory.
namespace EvteTo.Vim
{
   /// <summary>
   /// Builds the selection set that walks the whole inventory tree from a folder or any entity:
   /// folders to their children, datacenters to their four folders, compute resources to their
   /// hosts and resource pools, resource pools to their pools and virtual machines.
   /// </summary>
   internal static class InventoryTraversal
   {
      public static SelectionSpec[] Build()
      {
         return new SelectionSpec[]
         {
            Step("folderTraversal", "Folder", "childEntity"),
            Step("datacenterVmTraversal", "Datacenter", "vmFolder"),
            Step("datacenterHostTraversal", "Datacenter", "hostFolder"),
            Step("datacenterDatastoreTraversal", "Datacenter", "datastoreFolder"),
            Step("datacenterNetworkTraversal", "Datacenter", "networkFolder"),
            Step("computeResourceHostTraversal", "ComputeResource", "host"),
            Step("computeResourcePoolTraversal", "ComputeResource", "resourcePool"),
            Step("resourcePoolTraversal", "ResourcePool", "resourcePool"),
            Step("resourcePoolVmTraversal", "ResourcePool", "vm")
         };
      }

      private static TraversalSpec Step(string name, string type, string path)
      {
         return new TraversalSpec
         {
            Name = name,
            Type = type,
            Path = path,
            Skip = false,
            SelectSet = new SelectionSpec[]
            {
               new SelectionSpec { Name = "folderTraversal" },
               new SelectionSpec { Name = "datacenterVmTraversal" },
               new SelectionSpec { Name = "datacenterHostTraversal" },
               new SelectionSpec { Name = "datacenterDatastoreTraversal" },
               new SelectionSpec { Name = "datacenterNetworkTraversal" },
               new SelectionSpec { Name = "computeResourceHostTraversal" },
               new SelectionSpec { Name = "computeResourcePoolTraversal" },
               new SelectionSpec { Name = "resourcePoolTraversal" },
               new SelectionSpec { Name = "resourcePoolVmTraversal" }
            }
         };
      }
   }
}
