/*
 * Carries a traversal spec instance between wire object and view as raw XML arrays.
 * PopulateFromSchemaObject copies Any and AnyAttr out of the wire object, and PopulateSchemaObject
 * copies them in. ToSchemaObject runs the latter on a new wire object.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// View of the traversalSpecInstance wire type; the content is kept as XML elements and attributes, as no field of it is modelled.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.traversalSpecInstance))]
    public class TraversalSpecInstance : ViewBase {

        public TraversalSpecInstance(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.traversalSpecInstance schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        /// <summary>
        /// Any and AnyAttr stay null until they are set.
        /// </summary>
        public TraversalSpecInstance() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.traversalSpecInstance schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // Only references are copied, so the view and the wire object share the same arrays
            // and nodes, and changing one changes the other.
            Any = schemaObject.Any;
            AnyAttr = schemaObject.AnyAttr;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.traversalSpecInstance schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.Any = Any;
            schemaObject.AnyAttr = AnyAttr;
        }

        protected override object ToSchemaObject() {
            var _traversalSpecInstance = new EvteTo.VimAutomation.VROps.Schema.traversalSpecInstance();
            PopulateSchemaObject(_traversalSpecInstance);
            return _traversalSpecInstance;
        }

        public XmlElement[] Any {get;set;}
        public XmlAttribute[] AnyAttr {get;set;}
    }
}
