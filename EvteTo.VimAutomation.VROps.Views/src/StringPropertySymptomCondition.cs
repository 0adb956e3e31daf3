/*
 * Adds a string comparison value and an extra attribute array to PropertyCondition. The client
 * constructor passes the schema object to the PropertyCondition constructor first, then copies the
 * two added fields. ToSchemaObject writes the inherited fields and both added fields into a new
 * stringPropertySymptomCondition.
 */
using EvteTo.VimAutomation.VROps.Schema;
using System;
using System.Xml;

namespace EvteTo.VimAutomation.VROps.Views
{
   [SchemaType(typeof(stringPropertySymptomCondition))]
   public class StringPropertySymptomCondition : PropertyCondition
   {
      public StringPropertySymptomCondition(Spring.Rest.Client.IRestOperations client, stringPropertySymptomCondition schemaObject)
         : base(client, schemaObject)
      {
         PopulateFromSchemaObject(schemaObject);
      }

      public StringPropertySymptomCondition()
      {

      }


      protected void PopulateFromSchemaObject(stringPropertySymptomCondition schemaObject)
      {
         // The base overload handles the inherited condition fields before the two added fields
         // are copied.
         base.PopulateFromSchemaObject(schemaObject);
         this.StringValue = schemaObject.stringValue;
         this.AnyAttr2 = schemaObject.AnyAttr2;



      }


      protected void PopulateSchemaObject(stringPropertySymptomCondition schemaObject)
      {
         // Inherited fields are written through the base overload, then the string value and
         // attributes.
         base.PopulateSchemaObject(schemaObject);
         schemaObject.stringValue = this.StringValue;
         schemaObject.AnyAttr2 = this.AnyAttr2;



      }

      protected override Object ToSchemaObject()
      {
         var schemaObject = new stringPropertySymptomCondition();
         PopulateSchemaObject(schemaObject);
         return schemaObject;
      }

      public string StringValue { get; set; }
      public XmlAttribute[] AnyAttr2 { get; set; }
   }
}
