/*
 * Maps the baseSymptomSet schema object to a view that declares no fields of its own. Both
 * populate steps only delegate to ViewBase, so whatever the base copies is all that crosses in
 * either direction. ToSchemaObject still creates a baseSymptomSet instance, so that schema type is
 * kept when the view is sent back.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// Base of the symptom sets of an alert definition state.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.baseSymptomSet))]
    public class BaseSymptomSet : ViewBase {

        public BaseSymptomSet(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.baseSymptomSet schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public BaseSymptomSet() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.baseSymptomSet schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.baseSymptomSet schemaObject) {
            base.PopulateSchemaObject(schemaObject);
        }

        protected override object ToSchemaObject() {
            var _baseSymptomSet = new EvteTo.VimAutomation.VROps.Schema.baseSymptomSet();
            PopulateSchemaObject(_baseSymptomSet);
            return _baseSymptomSet;
        }
    }
}
