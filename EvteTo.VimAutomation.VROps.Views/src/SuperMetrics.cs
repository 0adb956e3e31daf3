/*
 * Represents a page of super metric results, holding paging information, links and an array of
 * SuperMetric views. It converts to and from the schema superMetrics type. When a schema object is
 * read, each nested piece becomes its own view bound to this object's Client, so contained
 * SuperMetric items can make their delete and update calls with it. Writing reverses each
 * conversion into a fresh superMetrics.
 */
using Spring.Http;
using Spring.Rest.Client;

using SchemaObject = EvteTo.VimAutomation.VROps.Schema.superMetrics;

namespace EvteTo.VimAutomation.VROps.Views

{
   [SchemaType(typeof(EvteTo.VimAutomation.VROps.Schema.superMetrics ))]
   public class SuperMetrics : ViewBase
   {
      public SuperMetrics
      (
         Spring.Rest.Client.IRestOperations client,
         EvteTo.VimAutomation.VROps.Schema.superMetrics schemaObject
      )
         : base(client)
      {
         PopulateFromSchemaObject(schemaObject);
      }

      public SuperMetrics() {}


      protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.superMetrics schemaObject)
      {
         base.PopulateFromSchemaObject(schemaObject);



      // Client is passed down here, so it must already be set; the client-taking constructor
      // ensures that by calling the base first.
      PageInfo = ViewBase.FromSchemaObject<EvteTo.VimAutomation.VROps.Views.PageInfo>(Client, schemaObject.pageInfo);
      Links = ViewBase.ConvertArray(schemaObject.links, x => ViewBase.FromSchemaObject<EvteTo.VimAutomation.VROps.Views.LinkTag>(Client, x));
      // Each element of the schema array becomes a separate SuperMetric, built through that
      // class's own population path.
      Supermetric = ViewBase.ConvertArray(schemaObject.supermetric, x => ViewBase.FromSchemaObject<EvteTo.VimAutomation.VROps.Views.SuperMetric>(Client, x));

      }

      protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.superMetrics schemaObject)
      {
         base.PopulateSchemaObject(schemaObject);



      // Each property uses the helper suited to its shape: a single-object conversion for
      // PageInfo, and element-by-element array conversion for Links and Supermetric.
      schemaObject.pageInfo = ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.pageInfo>(this.PageInfo);
      schemaObject.links = ViewBase.ConvertArray<EvteTo.VimAutomation.VROps.Views.LinkTag, EvteTo.VimAutomation.VROps.Schema.linkTag>(Links, ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.linkTag>);
      schemaObject.supermetric = ViewBase.ConvertArray<EvteTo.VimAutomation.VROps.Views.SuperMetric, EvteTo.VimAutomation.VROps.Schema.superMetric>(Supermetric, ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.superMetric>);

      }

      protected override object ToSchemaObject()
      {
         EvteTo.VimAutomation.VROps.Schema.superMetrics schemaObject = new EvteTo.VimAutomation.VROps.Schema.superMetrics();
         PopulateSchemaObject(schemaObject);
         return schemaObject;
      }


      
    public PageInfo PageInfo { get; set; }
    public LinkTag[] Links { get; set; }
    public SuperMetric[] Supermetric { get; set; }



   }
}
