/*
 * Carries a single key string between the schema statKey type and a view. Stat and StatKeyList
 * build it from schema data and turn it back into a schema statKey.
 */
using EvteTo.VimAutomation.VROps.Schema;
using System;

namespace EvteTo.VimAutomation.VROps.Views
{
   [SchemaType(typeof(statKey))]
   public class StatKey : ViewBase
   {
      public StatKey(Spring.Rest.Client.IRestOperations client, statKey schemaObject)
         : base(client)
      {
         PopulateFromSchemaObject(schemaObject);
      }

      public StatKey()
      {

      }


      protected void PopulateFromSchemaObject(statKey schemaObject)
      {
         // The base overload fills inherited fields, and then the key is copied across.
         base.PopulateFromSchemaObject(schemaObject);
         this.Key = schemaObject.key;



      }


      protected void PopulateSchemaObject(statKey schemaObject)
      {
         base.PopulateSchemaObject(schemaObject);
         // The key string is assigned as is, with no check or change.
         schemaObject.key = this.Key;



      }

      protected override Object ToSchemaObject()
      {
         var schemaObject = new statKey();
         PopulateSchemaObject(schemaObject);
         return schemaObject;
      }

      public string Key { get; set; }
   }
}
