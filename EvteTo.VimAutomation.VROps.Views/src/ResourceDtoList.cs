using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// Page of resources returned by a resource query; Resource is null when the page holds no resources, which is how callers paging through the list know to stop.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.resourceDtoList))]
    public class ResourceDtoList : ViewBase {

        public ResourceDtoList(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.resourceDtoList schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public ResourceDtoList() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.resourceDtoList schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            Resource = ViewBase.ConvertArray(schemaObject.resource,x=>FromSchemaObject<ResourceDto>(Client,x));
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.resourceDtoList schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.resource = ViewBase.ConvertArray(Resource,ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.resourceDto>);
        }

        protected override object ToSchemaObject() {
            var _resourceDtoList = new EvteTo.VimAutomation.VROps.Schema.resourceDtoList();
            PopulateSchemaObject(_resourceDtoList);
            return _resourceDtoList;
        }

        public ResourceDto[] Resource {get;set;}
    }
}
