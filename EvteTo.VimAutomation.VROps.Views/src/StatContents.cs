/*
 * Wraps a list of StatContent views. Reading turns each schema statcontent element into a
 * StatContent tied to the same client, and ToSchemaObject turns them back into a new statContents.
 */
using System;
using EvteTo.VimAutomation.VROps.Schema;

namespace EvteTo.VimAutomation.VROps.Views
{
   [SchemaType(typeof(statContents))]
   public class StatContents : ViewBase
   {
      public StatContents(Spring.Rest.Client.IRestOperations client, statContents schemaObject)
         : base(client)
      {
         PopulateFromSchemaObject(schemaObject);
      }

      public StatContents()
      {

      }


      protected void PopulateFromSchemaObject(statContents schemaObject)
      {
         base.PopulateFromSchemaObject(schemaObject);
         // Each element goes through FromSchemaObject with this view's Client, so the child views
         // share it.
         this.Statcontent = ConvertArray(schemaObject.statcontent,
                x => FromSchemaObject<StatContent>(Client, x));

      }


      protected void PopulateSchemaObject(statContents schemaObject)
      {
         base.PopulateSchemaObject(schemaObject);
         // Each StatContent is turned back into its schema type, element by element.
         schemaObject.statcontent = ConvertArray(this.Statcontent, ToSchemaObject<statContent>);

      }

      protected override Object ToSchemaObject()
      {
         var schemaObject = new statContents();
         PopulateSchemaObject(schemaObject);
         return schemaObject;
      }

      public StatContent[] Statcontent { get; set; }
   }
}
