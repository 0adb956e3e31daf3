/*
 * Maps one resource's status record for an adapter instance between wire form and a view of four
 * strings. The client constructor fills the view from the wire object. ToSchemaObject builds a new
 * wire object and copies the same four fields back, each to the field of the same name, so a read
 * followed by a write gives back the same four string values.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// Data collection status and state of a resource for one adapter instance.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.resourceStatusState))]
    public class ResourceStatusState : ViewBase {

        public ResourceStatusState(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.resourceStatusState schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        /// <summary>
        /// All four fields start null.
        /// </summary>
        public ResourceStatusState() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.resourceStatusState schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            AdapterInstanceId = schemaObject.adapterInstanceId;
            // Status and state arrive as free strings, and no set of allowed values is checked
            // here, so whatever value the wire object holds is kept.
            ResourceStatus = schemaObject.resourceStatus;
            ResourceState = schemaObject.resourceState;
            StatusMessage = schemaObject.statusMessage;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.resourceStatusState schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.adapterInstanceId = AdapterInstanceId;
            schemaObject.resourceStatus = ResourceStatus;
            schemaObject.resourceState = ResourceState;
            schemaObject.statusMessage = StatusMessage;
        }

        protected override object ToSchemaObject() {
            var _resourceStatusState = new EvteTo.VimAutomation.VROps.Schema.resourceStatusState();
            PopulateSchemaObject(_resourceStatusState);
            return _resourceStatusState;
        }

        public String AdapterInstanceId {get;set;}
        public String ResourceStatus {get;set;}
        public String ResourceState {get;set;}
        public String StatusMessage {get;set;}
    }
}
