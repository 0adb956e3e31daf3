/*
 * Passes stat group list content between its wire form and a view as untyped XML. Reading copies
 * Any and AnyAttr from the wire object after base population. Writing copies them back into a
 * fresh wire object created by ToSchemaObject. Code that needs the stat groups has to read the
 * XmlElement entries itself.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// View of the resourceStatGroupList wire type; the content is kept as XML elements and attributes, as no field of it is modelled.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.resourceStatGroupList))]
    public class ResourceStatGroupList : ViewBase {

        public ResourceStatGroupList(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.resourceStatGroupList schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public ResourceStatGroupList() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.resourceStatGroupList schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // Only the array references are copied, so the view and the wire object share the same
            // XML nodes.
            Any = schemaObject.Any;
            AnyAttr = schemaObject.AnyAttr;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.resourceStatGroupList schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.Any = Any;
            schemaObject.AnyAttr = AnyAttr;
        }

        protected override object ToSchemaObject() {
            var _resourceStatGroupList = new EvteTo.VimAutomation.VROps.Schema.resourceStatGroupList();
            PopulateSchemaObject(_resourceStatGroupList);
            return _resourceStatGroupList;
        }

        public XmlElement[] Any {get;set;}
        public XmlAttribute[] AnyAttr {get;set;}
    }
}
