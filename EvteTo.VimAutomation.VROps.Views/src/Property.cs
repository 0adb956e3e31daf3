/*
 * Carries the name and value strings of one property wire object and copies them both ways, each
 * after the base step. ToSchemaObject returns a new property object built through
 * PopulateSchemaObject.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// One property of a resource: name and value.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.property))]
    public class Property : ViewBase {

        public Property(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.property schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public Property() {}

        /// <summary>
        /// Strings pass unchanged; null stays null.
        /// </summary>
        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.property schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            Name = schemaObject.name;
            Value = schemaObject.value;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.property schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.name = Name;
            schemaObject.value = Value;
        }

        protected override object ToSchemaObject() {
            var _property = new EvteTo.VimAutomation.VROps.Schema.property();
            PopulateSchemaObject(_property);
            return _property;
        }

        /// <summary>
        /// Value is always a string, so any number or date in it stays text for callers to parse.
        /// </summary>
        public String Name {get;set;}
        public String Value {get;set;}
    }
}
