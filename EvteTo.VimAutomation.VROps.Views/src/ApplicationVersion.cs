/*
 * Wraps the applicationVersion schema object as a view that carries only open XML content, handing
 * elements and attributes across unchanged in both directions. The client-taking constructor fills
 * the view from a received object. ToSchemaObject creates a new applicationVersion and fills it
 * from the view, so the same content goes back out.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// View of the applicationVersion wire type; the content is kept as XML elements and attributes, as no field of it is modelled.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.applicationVersion))]
    public class ApplicationVersion : ViewBase {

        public ApplicationVersion(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.applicationVersion schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public ApplicationVersion() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.applicationVersion schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // These are reference assignments, so the view and the schema object hold the same
            // arrays; changing an XmlElement here also changes it in the schema object the view
            // was built from.
            Any = schemaObject.Any;
            AnyAttr = schemaObject.AnyAttr;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.applicationVersion schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.Any = Any;
            schemaObject.AnyAttr = AnyAttr;
        }

        protected override object ToSchemaObject() {
            var _applicationVersion = new EvteTo.VimAutomation.VROps.Schema.applicationVersion();
            PopulateSchemaObject(_applicationVersion);
            return _applicationVersion;
        }

        public XmlElement[] Any {get;set;}
        public XmlAttribute[] AnyAttr {get;set;}
    }
}
