/*
 * Holds one row for the link between a datastore and a provider vDC, as a mutable view object
 * filled from its schema counterpart. The internal constructor passes the schema object to the
 * base class and then to PopulateFromSchemaObject. That method fills the base part first and
 * copies every string field as it is. It copies each flag and size only when its matching
 * Specified flag is set, and ends with AfterUpdateFromServer. The public constructor leaves all
 * fields null, and the properties read and write the fields with no checks.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// One row of a query on the datastores of provider vDCs.
   /// </summary>
   public class QueryResultDatastoreProviderVdcRelationRecord : QueryResultRecord
   {
      /// <summary>
      /// String fields take the schema value as it is on every populate, so a null in the schema
      /// clears what was held here.
      /// </summary>
      private string _name;
      private string _datastore;
      private string _providerVdc;
      private string _vc;
      private string _moref;
      /// <summary>
      /// Nullable value fields stay null until a populate sees their Specified flag set; a later
      /// populate with the flag cleared keeps the earlier value.
      /// </summary>
      private bool? _isEnabled;
      private string _datastoreType;
      private long? _storageUsedMB;
      private long? _storageMB;
      private long? _provisionedStorageMB;
      private long? _requestedStorageMB;

      #region Constructor
      /// <summary>
      /// Populates after the base constructor has run with the same schema object, so the fields
      /// are filled before the caller gets the instance.
      /// </summary>
      internal QueryResultDatastoreProviderVdcRelationRecord(EvteTo.VimAutomation.Cloud.Schema.QueryResultDatastoreProviderVdcRelationRecordType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         // The base part is filled before this type's own fields, so its values are already in
         // place when the copies below run.
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // The cast throws InvalidCastException for any object that is not this schema type or a
         // type derived from it.
         EvteTo.VimAutomation.Cloud.Schema.QueryResultDatastoreProviderVdcRelationRecordType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.QueryResultDatastoreProviderVdcRelationRecordType)schemaObjectData;
         this._name = schemaObject.name;
         this._datastore = schemaObject.datastore;
         this._providerVdc = schemaObject.providerVdc;
         this._vc = schemaObject.vc;
         this._moref = schemaObject.moref;
         // Example: isEnabledSpecified true with isEnabled false gives IsEnabled false; with the
         // flag false the assignment is skipped and IsEnabled keeps null or an earlier value.
         if (schemaObject.isEnabledSpecified)
         {
            this._isEnabled = schemaObject.isEnabled;
         }
         this._datastoreType = schemaObject.datastoreType;
         // Each size has its own flag, so a row can carry StorageMB while StorageUsedMB stays
         // null.
         if (schemaObject.storageUsedMBSpecified)
         {
            this._storageUsedMB = schemaObject.storageUsedMB;
         }
         if (schemaObject.storageMBSpecified)
         {
            this._storageMB = schemaObject.storageMB;
         }
         if (schemaObject.provisionedStorageMBSpecified)
         {
            this._provisionedStorageMB = schemaObject.provisionedStorageMB;
         }
         if (schemaObject.requestedStorageMBSpecified)
         {
            this._requestedStorageMB = schemaObject.requestedStorageMB;
         }
         // Called only after every field of this record is assigned, so whatever it reads sees the
         // new values.
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public QueryResultDatastoreProviderVdcRelationRecord()
      {
      }
      #endregion

      #region Properties
      /// <summary>
      /// Setters store the value directly, with no validation and no call to AfterUpdateFromServer.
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

      public string Datastore
      {
         get
         {
            return _datastore;
         }

         set
         {
            _datastore = value;
         }
      }

      public string ProviderVdc
      {
         get
         {
            return _providerVdc;
         }

         set
         {
            _providerVdc = value;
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
