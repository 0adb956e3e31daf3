/*
 * Wraps the authSourceType schema object as a view that carries only open XML, handing the element
 * and attribute arrays across unchanged in both directions. A received object is copied in by the
 * client-taking constructor. ToSchemaObject creates a new authSourceType and fills it from the
 * view when it is sent back.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// View of the authSourceType wire type; the content is kept as XML elements and attributes, as no field of it is modelled.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.authSourceType))]
    public class AuthSourceType : ViewBase {

        public AuthSourceType(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.authSourceType schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public AuthSourceType() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.authSourceType schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // Because the arrays are assigned by reference, the view and the schema object share
            // them, so an edit to an element made through either one is visible through the other.
            Any = schemaObject.Any;
            AnyAttr = schemaObject.AnyAttr;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.authSourceType schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.Any = Any;
            schemaObject.AnyAttr = AnyAttr;
        }

        protected override object ToSchemaObject() {
            var _authSourceType = new EvteTo.VimAutomation.VROps.Schema.authSourceType();
            PopulateSchemaObject(_authSourceType);
            return _authSourceType;
        }

        public XmlElement[] Any {get;set;}
        public XmlAttribute[] AnyAttr {get;set;}
    }
}
