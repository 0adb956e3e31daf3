/*
 * Converts a resource key between wire form and a view: three strings are copied directly, and an
 * array of ResourceIdentifier views is built from the wire identifiers. Each identifier view in
 * turn builds a ResourceIdentifierType view, so reading one key fills a three-level tree, and
 * writing walks the same tree back to wire objects. Base fields are handled first in both
 * directions, and ToSchemaObject starts from a new wire object each time.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// Key that names a resource: its name, adapter kind, resource kind and identifiers.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.resourcekey))]
    public class Resourcekey : ViewBase {

        public Resourcekey(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.resourcekey schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public Resourcekey() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.resourcekey schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            Name = schemaObject.name;
            AdapterKindKey = schemaObject.adapterKindKey;
            ResourceKindKey = schemaObject.resourceKindKey;
            // Each identifier view gets this view's Client, which it passes on to its identifier
            // type view.
            ResourceIdentifiers = ViewBase.ConvertArray(schemaObject.resourceIdentifiers,x=>FromSchemaObject<ResourceIdentifier>(Client,x));
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.resourcekey schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.name = Name;
            schemaObject.adapterKindKey = AdapterKindKey;
            schemaObject.resourceKindKey = ResourceKindKey;
            schemaObject.resourceIdentifiers = ViewBase.ConvertArray(ResourceIdentifiers,ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.resourceIdentifier>);
        }

        protected override object ToSchemaObject() {
            var _resourcekey = new EvteTo.VimAutomation.VROps.Schema.resourcekey();
            PopulateSchemaObject(_resourcekey);
            return _resourcekey;
        }

        public String Name {get;set;}
        public String AdapterKindKey {get;set;}
        /// <summary>
        /// The key is copied as a plain string and is not checked against AdapterKindKey.
        /// </summary>
        public String ResourceKindKey {get;set;}
        public ResourceIdentifier[] ResourceIdentifiers {get;set;}
    }
}
