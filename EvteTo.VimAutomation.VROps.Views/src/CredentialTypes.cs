/*
 * Wraps the credentialTypes schema object as a view holding only open XML content, with elements
 * and attributes handed across unchanged in both directions. The client-taking constructor fills
 * the view from a received object. ToSchemaObject builds a new credentialTypes and fills it from
 * the view's current arrays for sending.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// View of the credentialTypes wire type; the content is kept as XML elements and attributes, as no field of it is modelled.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.credentialTypes))]
    public class CredentialTypes : ViewBase {

        public CredentialTypes(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.credentialTypes schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public CredentialTypes() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.credentialTypes schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // Only the references are assigned, so the view and the schema object share the same
            // element and attribute arrays, and an edit through either one is visible in both.
            Any = schemaObject.Any;
            AnyAttr = schemaObject.AnyAttr;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.credentialTypes schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.Any = Any;
            schemaObject.AnyAttr = AnyAttr;
        }

        protected override object ToSchemaObject() {
            var _credentialTypes = new EvteTo.VimAutomation.VROps.Schema.credentialTypes();
            PopulateSchemaObject(_credentialTypes);
            return _credentialTypes;
        }

        public XmlElement[] Any {get;set;}
        public XmlAttribute[] AnyAttr {get;set;}
    }
}
