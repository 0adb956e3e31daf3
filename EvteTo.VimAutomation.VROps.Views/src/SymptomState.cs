/*
 * Converts a symptom's state between its schema form and this view: the condition that must hold
 * for the symptom to be active, its severity, and any extra XML. PopulateFromSchemaObject fills
 * the base resource fields, then turns the schema condition into a Condition view that carries
 * this object's Client. PopulateSchemaObject and ToSchemaObject run the reverse into a new schema
 * object.
 */
using System;
using Spring.Http;
using Spring.Rest.Client;
using EvteTo.VimAutomation.VROps.Schema;
using System.Xml;


namespace EvteTo.VimAutomation.VROps.Views
{
    /// <summary>
    ///
    ///
    ///        SymptomState objecct contains the list of conditions which
    ///        must be satisfied for the symptom to be active.Currently
    ///        there is only a single condition.
    ///    
    ///
    /// </summary>

    [SchemaType(typeof(Schema.symptomState))]
    public class SymptomState : ViewBase
    {
        public SymptomState(IRestOperations client, Schema.symptomState schemaObject)
            : base(client)
        {
            PopulateFromSchemaObject(schemaObject);
        }
        public SymptomState()
        {
        }

        protected void PopulateFromSchemaObject(Schema.symptomState schemaObject)
        {
            base.PopulateFromSchemaObject((Schema.resource)schemaObject);
            this.Condition = ViewBase.FromSchemaObject<Views.Condition>(Client, schemaObject.condition);
            // Any and AnyAttr are raw XML elements and attributes, copied across untouched in both
            // directions, so whatever they hold survives a read followed by a write.
            this.Any = schemaObject.Any;
            this.Severity = schemaObject.severity;
            this.AnyAttr = schemaObject.AnyAttr;
        }
        protected void PopulateSchemaObject(Schema.symptomState schemaObject)
        {
            base.PopulateSchemaObject((Schema.resource)schemaObject);
            schemaObject.condition = ViewBase.ToSchemaObject<Schema.condition>(this.Condition);
            schemaObject.Any = this.Any;
            schemaObject.severity = this.Severity;
            schemaObject.AnyAttr = this.AnyAttr;
        }
        protected override object ToSchemaObject()
        {
            var retval = new Schema.symptomState();
            this.PopulateSchemaObject(retval);
            return retval;

        }

        public Views.Condition Condition { get; set; }
        public System.Xml.XmlElement[] Any { get; set; }
        /// <summary>
        /// Severity is a free string, and nothing here checks its value.
        /// </summary>
        public System.String Severity { get; set; }
        public System.Xml.XmlAttribute[] AnyAttr { get; set; }
    }
}
