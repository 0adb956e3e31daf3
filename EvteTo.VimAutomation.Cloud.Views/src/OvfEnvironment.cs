/*
 * Holds the id of a virtual machine's OVF environment and converts it to and from an
 * Environment_Type schema object. PopulateFromSchemaObject copies the id and then calls
 * AfterUpdateFromServer; GetSchemaObject builds a new schema object that holds only that id.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// OVF environment of a virtual machine.
   /// </summary>
   public class OvfEnvironment : SchemaConvertable
   {
      private string _id;

      #region Constructor
      internal OvfEnvironment(EvteTo.VimAutomation.Cloud.Schema.Environment_Type schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.Environment_Type schemaObject = (EvteTo.VimAutomation.Cloud.Schema.Environment_Type)schemaObjectData;
         // Only the id attribute is carried over, and each fill replaces any value set through Id.
         this._id = schemaObject.id;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public OvfEnvironment()
      {
      }
      #endregion

      #region Properties
      public string Id
      {
         get
         {
            return _id;
         }

         set
         {
            _id = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.Environment_Type tempVar = new EvteTo.VimAutomation.Cloud.Schema.Environment_Type();
         // Nothing else goes into the new schema object, so a round trip through this view keeps
         // only the id.
         tempVar.id = this.Id;
         return tempVar;
      }
   }
}
