using System;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// Base of the conditions that compare a property of a resource; it has no wire type of its
    /// own, so it carries no SchemaTypeAttribute and is reached only through its derived views.
    /// </summary>
    public class PropertyCondition : Condition {

        public PropertyCondition(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.condition schemaObject) : base(client, schemaObject) {
            PopulateFromSchemaObject(schemaObject);
        }

        public PropertyCondition() {}

        protected new void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.condition schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
        }

        protected new void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.condition schemaObject) {
            base.PopulateSchemaObject(schemaObject);
        }
    }
}
