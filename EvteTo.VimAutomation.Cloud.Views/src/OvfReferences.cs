/*
 * Converts the file references element of an OVF envelope between the view and References_Type.
 * The view declares no fields of its own, so filling runs only the base step and
 * AfterUpdateFromServer.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The file references of an OVF envelope.
   /// </summary>
   public class OvfReferences : SchemaConvertable
   {
      #region Constructor
      internal OvfReferences(EvteTo.VimAutomation.Cloud.Schema.References_Type schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public OvfReferences()
      {
      }
      #endregion

      internal override object GetSchemaObject()
      {
         // Nothing is copied onto the new References_Type, since this class declares no values of
         // its own to write.
         EvteTo.VimAutomation.Cloud.Schema.References_Type tempVar = new EvteTo.VimAutomation.Cloud.Schema.References_Type();
         return tempVar;
      }
   }
}
