/*
 * Represents one datastore row of a query result as a mutable view filled from its schema type.
 * Population fills the base class first and then copies the five strings directly. The two flags
 * and four sizes are copied only when their Specified flags are set, and the method ends with
 * AfterUpdateFromServer. A value left unspecified stays null on a fresh record, or keeps what an
 * earlier populate stored.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// One datastore row of a query.
   /// </summary>
   public class QueryResultDatastoreRecord : QueryResultRecord
   {
      /// <summary>
      /// Strings are overwritten on every populate, including with null when the schema carries
      /// none.
      /// </summary>
      private string _name;
      private string _datastoreType;
      private string _vc;
      private string _vcName;
      private string _moref;
      /// <summary>
      /// Null here means no populate has yet seen the flag's Specified marker, which is not the
      /// same as false.
      /// </summary>
      private bool? _isEnabled;
      private bool? _isDeleted;
      private long? _storageUsedMB;
      private long? _storageMB;
      private long? _provisionedStorageMB;
      private long? _requestedStorageMB;

      #region Constructor
      /// <summary>
      /// The base constructor runs first with the same schema object, then this type's fields are
      /// filled from it.
      /// </summary>
      internal QueryResultDatastoreRecord(EvteTo.VimAutomation.Cloud.Schema.QueryResultDatastoreRecordType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         // Base population must come first so the inherited part is complete before this record's
         // own fields and AfterUpdateFromServer run.
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // Any other schema type makes the cast throw InvalidCastException.
         EvteTo.VimAutomation.Cloud.Schema.QueryResultDatastoreRecordType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.QueryResultDatastoreRecordType)schemaObjectData;
         this._name = schemaObject.name;
         this._datastoreType = schemaObject.datastoreType;
         this._vc = schemaObject.vc;
         this._vcName = schemaObject.vcName;
         this._moref = schemaObject.moref;
         if (schemaObject.isEnabledSpecified)
         {
            this._isEnabled = schemaObject.isEnabled;
         }
         // Example: isDeletedSpecified true with isDeleted true gives IsDeleted true; without the
         // flag IsDeleted keeps its previous value, null on a fresh record.
         if (schemaObject.isDeletedSpecified)
         {
            this._isDeleted = schemaObject.isDeleted;
         }
         if (schemaObject.storageUsedMBSpecified)
         {
            this._storageUsedMB = schemaObject.storageUsedMB;
         }
         if (schemaObject.storageMBSpecified)
         {
            this._storageMB = schemaObject.storageMB;
         }
         // Example: provisionedStorageMBSpecified true with provisionedStorageMB 2048 gives
         // ProvisionedStorageMB 2048, copied unchanged; the other sizes are set only by their own
         // flags.
         if (schemaObject.provisionedStorageMBSpecified)
         {
            this._provisionedStorageMB = schemaObject.provisionedStorageMB;
         }
         if (schemaObject.requestedStorageMBSpecified)
         {
            this._requestedStorageMB = schemaObject.requestedStorageMB;
         }
         // Stays last so it runs after all of this record's fields are assigned.
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public QueryResultDatastoreRecord()
      {
      }
      #endregion

      #region Properties
      /// <summary>
      /// All properties are plain field access: setting one does not touch the schema object or
      /// call AfterUpdateFromServer.
      /// </summary>
      public string Name
      {
         get
         {
            return _name;
         }

         set
         {
            _name = value;
         }
      }

      public string DatastoreType
      {
         get
         {
            return _datastoreType;
         }

         set
         {
            _datastoreType = value;
         }
      }

      public string Vc
      {
         get
         {
            return _vc;
         }

         set
         {
            _vc = value;
         }
      }

      public string VcName
      {
         get
         {
            return _vcName;
         }

         set
         {
            _vcName = value;
         }
      }

      public string Moref
      {
         get
         {
            return _moref;
         }

         set
         {
            _moref = value;
         }
      }

      public bool? IsEnabled
      {
         get
         {
            return _isEnabled;
         }

         set
         {
            _isEnabled = value;
         }
      }

      public bool? IsDeleted
      {
         get
         {
            return _isDeleted;
         }

         set
         {
            _isDeleted = value;
         }
      }

      public long? StorageUsedMB
      {
         get
         {
            return _storageUsedMB;
         }

         set
         {
            _storageUsedMB = value;
         }
      }

      public long? StorageMB
      {
         get
         {
            return _storageMB;
         }

         set
         {
            _storageMB = value;
         }
      }

      public long? ProvisionedStorageMB
      {
         get
         {
            return _provisionedStorageMB;
         }

         set
         {
            _provisionedStorageMB = value;
         }
      }

      public long? RequestedStorageMB
      {
         get
         {
            return _requestedStorageMB;
         }

         set
         {
            _requestedStorageMB = value;
         }
      }

      #endregion
   }
}
