/*
 * Wraps the badge schema object as a view that holds only open XML content, handing elements and
 * attributes across unchanged in both directions. The client-taking constructor fills the view
 * from a received badge, and ToSchemaObject creates a new badge and fills it from the view.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// View of the badge wire type; the content is kept as XML elements and attributes, as no field of it is modelled.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.badge))]
    public class Badge : ViewBase {

        public Badge(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.badge schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public Badge() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.badge schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // Array references are assigned rather than copied, so the view and the schema object
            // share the same arrays of elements and attributes.
            Any = schemaObject.Any;
            AnyAttr = schemaObject.AnyAttr;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.badge schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.Any = Any;
            schemaObject.AnyAttr = AnyAttr;
        }

        protected override object ToSchemaObject() {
            var _badge = new EvteTo.VimAutomation.VROps.Schema.badge();
            PopulateSchemaObject(_badge);
            return _badge;
        }

        public XmlElement[] Any {get;set;}
        public XmlAttribute[] AnyAttr {get;set;}
    }
}
