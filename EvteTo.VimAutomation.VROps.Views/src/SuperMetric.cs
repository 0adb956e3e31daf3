/*
 * Wraps a super metric record as a view: identifier, name, formula, description and unmodeled XML
 * content. It copies itself to and from the schema superMetric type and calls the REST endpoints
 * for that record. The client-taking constructor fills the properties from a schema object, and
 * ToSchemaObject goes the other way by building and filling a fresh superMetric. Delete puts the
 * current Id into the path of ./api/supermetrics/{id}. Update sends the whole object as the PUT
 * body to ./api/supermetrics and returns a new view built from the reply.
 */
using System;
using System.Xml;
using System.Threading;
using System.Threading.Tasks;

using Spring.Http;
using Spring.Rest.Client;

using SchemaObject = EvteTo.VimAutomation.VROps.Schema.superMetric;

namespace EvteTo.VimAutomation.VROps.Views

{
   [SchemaType(typeof(EvteTo.VimAutomation.VROps.Schema.superMetric ))]
   public class SuperMetric : ViewBase
   {
      /// <summary>
      /// The base constructor receives the client before any field is copied, so Client is set
      /// while PopulateFromSchemaObject runs.
      /// </summary>
      public SuperMetric
      (
         Spring.Rest.Client.IRestOperations client,
         EvteTo.VimAutomation.VROps.Schema.superMetric schemaObject
      )
         : base(client)
      {
         PopulateFromSchemaObject(schemaObject);
      }

      /// <summary>
      /// Leaves every property at its default and passes no client to the base constructor.
      /// </summary>
      public SuperMetric() {}


      protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.superMetric schemaObject)
      {
         // Base fields are copied first, then this type's own. The schema object must not be null,
         // because its members are read directly below.
         base.PopulateFromSchemaObject(schemaObject);



      Id = schemaObject.id;
      Name = schemaObject.name;
      Formula = schemaObject.formula;
      Description = schemaObject.description;
      // Any and AnyAttr are array assignments, so the view and the schema object share the same
      // arrays rather than copies.
      Any = schemaObject.Any;
      AnyAttr = schemaObject.AnyAttr;


      }

      protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.superMetric schemaObject)
      {
         base.PopulateSchemaObject(schemaObject);



      // Mirrors PopulateFromSchemaObject field for field. A field added to one and not the other
      // is lost on a round trip.
      schemaObject.id = Id;
      schemaObject.name = Name;
      schemaObject.formula = Formula;
      schemaObject.description = Description;
      schemaObject.Any = Any;
      schemaObject.AnyAttr = AnyAttr;


      }

      protected override object ToSchemaObject()
      {
         // A new schema object is built on each call, so repeated conversions share nothing but
         // the Any and AnyAttr arrays.
         EvteTo.VimAutomation.VROps.Schema.superMetric schemaObject = new EvteTo.VimAutomation.VROps.Schema.superMetric();
         PopulateSchemaObject(schemaObject);
         return schemaObject;
      }


      
    public String Id { get; set; }
    public String Name { get; set; }
    public String Formula { get; set; }
    public String Description { get; set; }
    
    public XmlElement[] Any { get; set; }
    
    public XmlAttribute[] AnyAttr { get; set; }


      
   
#region "Operation: Delete"


    [EmitterInfo("Operation", "Delete")]
    [EmitterInfo("Href", "/api/supermetrics/{id}")]
    public void DeleteSuperMetric()
    {
      ViewBase.Params  parameters = new ViewBase.Params();
      // Registers Id under the name id, matching the {id} placeholder in the request path.
      ViewBase.AddTemplateArgument(parameters, "id", Id);

         // No body is sent and the reply is discarded.
         Exchange("./api/supermetrics/{id}", HttpMethod.DELETE, null, parameters);
      return;
    }
    

    [EmitterInfo("Operation", "Delete")]
    [EmitterInfo("Href", "/api/supermetrics/{id}")]
    public async Task DeleteSuperMetricAsync
    (
       CancellationToken cancellationToken
    )
    {
      ViewBase.Params  parameters = new ViewBase.Params();
      ViewBase.AddTemplateArgument(parameters, "id", Id);
      // Same request as DeleteSuperMetric, awaited with the caller's cancellation token.
      await ExchangeAsync("./api/supermetrics/{id}", HttpMethod.DELETE, null, parameters, cancellationToken);
      return;
    }
    

    [EmitterInfo("Operation", "Delete")]
    [EmitterInfo("Href", "/api/supermetrics/{id}")]
    public async Task DeleteSuperMetricAsync()
    {
      ViewBase.Params  parameters = new ViewBase.Params();
      ViewBase.AddTemplateArgument(parameters, "id", Id);
      // Same request again, without a cancellation token.
      await ExchangeAsync("./api/supermetrics/{id}", HttpMethod.DELETE, null, parameters);
      return;
    }
    

#endregion

   
#region "Operation: Put"


    [EmitterInfo("Operation", "Put")]
    [EmitterInfo("Href", "/api/supermetrics")]
    public EvteTo.VimAutomation.VROps.Views.SuperMetric UpdateSuperMetric()
    {
      ViewBase.Params  parameters = new ViewBase.Params();

      // The PUT path has no id, so the record's Id travels only inside the serialized body. The
      // reply becomes a new SuperMetric bound to the same Client, and this instance's properties
      // are not reassigned from it.
      return ViewBase.FromSchemaObject<EvteTo.VimAutomation.VROps.Views.SuperMetric>(Client, ExchangeForMessage<EvteTo.VimAutomation.VROps.Schema.superMetric>("./api/supermetrics", HttpMethod.PUT, ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.superMetric>(this), parameters));

    }
    

    [EmitterInfo("Operation", "Put")]
    [EmitterInfo("Href", "/api/supermetrics")]
    public async Task<EvteTo.VimAutomation.VROps.Views.SuperMetric> UpdateSuperMetricAsync
    (
       CancellationToken cancellationToken
    )
    {
      ViewBase.Params  parameters = new ViewBase.Params();

      // Client is read before the await, so the returned view uses the client captured when the
      // call started.
      IRestOperations client = Client;
      EvteTo.VimAutomation.VROps.Schema.superMetric schemaObject = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.superMetric>("./api/supermetrics", HttpMethod.PUT, ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.superMetric>(this), parameters, cancellationToken);
      return ViewBase.FromSchemaObject<EvteTo.VimAutomation.VROps.Views.SuperMetric>(client, schemaObject);
    }
    

    [EmitterInfo("Operation", "Put")]
    [EmitterInfo("Href", "/api/supermetrics")]
    public async Task<EvteTo.VimAutomation.VROps.Views.SuperMetric> UpdateSuperMetricAsync()
    {
      ViewBase.Params  parameters = new ViewBase.Params();

      IRestOperations client = Client;
      // Same as the token overload, just without cancellation.
      EvteTo.VimAutomation.VROps.Schema.superMetric schemaObject = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.superMetric>("./api/supermetrics", HttpMethod.PUT, ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.superMetric>(this), parameters);
      return ViewBase.FromSchemaObject<EvteTo.VimAutomation.VROps.Views.SuperMetric>(client, schemaObject);
    }
    

#endregion




   }
}
