/*
 * Converts the properties of one resource between wire form and a view. The resource id is copied
 * as a string, and each wire property becomes a Property view. Both directions call the base
 * first, so the base fields are filled before ResourceId and Property. ToSchemaObject builds a new
 * wire object on each call and fills it with PopulateSchemaObject.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// Properties of one resource.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.resourceProperties))]
    public class ResourceProperties : ViewBase {

        public ResourceProperties(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.resourceProperties schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public ResourceProperties() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.resourceProperties schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            ResourceId = schemaObject.resourceId;
            // Each Property view is created with this view's Client.
            Property = ViewBase.ConvertArray(schemaObject.property,x=>FromSchemaObject<Property>(Client,x));
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.resourceProperties schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.resourceId = ResourceId;
            schemaObject.property = ViewBase.ConvertArray(Property,ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.property>);
        }

        protected override object ToSchemaObject() {
            var _resourceProperties = new EvteTo.VimAutomation.VROps.Schema.resourceProperties();
            PopulateSchemaObject(_resourceProperties);
            return _resourceProperties;
        }

        /// <summary>
        /// The id is copied as is in both directions, and nothing checks that it is set.
        /// </summary>
        public String ResourceId {get;set;}
        public Property[] Property {get;set;}
    }
}
