/*
 * Holds a list of Stat views. Reading turns each schema stat element into a Stat tied to the same
 * client, and ToSchemaObject turns the list back into a new statList.
 */
using System;
using EvteTo.VimAutomation.VROps.Schema;

namespace EvteTo.VimAutomation.VROps.Views
{
   [SchemaType(typeof(statList))]
   public class StatList : ViewBase
   {
      public StatList(Spring.Rest.Client.IRestOperations client, statList schemaObject)
         : base(client)
      {
         PopulateFromSchemaObject(schemaObject);
      }

      public StatList()
      {

      }


      protected void PopulateFromSchemaObject(statList schemaObject)
      {
         base.PopulateFromSchemaObject(schemaObject);
         // Each element becomes a full Stat view, which also converts its own key, interval unit
         // and links.
         this.Stat = ConvertArray(schemaObject.stat,
                x => FromSchemaObject<Stat>(Client, x));

      }


      protected void PopulateSchemaObject(statList schemaObject)
      {
         base.PopulateSchemaObject(schemaObject);
         // Each Stat is turned back into a schema stat, element by element.
         schemaObject.stat = ConvertArray(this.Stat, ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.stat>);

      }

      protected override Object ToSchemaObject()
      {
         var schemaObject = new statList();
         PopulateSchemaObject(schemaObject);
         return schemaObject;
      }

      public Stat[] Stat { get; set; }
   }
}
