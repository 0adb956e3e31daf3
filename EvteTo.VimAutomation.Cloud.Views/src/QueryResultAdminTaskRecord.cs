/*
 * Turns one administrator task row from its schema object into a view record with a name, a status
 * and optional start and end dates. The internal constructor passes the schema object to the base
 * constructor and then to PopulateFromSchemaObject. That method fills the base part first, copies
 * the two strings as given, takes each date only when its Specified flag is set, and calls
 * AfterUpdateFromServer last. The public constructor skips all of this and leaves every field
 * null.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// One task row of an administrator query.
   /// </summary>
   public class QueryResultAdminTaskRecord : QueryResultRecord
   {
      private string _name;
      private string _status;
      private DateTime? _startDate;
      private DateTime? _endDate;

      #region Constructor
      internal QueryResultAdminTaskRecord(EvteTo.VimAutomation.Cloud.Schema.QueryResultAdminTaskRecordType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // The cast runs after the base call, so a schema object of another type throws
         // InvalidCastException after the base part has already been refreshed.
         EvteTo.VimAutomation.Cloud.Schema.QueryResultAdminTaskRecordType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.QueryResultAdminTaskRecordType)schemaObjectData;
         this._name = schemaObject.name;
         this._status = schemaObject.status;
         // A false flag skips the assignment instead of clearing the field. A new record keeps
         // StartDate null, but a record repopulated with the flag false keeps the date from the
         // earlier call.
         if (schemaObject.startDateSpecified)
         {
            this._startDate = schemaObject.startDate;
         }
         if (schemaObject.endDateSpecified)
         {
            this._endDate = schemaObject.endDate;
         }
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public QueryResultAdminTaskRecord()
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

      public DateTime? StartDate
      {
         get
         {
            return _startDate;
         }

         set
         {
            _startDate = value;
         }
      }

      public DateTime? EndDate
      {
         get
         {
            return _endDate;
         }

         set
         {
            _endDate = value;
         }
      }

      #endregion
   }
}
