/*
 * Wraps the certificate schema object as a view made only of open XML content, handing elements
 * and attributes across unchanged in both directions. A received certificate is copied in by the
 * client-taking constructor. ToSchemaObject creates a new certificate and fills it from the view's
 * current arrays.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// View of the certificate wire type; the content is kept as XML elements and attributes, as no field of it is modelled.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.certificate))]
    public class Certificate : ViewBase {

        public Certificate(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.certificate schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public Certificate() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.certificate schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // These are reference assignments, so the view and the schema object share one set of
            // arrays; replacing an array on the view does not alter the original schema object,
            // but editing its items does.
            Any = schemaObject.Any;
            AnyAttr = schemaObject.AnyAttr;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.certificate schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.Any = Any;
            schemaObject.AnyAttr = AnyAttr;
        }

        protected override object ToSchemaObject() {
            var _certificate = new EvteTo.VimAutomation.VROps.Schema.certificate();
            PopulateSchemaObject(_certificate);
            return _certificate;
        }

        public XmlElement[] Any {get;set;}
        public XmlAttribute[] AnyAttr {get;set;}
    }
}
