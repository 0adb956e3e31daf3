/*
 * Represents one VI server row of a query result, filled from its schema type into a mutable view.
 * Population fills the base class first, copies the name, status, version, url and uuid strings
 * directly, and copies the two flags only when their Specified flags are set.
 * AfterUpdateFromServer runs last, after every field is assigned.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// One VI server row of a query.
   /// </summary>
   public class QueryResultVirtualCenterRecord : QueryResultRecord
   {
      private string _name;
      /// <summary>
      /// Null until a populate sees isEnabledSpecified, so null differs from false.
      /// </summary>
      private bool? _isEnabled;
      private bool? _isBusy;
      private string _status;
      private string _vcVersion;
      private string _url;
      private string _uuid;

      #region Constructor
      /// <summary>
      /// Fields are filled from the schema object after the base constructor has run with it.
      /// </summary>
      internal QueryResultVirtualCenterRecord(EvteTo.VimAutomation.Cloud.Schema.QueryResultVirtualCenterRecordType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         // The base part is filled before this record's own fields.
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // The cast throws InvalidCastException for a schema object of any other type.
         EvteTo.VimAutomation.Cloud.Schema.QueryResultVirtualCenterRecordType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.QueryResultVirtualCenterRecordType)schemaObjectData;
         this._name = schemaObject.name;
         if (schemaObject.isEnabledSpecified)
         {
            this._isEnabled = schemaObject.isEnabled;
         }
         // Example: isBusySpecified true with isBusy false gives IsBusy false; without the flag
         // IsBusy keeps null or an earlier value.
         if (schemaObject.isBusySpecified)
         {
            this._isBusy = schemaObject.isBusy;
         }
         this._status = schemaObject.status;
         this._vcVersion = schemaObject.vcVersion;
         // The url, version and uuid are kept as plain strings; nothing here parses or checks
         // them, and a null overwrites an earlier value.
         this._url = schemaObject.url;
         this._uuid = schemaObject.uuid;
         // Kept last so it runs with every field already set.
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public QueryResultVirtualCenterRecord()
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

      public string VcVersion
      {
         get
         {
            return _vcVersion;
         }

         set
         {
            _vcVersion = value;
         }
      }

      public string Url
      {
         get
         {
            return _url;
         }

         set
         {
            _url = value;
         }
      }

      public string Uuid
      {
         get
         {
            return _uuid;
         }

         set
         {
            _uuid = value;
         }
      }

      #endregion
   }
}
