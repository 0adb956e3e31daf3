/*
 * Maps the condition schema object to a view with no fields of its own. Both populate steps only
 * call the ViewBase versions, and ToSchemaObject still creates a condition instance, so that
 * schema type is kept on the way out.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// Base of the conditions of a symptom state.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.condition))]
    public class Condition : ViewBase {

        public Condition(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.condition schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public Condition() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.condition schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.condition schemaObject) {
            base.PopulateSchemaObject(schemaObject);
        }

        protected override object ToSchemaObject() {
            var _condition = new EvteTo.VimAutomation.VROps.Schema.condition();
            PopulateSchemaObject(_condition);
            return _condition;
        }
    }
}
