/*
 * Wraps the alertQuery schema object as a view whose only content is open XML, with elements and
 * attributes handed across unchanged in both directions. The constructor that takes a client fills
 * the view from a received schema object. ToSchemaObject builds a new alertQuery and fills it from
 * the view's current values for sending.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// View of the alertQuery wire type; the content is kept as XML elements and attributes, as no field of it is modelled.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.alertQuery))]
    public class AlertQuery : ViewBase {

        public AlertQuery(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.alertQuery schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public AlertQuery() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.alertQuery schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // Array references are assigned, not copied, so this view and the schema object share
            // the same element and attribute arrays, and editing an item in one is seen through
            // the other.
            Any = schemaObject.Any;
            AnyAttr = schemaObject.AnyAttr;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.alertQuery schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.Any = Any;
            schemaObject.AnyAttr = AnyAttr;
        }

        protected override object ToSchemaObject() {
            var _alertQuery = new EvteTo.VimAutomation.VROps.Schema.alertQuery();
            PopulateSchemaObject(_alertQuery);
            return _alertQuery;
        }

        public XmlElement[] Any {get;set;}
        public XmlAttribute[] AnyAttr {get;set;}
    }
}
