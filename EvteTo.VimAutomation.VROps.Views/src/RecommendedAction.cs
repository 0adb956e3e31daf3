using System.Linq;
using System.Xml;
using Spring.Rest.Client;
using EvteTo.VimAutomation.VROps.Schema;

namespace EvteTo.VimAutomation.VROps.Views
{   
   [SchemaType(typeof (recommendedAction))]
   public  class RecommendedAction
      : ViewBase
   {
      /// <summary>
      /// This constructor fills the properties from the given schema object. The parameterless
      /// constructor leaves every property null.
      /// </summary>
      public RecommendedAction(IRestOperations client, recommendedAction schemaObject) : base(client)
      {         
         // The schema object must be non-null, because its fields are read directly. The base
         // fields are filled first, then this type's own fields.
         PopulateFromSchemaObject(schemaObject);
      }
      public RecommendedAction() : base() {}
      /// <summary>
      /// Populate the Plugin API object from the schema object
      /// </summary >
      /// <param name="schemaObject"></ param>
      protected void PopulateFromSchemaObject(recommendedAction schemaObject)
      {
         //include call to base type and populate method
         base.PopulateFromSchemaObject(schemaObject);

                  //populate all the properties
         ActionAdapterKindId = schemaObject.actionAdapterKindId;
         TargetAdapterKindId = schemaObject.targetAdapterKindId;
         TargetResourceKindId = schemaObject.targetResourceKindId;
         TargetMethod = schemaObject.targetMethod;
         // The arrays are assigned by reference and not copied, so the view and the schema object
         // share the same XML nodes.
         Any = schemaObject.Any;
         AnyAttr = schemaObject.AnyAttr;
      }

      /// <summary>
      /// Populate if schema object from  Plugin API objects 
      /// </summary >
      /// <param name="schemaObject"></ param>
      protected void PopulateSchemaObject(recommendedAction schemaObject)
      {
         //include call to base type and populate method
         base.PopulateSchemaObject(schemaObject);
         //populate all the properties
         schemaObject.actionAdapterKindId = ActionAdapterKindId;
         schemaObject.targetAdapterKindId = TargetAdapterKindId;
         schemaObject.targetResourceKindId = TargetResourceKindId;
         schemaObject.targetMethod = TargetMethod;
         schemaObject.Any = Any;
         schemaObject.AnyAttr = AnyAttr;
      }

      /// <summary>
      /// get schema object
      /// </summary>   
      protected override object ToSchemaObject()
      {
         // Each call builds a new schema object, so changes to it never flow back into this view.
         recommendedAction schemaObject = new recommendedAction();
         PopulateSchemaObject(schemaObject);
         return schemaObject;
      }

      public  string ActionAdapterKindId {get; set;}
      public  string TargetAdapterKindId {get; set;}
      public  string TargetResourceKindId {get; set;}
      public  string TargetMethod {get; set;}
      /// <summary>
      /// These hold extra XML elements and attributes that have no named property, so they carry
      /// over in both directions.
      /// </summary>
      public XmlElement [] Any {get; set;}
      public XmlAttribute [] AnyAttr {get; set;}
   }
}
