/*
 * Maps a notificationPluginTypes wire object to a view holding an array of NotificationPluginType
 * views, and back. Incoming items are each converted by FromSchemaObject with this view's Client.
 * Outgoing views are each turned into a notificationPluginType wire item by
 * ViewBase.ToSchemaObject. ToSchemaObject places that array on a new wire object on every call.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// List of notificationPluginType items.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.notificationPluginTypes))]
    public class NotificationPluginTypes : ViewBase {

        public NotificationPluginTypes(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.notificationPluginTypes schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        /// <summary>
        /// NotificationPluginType stays null until assigned.
        /// </summary>
        public NotificationPluginTypes() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.notificationPluginTypes schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            NotificationPluginType = ViewBase.ConvertArray(schemaObject.notificationPluginType,x=>FromSchemaObject<NotificationPluginType>(Client,x));
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.notificationPluginTypes schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            // The generic argument picks the wire type for each item, so the wire list holds
            // notificationPluginType objects rather than views.
            schemaObject.notificationPluginType = ViewBase.ConvertArray(NotificationPluginType,ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.notificationPluginType>);
        }

        protected override object ToSchemaObject() {
            var _notificationPluginTypes = new EvteTo.VimAutomation.VROps.Schema.notificationPluginTypes();
            PopulateSchemaObject(_notificationPluginTypes);
            return _notificationPluginTypes;
        }

        public NotificationPluginType[] NotificationPluginType {get;set;}
    }
}
