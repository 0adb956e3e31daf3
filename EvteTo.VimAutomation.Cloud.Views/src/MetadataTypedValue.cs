/*
 * Abstract base for typed metadata value views. It adds no fields, and its population only defers
 * to SchemaConvertable before calling AfterUpdateFromServer.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Base of the typed metadata values.
   /// </summary>
   public abstract class MetadataTypedValue : SchemaConvertable
   {
      #region Constructor
      internal MetadataTypedValue(EvteTo.VimAutomation.Cloud.Schema.MetadataTypedValue schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         // PopulateFromSchemaObject is virtual, so in a derived view this call reaches the derived
         // override before the derived constructor body runs.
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
      public MetadataTypedValue()
      {
      }
      #endregion
   }
}
