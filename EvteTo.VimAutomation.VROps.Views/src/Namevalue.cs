/*
 * Holds one name and one value string and copies them to and from a namevalue wire object, each
 * direction after the base step. ToSchemaObject returns a new namevalue built this way.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// Name and value pair.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.namevalue))]
    public class Namevalue : ViewBase {

        public Namevalue(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.namevalue schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public Namevalue() {}

        /// <summary>
        /// Both strings are copied unchanged; a null or empty name is kept as it is.
        /// </summary>
        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.namevalue schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            Name = schemaObject.name;
            Value = schemaObject.value;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.namevalue schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.name = Name;
            schemaObject.value = Value;
        }

        protected override object ToSchemaObject() {
            var _namevalue = new EvteTo.VimAutomation.VROps.Schema.namevalue();
            PopulateSchemaObject(_namevalue);
            return _namevalue;
        }

        /// <summary>
        /// Name and Value are independent strings; nothing here ties a name to one value.
        /// </summary>
        public String Name {get;set;}
        public String Value {get;set;}
    }
}
