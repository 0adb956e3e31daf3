/*
 * Represents one administrator vApp template row, carrying location, catalog, owner and status
 * strings, four optional flags and an optional creation date. The internal constructor runs the
 * base constructor and then PopulateFromSchemaObject with the same schema object and client. That
 * method updates the base part, casts to QueryResultAdminVAppTemplateRecordType, copies strings
 * unconditionally, and copies flags and the date only when their Specified markers are true. It
 * then finishes with AfterUpdateFromServer. The parameterless constructor gives an empty record
 * whose fields stay null until set.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// One vApp template row of an administrator query.
   /// </summary>
   public class QueryResultAdminVAppTemplateRecord : QueryResultRecord
   {
      private string _name;
      private string _vdc;
      private string _vdcName;
      private string _catalog;
      private string _catalogName;
      private bool? _isPublished;
      private bool? _isEnabled;
      private bool? _isBusy;
      private bool? _isGoldMaster;
      private string _owner;
      private string _ownerName;
      private string _status;
      private DateTime? _creationDate;
      private string _org;

      #region Constructor
      /// <summary>
      /// Used for rows that come from a query response. The fields are filled here, after the base
      /// constructor has seen the schema object.
      /// </summary>
      internal QueryResultAdminVAppTemplateRecord(EvteTo.VimAutomation.Cloud.Schema.QueryResultAdminVAppTemplateRecordType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // A mismatched schema type throws InvalidCastException here, after the base call has
         // already run.
         EvteTo.VimAutomation.Cloud.Schema.QueryResultAdminVAppTemplateRecordType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.QueryResultAdminVAppTemplateRecordType)schemaObjectData;
         this._name = schemaObject.name;
         this._vdc = schemaObject.vdc;
         this._vdcName = schemaObject.vdcName;
         this._catalog = schemaObject.catalog;
         this._catalogName = schemaObject.catalogName;
         // Each of the four flags is read only when its own Specified marker is true. For example,
         // with isPublishedSpecified true and isGoldMasterSpecified false on a new record,
         // IsPublished gets the schema value and IsGoldMaster stays null. On repopulation, a false
         // marker keeps the old value.
         if (schemaObject.isPublishedSpecified)
         {
            this._isPublished = schemaObject.isPublished;
         }
         if (schemaObject.isEnabledSpecified)
         {
            this._isEnabled = schemaObject.isEnabled;
         }
         if (schemaObject.isBusySpecified)
         {
            this._isBusy = schemaObject.isBusy;
         }
         if (schemaObject.isGoldMasterSpecified)
         {
            this._isGoldMaster = schemaObject.isGoldMaster;
         }
         // These strings are always copied, so a null owner, ownerName or status from the schema
         // clears the earlier value.
         this._owner = schemaObject.owner;
         this._ownerName = schemaObject.ownerName;
         this._status = schemaObject.status;
         if (schemaObject.creationDateSpecified)
         {
            this._creationDate = schemaObject.creationDate;
         }
         this._org = schemaObject.org;
         // Called last so that it observes the record after all fields are set.
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public QueryResultAdminVAppTemplateRecord()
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

      /// <summary>
      /// Null when the row did not specify the flag. Setting it only changes the local field.
      /// </summary>
      public bool? IsGoldMaster
      {
         get
         {
            return _isGoldMaster;
         }

         set
         {
            _isGoldMaster = value;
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

      /// <summary>
      /// The setter changes only this field; nothing in this class sends the value back to the
      /// server or calls AfterUpdateFromServer.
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
