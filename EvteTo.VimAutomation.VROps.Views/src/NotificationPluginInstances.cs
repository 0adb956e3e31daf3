/*
 * Converts a notificationPluginInstances wire object into a view with an array of
 * NotificationPluginInstance views, and back. Reading hands each wire item and this view's Client
 * to FromSchemaObject. Writing turns each view into a notificationPluginInstance wire item with
 * ViewBase.ToSchemaObject. ToSchemaObject builds a fresh wire list on each call and fills it
 * through PopulateSchemaObject, after the base step.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// List of notificationPluginInstance items.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.notificationPluginInstances))]
    public class NotificationPluginInstances : ViewBase {

        public NotificationPluginInstances(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.notificationPluginInstances schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        /// <summary>
        /// The array stays null until set.
        /// </summary>
        public NotificationPluginInstances() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.notificationPluginInstances schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // Each item is converted on its own, given this list's Client.
            NotificationPluginInstance = ViewBase.ConvertArray(schemaObject.notificationPluginInstance,x=>FromSchemaObject<NotificationPluginInstance>(Client,x));
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.notificationPluginInstances schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.notificationPluginInstance = ViewBase.ConvertArray(NotificationPluginInstance,ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.notificationPluginInstance>);
        }

        protected override object ToSchemaObject() {
            var _notificationPluginInstances = new EvteTo.VimAutomation.VROps.Schema.notificationPluginInstances();
            PopulateSchemaObject(_notificationPluginInstances);
            return _notificationPluginInstances;
        }

        /// <summary>
        /// Replacing this array after construction changes what ToSchemaObject writes, since
        /// PopulateSchemaObject reads it at call time.
        /// </summary>
        public NotificationPluginInstance[] NotificationPluginInstance {get;set;}
    }
}
