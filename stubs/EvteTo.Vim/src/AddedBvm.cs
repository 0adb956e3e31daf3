// Stand-in for the VI server and its client binding (EvteTo.Vim): the datastore browser and the data objects of disk file searches, added for the VM and device services.

namespace EvteTo.Vim
{
   /// <summary>View of a managed object of type <c>HostDatastoreBrowser</c>.</summary>
   public class HostDatastoreBrowser : ViewBase
   {
      public HostDatastoreBrowser(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public ManagedObjectReference SearchDatastore_Task(string datastorePath, HostDatastoreBrowserSearchSpec searchSpec)
      {
         return (ManagedObjectReference)InvokeMethod("SearchDatastore_Task", new object[] { datastorePath, searchSpec });
      }
   }

   /// <summary>Data object <c>HostDatastoreBrowserSearchSpec</c>.</summary>
   public class HostDatastoreBrowserSearchSpec
   {
      public FileQuery[] Query { get; set; }
      public string[] MatchPattern { get; set; }
   }

   /// <summary>Data object <c>FileQuery</c>.</summary>
   public class FileQuery
   {
   }

   /// <summary>Data object <c>VmDiskFileQuery</c>.</summary>
   public class VmDiskFileQuery : FileQuery
   {
   }

   /// <summary>Data object <c>HostDatastoreBrowserSearchResults</c>.</summary>
   public class HostDatastoreBrowserSearchResults
   {
      public string FolderPath { get; set; }
      public FileInfo[] File { get; set; }
   }

   /// <summary>Data object <c>VmDiskFileInfo</c>.</summary>
   public class VmDiskFileInfo : FileInfo
   {
      public long? CapacityKb { get; set; }
      public string ControllerType { get; set; }
      public bool? Thin { get; set; }
   }
}

namespace EvteTo.Vim
{
   /// <summary>Data object <c>PodDiskLocator</c>.</summary>
   public class PodDiskLocator
   {
      public int DiskId { get; set; }
      public VirtualDeviceBackingInfo DiskBackingInfo { get; set; }
   }

   /// <summary>Data object <c>StorageDrsVmConfigInfo</c>.</summary>
   public class StorageDrsVmConfigInfo
   {
      public bool? IntraVmAffinity { get; set; }
   }
}
