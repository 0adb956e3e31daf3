/*
 * Wraps the collectors schema object as a view whose content is only open XML elements and
 * attributes, handed across unchanged both ways. The client-taking constructor fills the view from
 * a received object. ToSchemaObject creates a new collectors instance and copies the view's arrays
 * into it.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// View of the collectors wire type; the content is kept as XML elements and attributes, as no field of it is modelled.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.collectors))]
    public class Collectors : ViewBase {

        public Collectors(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.collectors schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public Collectors() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.collectors schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // The arrays are shared by reference rather than copied, so changes made to an item
            // through the view also show in the schema object it came from.
            Any = schemaObject.Any;
            AnyAttr = schemaObject.AnyAttr;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.collectors schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.Any = Any;
            schemaObject.AnyAttr = AnyAttr;
        }

        protected override object ToSchemaObject() {
            var _collectors = new EvteTo.VimAutomation.VROps.Schema.collectors();
            PopulateSchemaObject(_collectors);
            return _collectors;
        }

        public XmlElement[] Any {get;set;}
        public XmlAttribute[] AnyAttr {get;set;}
    }
}
