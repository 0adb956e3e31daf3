/*
 * Moves traversal specs between wire form and a view without parsing them. The XML element and
 * attribute arrays pass through unchanged in both directions after the base fields are handled.
 * ToSchemaObject creates a new wire object on every call.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// View of the traversalSpecs wire type; the content is kept as XML elements and attributes, as no field of it is modelled.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.traversalSpecs))]
    public class TraversalSpecs : ViewBase {

        public TraversalSpecs(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.traversalSpecs schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        /// <summary>
        /// Both arrays stay null until they are set.
        /// </summary>
        public TraversalSpecs() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.traversalSpecs schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            Any = schemaObject.Any;
            AnyAttr = schemaObject.AnyAttr;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.traversalSpecs schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            // The arrays are assigned, not cloned, so the wire object built here and this view
            // hold the same arrays.
            schemaObject.Any = Any;
            schemaObject.AnyAttr = AnyAttr;
        }

        protected override object ToSchemaObject() {
            var _traversalSpecs = new EvteTo.VimAutomation.VROps.Schema.traversalSpecs();
            PopulateSchemaObject(_traversalSpecs);
            return _traversalSpecs;
        }

        public XmlElement[] Any {get;set;}
        public XmlAttribute[] AnyAttr {get;set;}
    }
}
