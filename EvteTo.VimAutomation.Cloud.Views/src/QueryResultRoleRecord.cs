/*
 * Holds one role row of a query result, filled from its schema type after the base part and
 * finished with AfterUpdateFromServer.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// One role row of a query.
   /// </summary>
   public class QueryResultRoleRecord : QueryResultRecord
   {
      private string _name;
      /// <summary>
      /// Null until a populate sees isReadOnlySpecified set; null is not the same as false here.
      /// </summary>
      private bool? _isReadOnly;

      #region Constructor
      internal QueryResultRoleRecord(EvteTo.VimAutomation.Cloud.Schema.QueryResultRoleRecordType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         // The inherited part is filled before the name and flag are copied.
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // The cast throws InvalidCastException if the object is any other schema type.
         EvteTo.VimAutomation.Cloud.Schema.QueryResultRoleRecordType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.QueryResultRoleRecordType)schemaObjectData;
         this._name = schemaObject.name;
         // Example: isReadOnlySpecified true with isReadOnly true gives IsReadOnly true; without
         // the flag the field keeps null or an earlier value.
         if (schemaObject.isReadOnlySpecified)
         {
            this._isReadOnly = schemaObject.isReadOnly;
         }
         // Runs after both fields are assigned.
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public QueryResultRoleRecord()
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

      public bool? IsReadOnly
      {
         get
         {
            return _isReadOnly;
         }

         set
         {
            _isReadOnly = value;
         }
      }

      #endregion
   }
}
