/*
 * Converts the list of stat key definitions of a resource kind between its wire form and an array
 * of ResourceTypeAttribute views. Reading hands each wire entry to FromSchemaObject with this
 * view's Client. Writing hands each view to ViewBase.ToSchemaObject and stores the result in a new
 * wire list built by ToSchemaObject.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// Stat keys (attributes) defined by a resource kind.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.resourceTypeAttributeList))]
    public class ResourceTypeAttributeList : ViewBase {

        public ResourceTypeAttributeList(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.resourceTypeAttributeList schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public ResourceTypeAttributeList() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.resourceTypeAttributeList schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // The wire field is named resourcekindattribute while its element type is
            // resourceTypeAttribute. Each element becomes one ResourceTypeAttribute view that
            // shares this view's Client.
            Resourcekindattribute = ViewBase.ConvertArray(schemaObject.resourcekindattribute,x=>FromSchemaObject<ResourceTypeAttribute>(Client,x));
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.resourceTypeAttributeList schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.resourcekindattribute = ViewBase.ConvertArray(Resourcekindattribute,ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.resourceTypeAttribute>);
        }

        protected override object ToSchemaObject() {
            var _resourceTypeAttributeList = new EvteTo.VimAutomation.VROps.Schema.resourceTypeAttributeList();
            PopulateSchemaObject(_resourceTypeAttributeList);
            return _resourceTypeAttributeList;
        }

        public ResourceTypeAttribute[] Resourcekindattribute {get;set;}
    }
}
