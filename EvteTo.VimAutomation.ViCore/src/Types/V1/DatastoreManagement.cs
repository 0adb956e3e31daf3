using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;

namespace EvteTo.VimAutomation.ViCore.Types.V1.DatastoreManagement
{
   /// <summary>
   /// The state of a datastore.
   /// </summary>
   public enum DatastoreState
   {
      Available,
      Unavailable,
      Maintenance,
      EnteringMaintenance
   }

   /// <summary>
   /// The kind of an item in a datastore browser.
   /// </summary>
   public enum DatastoreItemType
   {
      File,
      Folder,
      Disk
   }

   /// <summary>
   /// Whether changes to a disk are kept.
   /// </summary>
   public enum PersistencePolicy
   {
      Persistent,
      NonPersistent,
      Undoable
   }

   /// <summary>
   /// Storage that can hold virtual machine files: a datastore or a datastore cluster.
   /// </summary>
   public interface StorageResource : VIObject, ExtensionData
   {
   }

   public interface Datastore : StorageResource
   {
      DatastoreState State { get; }

      /// <summary>
      /// The file system type of the datastore ("VMFS", "NFS", ...).
      /// </summary>
      string Type { get; }
   }

   public interface DatastoreCluster : StorageResource
   {
   }

   public interface DatastoreFolder : VIObjectCore
   {
   }

   /// <summary>
   /// A file or folder in a datastore.
   /// </summary>
   public interface DatastoreItem : VIObjectCore
   {
      string Name { get; }

      /// <summary>
      /// The path of the item in the datastore form "[datastore] folder/name".
      /// </summary>
      string DatastoreFullPath { get; }

      DatastoreItemType ItemType { get; }

      /// <summary>
      /// Sets the full name of the item, which is not known when it is made.
      /// </summary>
      void SetFullName(string value);
   }

   /// <summary>
   /// A storage DRS recommendation to move a virtual machine to another datastore.
   /// </summary>
   public interface StorageMigrationAction
   {
      VirtualMachine Vm { get; }

      Datastore Destination { get; }
   }
}
