namespace EvteTo.VimAutomation.ViCore.Impl.V1.DatastoreManagement
{
   /// <summary>
   /// A virtual disk file found on a datastore: its path, size and how it was made, as the
   /// datastore browser reports it.
   /// </summary>
   public class DatastoreVMDiskFileImpl
   {
      public DatastoreVMDiskFileImpl(string datastoreId, string folderPath, EvteTo.Vim.VmDiskFileInfo info)
      {
         DatastoreId = datastoreId;
         Path = folderPath.TrimEnd('/') + (folderPath.EndsWith("]") ? " " : "/") + info.Path;
         CapacityKB = info.CapacityKb ?? 0;
         ControllerType = info.ControllerType;
         Thin = info.Thin;
      }

      public string DatastoreId { get; private set; }

      /// <summary>
      /// The datastore path of the file, "[datastore] folder/name.vmdk".
      /// </summary>
      public string Path { get; private set; }

      public long CapacityKB { get; private set; }

      /// <summary>
      /// The type name of the controller the disk was made for, e.g. "VirtualLsiLogicController".
      /// </summary>
      public string ControllerType { get; private set; }

      public bool? Thin { get; private set; }
   }
}
