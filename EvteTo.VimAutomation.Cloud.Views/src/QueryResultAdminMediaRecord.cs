/*
 * Holds one media row from an administrator query as values copied from the schema record. String
 * columns are copied directly. The two flags, the creation date and StorageB are read only when
 * the record's Specified flag for them is true, so their nullable properties show whether the row
 * carried them. Population runs the base record first, and every setter only assigns its field.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// One media row of an administrator query.
   /// </summary>
   public class QueryResultAdminMediaRecord : QueryResultRecord
   {
      private string _name;
      private string _catalog;
      private string _catalogName;
      private string _catalogItem;
      /// <summary>
      /// Null when the row did not report the busy flag.
      /// </summary>
      private bool? _isBusy;
      /// <summary>
      /// Null when the row did not report the published flag.
      /// </summary>
      private bool? _isPublished;
      private string _owner;
      private string _ownerName;
      private string _vdc;
      private string _vdcName;
      /// <summary>
      /// Null when the row did not carry a creation date.
      /// </summary>
      private DateTime? _creationDate;
      private string _status;
      /// <summary>
      /// A 64-bit nullable value that stays null when the row did not report it.
      /// </summary>
      private long? _storageB;
      private string _org;

      #region Constructor
      /// <summary>
      /// The base record is populated through the base constructor before this class reads its own
      /// columns.
      /// </summary>
      internal QueryResultAdminMediaRecord(EvteTo.VimAutomation.Cloud.Schema.QueryResultAdminMediaRecordType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// Strings are overwritten on each call. A nullable field is set only when its flag is true
      /// and otherwise keeps its old value, which is null on a newly built record.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.QueryResultAdminMediaRecordType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.QueryResultAdminMediaRecordType)schemaObjectData;
         this._name = schemaObject.name;
         this._catalog = schemaObject.catalog;
         this._catalogName = schemaObject.catalogName;
         this._catalogItem = schemaObject.catalogItem;
         // isBusy is read only when isBusySpecified is true; otherwise IsBusy is left as it was.
         if (schemaObject.isBusySpecified)
         {
            this._isBusy = schemaObject.isBusy;
         }
         // The published flag follows the same rule, read only when isPublishedSpecified is true.
         if (schemaObject.isPublishedSpecified)
         {
            this._isPublished = schemaObject.isPublished;
         }
         this._owner = schemaObject.owner;
         this._ownerName = schemaObject.ownerName;
         this._vdc = schemaObject.vdc;
         this._vdcName = schemaObject.vdcName;
         // The creation date is assigned only when creationDateSpecified is true.
         if (schemaObject.creationDateSpecified)
         {
            this._creationDate = schemaObject.creationDate;
         }
         this._status = schemaObject.status;
         // Example: with storageBSpecified true and a value of 1048576, StorageB reads 1048576.
         // With the flag false it stays null on a fresh record.
         if (schemaObject.storageBSpecified)
         {
            this._storageB = schemaObject.storageB;
         }
         this._org = schemaObject.org;
         // Called once every column has been assigned.
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public QueryResultAdminMediaRecord()
      {
      }
      #endregion

      #region Properties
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

      public string Catalog
      {
         get
         {
            return _catalog;
         }

         set
         {
            _catalog = value;
         }
      }

      public string CatalogName
      {
         get
         {
            return _catalogName;
         }

         set
         {
            _catalogName = value;
         }
      }

      public string CatalogItem
      {
         get
         {
            return _catalogItem;
         }

         set
         {
            _catalogItem = value;
         }
      }

      /// <summary>
      /// Null means the flag was absent from the row, which is not the same as false.
      /// </summary>
      public bool? IsBusy
      {
         get
         {
            return _isBusy;
         }

         set
         {
            _isBusy = value;
         }
      }

      public bool? IsPublished
      {
         get
         {
            return _isPublished;
         }

         set
         {
            _isPublished = value;
         }
      }

      public string Owner
      {
         get
         {
            return _owner;
         }

         set
         {
            _owner = value;
         }
      }

      public string OwnerName
      {
         get
         {
            return _ownerName;
         }

         set
         {
            _ownerName = value;
         }
      }

      public string Vdc
      {
         get
         {
            return _vdc;
         }

         set
         {
            _vdc = value;
         }
      }

      public string VdcName
      {
         get
         {
            return _vdcName;
         }

         set
         {
            _vdcName = value;
         }
      }

      public DateTime? CreationDate
      {
         get
         {
            return _creationDate;
         }

         set
         {
            _creationDate = value;
         }
      }

      public string Status
      {
         get
         {
            return _status;
         }

         set
         {
            _status = value;
         }
      }

      /// <summary>
      /// Null means the row did not specify the value.
      /// </summary>
      public long? StorageB
      {
         get
         {
            return _storageB;
         }

         set
         {
            _storageB = value;
         }
      }

      /// <summary>
      /// Copied from the org column of the record, and null when the row did not carry it.
      /// </summary>
      public string Org
      {
         get
         {
            return _org;
         }

         set
         {
            _org = value;
         }
      }

      #endregion
   }
}
