/*
 * Wraps an extension wire object whose content is only the child XML elements in Any. Unlike the
 * other raw-XML views here it has no AnyAttr, so this view carries no attributes. Reading and
 * writing each run the base step first and then copy Any.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// Extension point: elements the schema does not name.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.@extension))]
    public class Extension : ViewBase {

        public Extension(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.@extension schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public Extension() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.@extension schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            Any = schemaObject.Any;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.@extension schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            // The array reference itself is handed over, so the wire object and the view share one
            // array.
            schemaObject.Any = Any;
        }

        protected override object ToSchemaObject() {
            var _extension = new EvteTo.VimAutomation.VROps.Schema.@extension();
            PopulateSchemaObject(_extension);
            return _extension;
        }

        public XmlElement[] Any {get;set;}
    }
}
