/*
 * Carries an endpoints wire object as a view whose whole content is raw XML: Any for child
 * elements and AnyAttr for attributes. PopulateFromSchemaObject copies both in after the base
 * step, and PopulateSchemaObject copies them out after the base step. ToSchemaObject runs
 * PopulateSchemaObject on a new endpoints object.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// View of the endpoints wire type; the content is kept as XML elements and attributes, as no field of it is modelled.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.endpoints))]
    public class Endpoints : ViewBase {

        public Endpoints(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.endpoints schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        /// <summary>
        /// Leaves Any and AnyAttr null until they are set; ToSchemaObject then writes nulls to the
        /// wire object.
        /// </summary>
        public Endpoints() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.endpoints schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            Any = schemaObject.Any;
            AnyAttr = schemaObject.AnyAttr;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.endpoints schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.Any = Any;
            schemaObject.AnyAttr = AnyAttr;
        }

        protected override object ToSchemaObject() {
            var _endpoints = new EvteTo.VimAutomation.VROps.Schema.endpoints();
            PopulateSchemaObject(_endpoints);
            return _endpoints;
        }

        public XmlElement[] Any {get;set;}
        public XmlAttribute[] AnyAttr {get;set;}
    }
}
