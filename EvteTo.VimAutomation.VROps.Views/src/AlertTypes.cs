/*
 * Wraps the alertTypes schema object, a list of alert types, as a view holding AlertType views.
 * Inbound, each schema item becomes an AlertType view tied to this view's Client, and that view in
 * turn builds its own subtype views. Outbound, each AlertType view is converted back through its
 * own chain into an alertType schema object.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// Alert types with their subtypes.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.alertTypes))]
    public class AlertTypes : ViewBase {

        /// <summary>
        /// The base constructor runs first, so its handling of the client is complete before the
        /// nested conversion uses Client.
        /// </summary>
        public AlertTypes(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.alertTypes schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public AlertTypes() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.alertTypes schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            AlertType = ViewBase.ConvertArray(schemaObject.alertType,x=>FromSchemaObject<AlertType>(Client,x));
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.alertTypes schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.alertType = ViewBase.ConvertArray(AlertType,ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.alertType>);
        }

        protected override object ToSchemaObject() {
            var _alertTypes = new EvteTo.VimAutomation.VROps.Schema.alertTypes();
            PopulateSchemaObject(_alertTypes);
            return _alertTypes;
        }

        public AlertType[] AlertType {get;set;}
    }
}
