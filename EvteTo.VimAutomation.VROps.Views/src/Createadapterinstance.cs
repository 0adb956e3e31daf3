/*
 * Wraps the createadapterinstance schema object as a view carrying only open XML, handing the
 * element and attribute arrays across unchanged in both directions. The constructor taking a
 * client fills the view from a received object. ToSchemaObject creates a new createadapterinstance
 * and fills it from the view, so whatever XML was set on the view is what gets sent.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// View of the createadapterinstance wire type; the content is kept as XML elements and attributes, as no field of it is modelled.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.createadapterinstance))]
    public class Createadapterinstance : ViewBase {

        public Createadapterinstance(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.createadapterinstance schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public Createadapterinstance() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.createadapterinstance schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // Assigning the arrays shares them by reference, so the view and the schema object
            // point at the same elements and attributes instead of at separate copies.
            Any = schemaObject.Any;
            AnyAttr = schemaObject.AnyAttr;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.createadapterinstance schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.Any = Any;
            schemaObject.AnyAttr = AnyAttr;
        }

        protected override object ToSchemaObject() {
            var _createadapterinstance = new EvteTo.VimAutomation.VROps.Schema.createadapterinstance();
            PopulateSchemaObject(_createadapterinstance);
            return _createadapterinstance;
        }

        public XmlElement[] Any {get;set;}
        public XmlAttribute[] AnyAttr {get;set;}
    }
}
