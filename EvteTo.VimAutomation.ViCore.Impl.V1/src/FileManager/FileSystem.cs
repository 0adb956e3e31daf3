namespace EvteTo.VimAutomation.ViCore.Impl.V1.FileManager
{
   /// <summary>
   /// The kinds of file systems a datastore browser works on.
   /// </summary>
   internal static class FileSystem
   {
      /// <summary>
      /// Whether the datastore is a VMFS volume, so its browser walks VMFS extents.
      /// </summary>
      public static bool IsVmfsBrowser(EvteTo.Vim.DatastoreInfo info)
      {
         return info is EvteTo.Vim.VmfsDatastoreInfo;
      }
   }
}
