/*
 * Converts a list of per-resource property sets between wire form and a view. Reading wraps each
 * wire resourceProperties in a ResourceProperties view, which in turn converts its own properties,
 * so one call fills the whole two-level tree. Writing walks the same tree back through
 * ViewBase.ToSchemaObject into a new wire list.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// Properties of several resources.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.resourcePropertiesList))]
    public class ResourcePropertiesList : ViewBase {

        public ResourcePropertiesList(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.resourcePropertiesList schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public ResourcePropertiesList() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.resourcePropertiesList schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // The same Client reaches every ResourceProperties view and, through them, each nested
            // Property view.
            ResourceProperties = ViewBase.ConvertArray(schemaObject.resourceProperties,x=>FromSchemaObject<ResourceProperties>(Client,x));
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.resourcePropertiesList schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.resourceProperties = ViewBase.ConvertArray(ResourceProperties,ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.resourceProperties>);
        }

        protected override object ToSchemaObject() {
            var _resourcePropertiesList = new EvteTo.VimAutomation.VROps.Schema.resourcePropertiesList();
            PopulateSchemaObject(_resourcePropertiesList);
            return _resourcePropertiesList;
        }

        public ResourceProperties[] ResourceProperties {get;set;}
    }
}
