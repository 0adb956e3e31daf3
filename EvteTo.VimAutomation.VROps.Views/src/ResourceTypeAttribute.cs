/*
 * Converts a resource kind's stat key definition between wire form and a view that holds the key,
 * unit and description strings. Both directions defer to the base class first and then copy the
 * three strings one to one. ToSchemaObject wraps the write in a newly created wire object.
 * ResourceTypeAttributeList uses this type for each of its entries.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// Stat key (attribute) of a resource kind, with its unit and description.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.resourceTypeAttribute))]
    public class ResourceTypeAttribute : ViewBase {

        public ResourceTypeAttribute(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.resourceTypeAttribute schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public ResourceTypeAttribute() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.resourceTypeAttribute schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // Values are copied unchanged, so an empty or missing unit stays empty or null in the
            // view.
            Key = schemaObject.key;
            Unit = schemaObject.unit;
            Description = schemaObject.description;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.resourceTypeAttribute schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.key = Key;
            schemaObject.unit = Unit;
            schemaObject.description = Description;
        }

        protected override object ToSchemaObject() {
            var _resourceTypeAttribute = new EvteTo.VimAutomation.VROps.Schema.resourceTypeAttribute();
            PopulateSchemaObject(_resourceTypeAttribute);
            return _resourceTypeAttribute;
        }

        /// <summary>
        /// The key is not checked for null or empty.
        /// </summary>
        public String Key {get;set;}
        public String Unit {get;set;}
        public String Description {get;set;}
    }
}
