/*
 * Holds one symptom record as a data-only view with no REST operations, converting to and from the
 * schema symptom type. Scalar fields, including the three Int64 time stamps and the Kpi flag, are
 * copied as they are. Extension and Links are turned into views bound to Client and converted back
 * on the way out.
 */
using System;
using System.Xml;

using Spring.Http;
using Spring.Rest.Client;

using SchemaObject = EvteTo.VimAutomation.VROps.Schema.symptom;

namespace EvteTo.VimAutomation.VROps.Views

{
   [SchemaType(typeof(EvteTo.VimAutomation.VROps.Schema.symptom ))]
   public class Symptom : ViewBase
   {
      /// <summary>
      /// The client reaches the base before population, which the nested Extension and Links
      /// conversions need.
      /// </summary>
      public Symptom
      (
         Spring.Rest.Client.IRestOperations client,
         EvteTo.VimAutomation.VROps.Schema.symptom schemaObject
      )
         : base(client)
      {
         PopulateFromSchemaObject(schemaObject);
      }

      public Symptom() {}


      protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.symptom schemaObject)
      {
         // The schema object must be non-null; base fields are copied before this type's own.
         base.PopulateFromSchemaObject(schemaObject);



      ResourceId = schemaObject.resourceId;
      // The times stay raw Int64 values; nothing here converts them or checks a unit or range.
      StartTimeUTC = schemaObject.startTimeUTC;
      UpdateTimeUTC = schemaObject.updateTimeUTC;
      CancelTimeUTC = schemaObject.cancelTimeUTC;
      SymptomCriticality = schemaObject.symptomCriticality;
      SymptomDefinitionId = schemaObject.symptomDefinitionId;
      Message = schemaObject.message;
      // The nested extension becomes its own view created with this object's Client.
      Extension = ViewBase.FromSchemaObject<EvteTo.VimAutomation.VROps.Views.Extension>(Client, schemaObject.@extension);
      Links = ViewBase.ConvertArray(schemaObject.links, x => ViewBase.FromSchemaObject<EvteTo.VimAutomation.VROps.Views.LinkTag>(Client, x));
      // The Any and AnyAttr arrays are shared by reference with the schema object, not copied.
      Any = schemaObject.Any;
      Id = schemaObject.id;
      Kpi = schemaObject.kpi;
      AnyAttr = schemaObject.AnyAttr;


      }

      protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.symptom schemaObject)
      {
         // Mirrors PopulateFromSchemaObject, so every field read there must also be written here
         // to survive a round trip.
         base.PopulateSchemaObject(schemaObject);


      schemaObject.resourceId = ResourceId;
      schemaObject.startTimeUTC = StartTimeUTC;
      schemaObject.updateTimeUTC = UpdateTimeUTC;
      schemaObject.cancelTimeUTC = CancelTimeUTC;
      schemaObject.symptomCriticality = SymptomCriticality;
      schemaObject.symptomDefinitionId = SymptomDefinitionId;
      schemaObject.message = Message;
      schemaObject.@extension = ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.@extension>(this.Extension);
      schemaObject.links = ViewBase.ConvertArray<EvteTo.VimAutomation.VROps.Views.LinkTag, EvteTo.VimAutomation.VROps.Schema.linkTag>(Links, ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.linkTag>);
      schemaObject.Any = Any;
      schemaObject.id = Id;
      schemaObject.kpi = Kpi;
      schemaObject.AnyAttr = AnyAttr;

      }

      protected override object ToSchemaObject()
      {
         // A fresh schema symptom is built and filled on each conversion.
         EvteTo.VimAutomation.VROps.Schema.symptom schemaObject = new EvteTo.VimAutomation.VROps.Schema.symptom();
         PopulateSchemaObject(schemaObject);
         return schemaObject;
      }


      
    public String ResourceId { get; set; }
    public Int64 StartTimeUTC { get; set; }
    public Int64 UpdateTimeUTC { get; set; }
    public Int64 CancelTimeUTC { get; set; }
    public String SymptomCriticality { get; set; }
    public String SymptomDefinitionId { get; set; }
    public String Message { get; set; }
    public Extension Extension { get; set; }
    public LinkTag[] Links { get; set; }
    
    public XmlElement[] Any { get; set; }
    
    public String Id { get; set; }
    public Boolean Kpi { get; set; }
    
    public XmlAttribute[] AnyAttr { get; set; }



   }
}
