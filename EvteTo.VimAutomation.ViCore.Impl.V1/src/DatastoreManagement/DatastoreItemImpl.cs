/*
 * Represents an item found on a datastore: its name, folder, full path, type and last write time.
 * The uid nests the item's full path under the datastore's uid, which in turn sits under the
 * connection id. DatastoreId reads the id back out of that datastore uid. The Datastore object is
 * resolved lazily by a search, and FullName stays unset until SetFullName is called.
 */
namespace EvteTo.VimAutomation.ViCore.Impl.V1.DatastoreManagement
{
   using Interop = EvteTo.VimAutomation.ViCore.Interop.V1;
   using Types = EvteTo.VimAutomation.ViCore.Types.V1;

   /// <summary>
   /// Represents the implementation of an object on a Datastore that corresponds
   /// to a recognized file, folder or virtual machine type.
   /// </summary>
   public class DatastoreItemImpl : 
      Util10.VersionedObjectImpl,
      Interop.DatastoreManagement.DatastoreItemInterop
   {
      #region Private members

      private string _name;
      private string _folderPath;
      private string _datastoreFullPath;
      private string _fullName;
      private Types.DatastoreManagement.DatastoreItemType _itemType;
      private System.DateTime? _modifiedTime;
      private readonly string _uid;
      private readonly string _datastoreUid;
      private readonly string _connectionId;
      private Types.DatastoreManagement.Datastore _datastore;
      private readonly Interop.VIAutomation _client;

      #endregion

      #region Constructors

      internal DatastoreItemImpl(Interop.VIAutomation client, string name, string folderPath, string datastoreFullPath, Types.DatastoreManagement.DatastoreItemType itemType, System.DateTime? modifiedTime, string datastoreId)
      {
         _client = client;
         _name = name;
         _connectionId = client.ConnectionId;
         _folderPath = folderPath;
         _datastoreFullPath = datastoreFullPath;
         _itemType = itemType;
         _modifiedTime = modifiedTime;

         // The datastore uid is built once so that DatastoreId and the lookup in
         // InitializeDatastore can both reuse it.
         _datastoreUid = Sdk.Types.V1.DistinguishedName.AppendRdn(client.ConnectionId, "Datastore", datastoreId);
         _uid = Sdk.Types.V1.DistinguishedName.AppendRdn(_datastoreUid, "DatastoreItem", _datastoreFullPath);
      }
      #endregion

      #region VIObjectCoreInterop implementation

      Interop.VIAutomation Interop.VIObjectCoreInterop.Client
      {
         [System.Diagnostics.DebuggerStepThrough]
         get
         {
            // Looks up the client by connection id on every read, whereas InitializeDatastore uses
            // the client stored at construction.
            return Interop.ViCoreServiceFactory.ViCoreService.ClientManager.GetClientByConnectionId(_connectionId);
         }
      }

      #endregion

      #region Public members

      public string DatastoreId
      {
         [System.Diagnostics.DebuggerStepThrough]
         get { return Sdk.Types.V1.DistinguishedName.GetRdnValue(_datastoreUid, "Datastore"); }
      }

      public Types.DatastoreManagement.Datastore Datastore
      {
         get
         {
            if (_datastore == null)
            {
               InitializeDatastore();
            }

            return _datastore;
         }
      }

      /// <summary>
      /// Fetches every datastore on the connection and keeps the first one whose Uid equals this
      /// item's datastore uid. If none matches, Array.Find returns null, so the next Datastore read
      /// searches again.
      /// </summary>
      private void InitializeDatastore()
      {
         // Get all the datastores
         var datastoreList = _client.StorageService.GetDatastore(null, null, null, false);

         // Find the datastore with the uid that matches
         _datastore = System.Array.Find(datastoreList, 
             interop => ((Sdk.Types.V1.VIObjectCore)interop).Uid == _datastoreUid);
      }
      public string Name 
      { 
         [System.Diagnostics.DebuggerStepThrough]
         get { return _name; }
      }

      public string FolderPath
      {
         [System.Diagnostics.DebuggerStepThrough]
         get { return _folderPath; }
      }

      public string DatastoreFullPath
      {
         [System.Diagnostics.DebuggerStepThrough]
         get { return _datastoreFullPath; }
      }
      
      public string FullName
      {
         [System.Diagnostics.DebuggerStepThrough]
         get { return _fullName; }
      }

      public Types.DatastoreManagement.DatastoreItemType ItemType
      {
         [System.Diagnostics.DebuggerStepThrough]
         get { return _itemType; }
      }

      public System.DateTime? LastWriteTime 
      { 
         [System.Diagnostics.DebuggerStepThrough]
         get { return _modifiedTime; }
      }

      public string Uid
      {
         [System.Diagnostics.DebuggerStepThrough]
         get
         {
            return _uid;
         }
      }

      #endregion

      /// <summary>
      /// This is the only place that sets _fullName. Until it is called, FullName and ToString
      /// return null.
      /// </summary>
      void Types.DatastoreManagement.DatastoreItem.SetFullName(string value)
      {
          _fullName = value;
      }

      #region Object overrides
      public override string ToString()
      {
          return _fullName;
      }
      #endregion
   }

}
