/*
 * Carries the query content between wire object and view as raw XML arrays.
 * PopulateFromSchemaObject and PopulateSchemaObject copy Any and AnyAttr after the base fields.
 * ToSchemaObject does the same copy into a newly made wire object.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// View of the resourceQuery wire type; the content is kept as XML elements and attributes, as no field of it is modelled.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.resourceQuery))]
    public class ResourceQuery : ViewBase {

        public ResourceQuery(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.resourceQuery schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public ResourceQuery() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.resourceQuery schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // The arrays are assigned by reference, so the view and the wire object it was read
            // from share the same XmlElement and XmlAttribute arrays. Editing an element through
            // one shows in the other.
            Any = schemaObject.Any;
            AnyAttr = schemaObject.AnyAttr;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.resourceQuery schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.Any = Any;
            schemaObject.AnyAttr = AnyAttr;
        }

        protected override object ToSchemaObject() {
            var _resourceQuery = new EvteTo.VimAutomation.VROps.Schema.resourceQuery();
            PopulateSchemaObject(_resourceQuery);
            return _resourceQuery;
        }

        public XmlElement[] Any {get;set;}
        public XmlAttribute[] AnyAttr {get;set;}
    }
}
