/*
 * Converts a page of resource kinds between its wire form and a view that holds an array of
 * ResourceKind views. Reading maps each wire element through FromSchemaObject with this view's
 * Client. Writing maps each view back through ViewBase.ToSchemaObject, element by element, into a
 * newly built wire object.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// Page of resource kinds of an adapter kind; Resourcekind is null when the page is empty.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.resourceKinds))]
    public class ResourceKinds : ViewBase {

        public ResourceKinds(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.resourceKinds schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public ResourceKinds() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.resourceKinds schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // The lambda captures Client, so every ResourceKind view built here gets the same
            // client as this page.
            Resourcekind = ViewBase.ConvertArray(schemaObject.resourcekind,x=>FromSchemaObject<ResourceKind>(Client,x));
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.resourceKinds schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.resourcekind = ViewBase.ConvertArray(Resourcekind,ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.resourceKind>);
        }

        protected override object ToSchemaObject() {
            var _resourceKinds = new EvteTo.VimAutomation.VROps.Schema.resourceKinds();
            PopulateSchemaObject(_resourceKinds);
            return _resourceKinds;
        }

        public ResourceKind[] Resourcekind {get;set;}
    }
}
