/*
 * Holds an OVF content element's id and its Info and Name messages, and converts them between the
 * view and a Content_Type schema object. PopulateFromSchemaObject copies the id, turns Info and
 * Name into OvfMsg views and then calls AfterUpdateFromServer. GetSchemaObject builds a new
 * Content_Type, copies the id and converts each message back only when it is set.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// An OVF content element: a virtual system or a collection.
   /// </summary>
   public class OvfContent : SchemaConvertable
   {
      /// <summary>
      /// Copied as is from the schema id attribute.
      /// </summary>
      private string _id;
      private OvfMsg _info;
      private OvfMsg _name;

      #region Constructor
      internal OvfContent(EvteTo.VimAutomation.Cloud.Schema.Content_Type schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.Content_Type schemaObject = (EvteTo.VimAutomation.Cloud.Schema.Content_Type)schemaObjectData;
         // All three fields are assigned on every call, so values set earlier through the
         // properties are replaced, null included.
         this._id = schemaObject.id;
         this._info = SchemaConvertable.ConvertFromSchemaObject<OvfMsg>(schemaObject.Info, client);
         this._name = SchemaConvertable.ConvertFromSchemaObject<OvfMsg>(schemaObject.Name, client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public OvfContent()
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

      public OvfMsg Info
      {
         get
         {
            return _info;
         }

         set
         {
            _info = value;
         }
      }

      public OvfMsg Name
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

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.Content_Type tempVar = new EvteTo.VimAutomation.Cloud.Schema.Content_Type();
         tempVar.id = this.Id;
         // A null message leaves the schema property unset instead of calling GetSchemaObject on
         // null.
         if (this.Info != null)
         {
            tempVar.Info = (EvteTo.VimAutomation.Cloud.Schema.Msg_Type)this.Info.GetSchemaObject();
         }
         if (this.Name != null)
         {
            tempVar.Name = (EvteTo.VimAutomation.Cloud.Schema.Msg_Type)this.Name.GetSchemaObject();
         }
         return tempVar;
      }
   }
}
