/*
 * Holds one network pool row of a query result, filled from its schema type after the base part
 * and finished with AfterUpdateFromServer.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// One network pool row of a query.
   /// </summary>
   public class QueryResultNetworkPoolRecord : QueryResultRecord
   {
      private string _name;
      /// <summary>
      /// Null until a populate sees isBusySpecified set, so null is distinct from false.
      /// </summary>
      private bool? _isBusy;

      #region Constructor
      internal QueryResultNetworkPoolRecord(EvteTo.VimAutomation.Cloud.Schema.QueryResultNetworkPoolRecordType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         // Base population runs before this type's two fields are copied.
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // The cast throws InvalidCastException for any other schema type.
         EvteTo.VimAutomation.Cloud.Schema.QueryResultNetworkPoolRecordType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.QueryResultNetworkPoolRecordType)schemaObjectData;
         this._name = schemaObject.name;
         // Example: isBusySpecified false leaves IsBusy null on a fresh record, or keeps the value
         // an earlier populate stored.
         if (schemaObject.isBusySpecified)
         {
            this._isBusy = schemaObject.isBusy;
         }
         // Kept last so it sees both fields already assigned.
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public QueryResultNetworkPoolRecord()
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

      #endregion
   }
}
