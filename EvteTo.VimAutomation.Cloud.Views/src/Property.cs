/*
 * Wraps a property of an OVF product section with no fields of its own. Population only runs the
 * base class and then AfterUpdateFromServer.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A property of an OVF product section.
   /// </summary>
   public class Property : SchemaConvertable
   {
      #region Constructor
      internal Property(EvteTo.VimAutomation.Cloud.Schema.PropertyType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// There is nothing type-specific to read, so the base population followed by
      /// AfterUpdateFromServer is the whole job.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public Property()
      {
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.PropertyType tempVar = new EvteTo.VimAutomation.Cloud.Schema.PropertyType();
         return tempVar;
      }
   }
}
