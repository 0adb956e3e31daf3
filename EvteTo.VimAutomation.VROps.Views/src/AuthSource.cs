/*
 * Wraps the authSource schema object as a view whose content is only open XML elements and
 * attributes, handed across unchanged both ways. The constructor taking a client fills the view
 * from a received object, and ToSchemaObject creates a new authSource and copies the view's
 * content into it.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// View of the authSource wire type; the content is kept as XML elements and attributes, as no field of it is modelled.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.authSource))]
    public class AuthSource : ViewBase {

        public AuthSource(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.authSource schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public AuthSource() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.authSource schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // Only the array references are assigned here, so the view and the schema object share
            // the same element and attribute arrays instead of holding separate copies.
            Any = schemaObject.Any;
            AnyAttr = schemaObject.AnyAttr;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.authSource schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.Any = Any;
            schemaObject.AnyAttr = AnyAttr;
        }

        protected override object ToSchemaObject() {
            var _authSource = new EvteTo.VimAutomation.VROps.Schema.authSource();
            PopulateSchemaObject(_authSource);
            return _authSource;
        }

        public XmlElement[] Any {get;set;}
        public XmlAttribute[] AnyAttr {get;set;}
    }
}
