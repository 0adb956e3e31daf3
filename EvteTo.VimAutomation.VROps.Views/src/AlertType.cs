/*
 * Maps the alertType schema object, including its nested subtypes, to a view and back again. The
 * scalar fields are copied directly. The subTypes array is converted one element at a time:
 * inbound, each item becomes an AlertSubType view that shares this view's Client; outbound, each
 * view is turned back into an alertSubType schema object.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// Alert type, with the subtypes it holds.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.alertType))]
    public class AlertType : ViewBase {

        /// <summary>
        /// The base constructor runs before this body, so whatever it does with the client is done
        /// before nested subtype views are built from Client.
        /// </summary>
        public AlertType(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.alertType schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public AlertType() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.alertType schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            Id = schemaObject.id;
            Name = schemaObject.name;
            Description = schemaObject.description;
            // Each item is built through FromSchemaObject with the same Client, so a subtype view
            // can work against the same connection as its parent.
            SubTypes = ViewBase.ConvertArray(schemaObject.subTypes,x=>FromSchemaObject<AlertSubType>(Client,x));
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.alertType schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.id = Id;
            schemaObject.name = Name;
            schemaObject.description = Description;
            schemaObject.subTypes = ViewBase.ConvertArray(SubTypes,ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.alertSubType>);
        }

        protected override object ToSchemaObject() {
            var _alertType = new EvteTo.VimAutomation.VROps.Schema.alertType();
            PopulateSchemaObject(_alertType);
            return _alertType;
        }

        public Int32 Id {get;set;}
        public String Name {get;set;}
        public String Description {get;set;}
        public AlertSubType[] SubTypes {get;set;}
    }
}
