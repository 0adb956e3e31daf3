/*
 * Converts between a resource identifier wire object and an editable view that holds a value and
 * its identifier type. Reading goes through PopulateFromSchemaObject, which fills the base fields
 * first and then turns the nested identifierType into a ResourceIdentifierType view. Writing goes
 * through ToSchemaObject, which builds a fresh wire object and fills it the other way, turning the
 * type view back with ViewBase.ToSchemaObject.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// One identifier value of a resource, with the identifier type it is a value of.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.resourceIdentifier))]
    public class ResourceIdentifier : ViewBase {

        public ResourceIdentifier(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.resourceIdentifier schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public ResourceIdentifier() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.resourceIdentifier schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // The nested type view is built with this view's Client, so both views use one client.
            IdentifierType = FromSchemaObject<ResourceIdentifierType>(Client,schemaObject.identifierType);
            Value = schemaObject.value;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.resourceIdentifier schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.identifierType = ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.resourceIdentifierType>(IdentifierType);
            schemaObject.value = Value;
        }

        protected override object ToSchemaObject() {
            var _resourceIdentifier = new EvteTo.VimAutomation.VROps.Schema.resourceIdentifier();
            PopulateSchemaObject(_resourceIdentifier);
            return _resourceIdentifier;
        }

        public ResourceIdentifierType IdentifierType {get;set;}
        public String Value {get;set;}
    }
}
