/*
 * Holds a list of StatKey views. Reading turns each schema statkey element into a StatKey tied to
 * the same client, and ToSchemaObject turns the list back into a new statKeyList.
 */
using System;
using EvteTo.VimAutomation.VROps.Schema;

namespace EvteTo.VimAutomation.VROps.Views
{
   [SchemaType(typeof(statKeyList))]
   public class StatKeyList : ViewBase
   {
      public StatKeyList(Spring.Rest.Client.IRestOperations client, statKeyList schemaObject)
         : base(client)
      {
         PopulateFromSchemaObject(schemaObject);
      }

      public StatKeyList()
      {

      }


      protected void PopulateFromSchemaObject(statKeyList schemaObject)
      {
         base.PopulateFromSchemaObject(schemaObject);
         // ConvertArray applies the lambda to each schema element, so the views keep the schema
         // order.
         this.Statkey = ConvertArray(schemaObject.statkey,
                x => FromSchemaObject<StatKey>(Client, x));

      }


      protected void PopulateSchemaObject(statKeyList schemaObject)
      {
         base.PopulateSchemaObject(schemaObject);
         // Each StatKey is turned back into a schema statKey, element by element.
         schemaObject.statkey = ConvertArray(this.Statkey, ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.statKey>);

      }

      protected override Object ToSchemaObject()
      {
         var schemaObject = new statKeyList();
         PopulateSchemaObject(schemaObject);
         return schemaObject;
      }

      public StatKey[] Statkey { get; set; }
   }
}
