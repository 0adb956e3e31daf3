/*
 * Wraps the schema type uuidvalues as a view: the client constructor copies the uuids out of a
 * schema object, and ToSchemaObject builds a new schema object from Uuids when the list is sent.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// List of ids sent as a request body.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.uuidvalues))]
    public class Uuidvalues : ViewBase {

        public Uuidvalues(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.uuidvalues schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public Uuidvalues() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.uuidvalues schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            Uuids = schemaObject.uuids;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.uuidvalues schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.uuids = Uuids;
        }

        /// <summary>
        /// Each call gives a new schema object, but its uuids field and Uuids refer to the same
        /// array, so changing an element changes both.
        /// </summary>
        protected override object ToSchemaObject() {
            var _uuidvalues = new EvteTo.VimAutomation.VROps.Schema.uuidvalues();
            PopulateSchemaObject(_uuidvalues);
            return _uuidvalues;
        }

        public String[] Uuids {get;set;}
    }
}
