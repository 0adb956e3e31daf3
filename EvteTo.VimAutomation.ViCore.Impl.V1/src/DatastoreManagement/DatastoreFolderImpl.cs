/*
 * Represents a datastore folder by handing its name, folder path, full datastore path,
 * modification time and datastore id to the DatastoreItemImpl base, with the item type fixed to
 * Folder; it keeps no state of its own.
 */
namespace EvteTo.VimAutomation.ViCore.Impl.V1.DatastoreManagement
{
   using Types = EvteTo.VimAutomation.ViCore.Types.V1;

   /// <summary>
   /// A folder on a datastore.
   /// </summary>
   public class DatastoreFolderImpl : DatastoreItemImpl, Types.DatastoreManagement.DatastoreFolder
   {
      internal DatastoreFolderImpl(Interop.V1.VIAutomation client, string name, string folderPath, string datastoreFullPath, System.DateTime? modifiedTime, string datastoreId)
         : base(client, name, folderPath, datastoreFullPath, Types.DatastoreManagement.DatastoreItemType.Folder, modifiedTime, datastoreId)
      {
      }
   }
}
