/*
 * Carries the text of an OVF message and moves it between the view and a Msg_Type schema object.
 * PopulateFromSchemaObject copies Value and calls AfterUpdateFromServer, and GetSchemaObject
 * creates a new Msg_Type holding the same Value.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A localizable message of an OVF section: the text and the id of its message.
   /// </summary>
   public class OvfMsg : SchemaConvertable
   {
      /// <summary>
      /// The message text; each fill overwrites it with the schema Value, null included.
      /// </summary>
      private string _value;

      #region Constructor
      internal OvfMsg(EvteTo.VimAutomation.Cloud.Schema.Msg_Type schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.Msg_Type schemaObject = (EvteTo.VimAutomation.Cloud.Schema.Msg_Type)schemaObjectData;
         this._value = schemaObject.Value;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public OvfMsg()
      {
      }
      #endregion

      #region Properties
      public string Value
      {
         get
         {
            return _value;
         }

         set
         {
            _value = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.Msg_Type tempVar = new EvteTo.VimAutomation.Cloud.Schema.Msg_Type();
         // Only Value is written; no other attribute of the message is set on the new Msg_Type.
         tempVar.Value = this.Value;
         return tempVar;
      }
   }
}
