/*
 * Maps a symptom set between its schema object and this view, on top of BaseSymptomSet, which
 * holds the shared fields. In each direction the base class copies its part first, with the object
 * cast to the base schema type. Then the eight fields declared here are copied one to one, with no
 * conversion, because they are plain strings, a string array, a double and a flag.
 */
using System;
using Spring.Http;
using Spring.Rest.Client;
using EvteTo.VimAutomation.VROps.Schema;


namespace EvteTo.VimAutomation.VROps.Views
{
    [SchemaType(typeof(Schema.symptomSet))]
    public class SymptomSet : BaseSymptomSet
    {
        public SymptomSet(IRestOperations client, Schema.symptomSet schemaObject)
            : base(client, (Schema.baseSymptomSet) schemaObject)
        {
            PopulateFromSchemaObject(schemaObject);
        }
        public SymptomSet()
        {
        }

        protected void PopulateFromSchemaObject(Schema.symptomSet schemaObject)
        {
            base.PopulateFromSchemaObject((Schema.baseSymptomSet) schemaObject);
            this.SymptomDefinitionIds = schemaObject.symptomDefinitionIds;
            this.Relation = schemaObject.relation;
            this.Aggregation = schemaObject.aggregation;
            this.SymptomSetOperator = schemaObject.symptomSetOperator;
            this.PopulationOperator = schemaObject.populationOperator;
            this.TraversalSpecType = schemaObject.traversalSpecType;
            this.Value = schemaObject.value;
            this.ValueSpecified = schemaObject.valueSpecified;
        }
        protected void PopulateSchemaObject(Schema.symptomSet schemaObject)
        {
            base.PopulateSchemaObject((Schema.baseSymptomSet) schemaObject);
            schemaObject.symptomDefinitionIds = this.SymptomDefinitionIds;
            schemaObject.relation = this.Relation;
            schemaObject.aggregation = this.Aggregation;
            schemaObject.symptomSetOperator = this.SymptomSetOperator;
            schemaObject.populationOperator = this.PopulationOperator;
            schemaObject.traversalSpecType = this.TraversalSpecType;
            schemaObject.value = this.Value;
            schemaObject.valueSpecified = this.ValueSpecified;
        }
        protected override object ToSchemaObject()
        {
            var retval = new Schema.symptomSet();
            this.PopulateSchemaObject(retval);
            return retval;

        }

        /// <summary>
        /// Arrays are assigned by reference in both directions, so the view and the schema object
        /// share this array, and changing an element in one shows in the other.
        /// </summary>
        public System.String[] SymptomDefinitionIds { get; set; }
        public System.String Relation { get; set; }
        public System.String Aggregation { get; set; }
        public System.String SymptomSetOperator { get; set; }
        public System.String PopulationOperator { get; set; }
        public System.String TraversalSpecType { get; set; }
        /// <summary>
        /// Value is a plain double whose default is 0, so it cannot mark itself as absent.
        /// ValueSpecified carries that fact, and the two must be copied together, as both populate
        /// methods do.
        /// </summary>
        public System.Double Value { get; set; }
        public System.Boolean ValueSpecified { get; set; }
    }
}
