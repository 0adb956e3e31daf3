/*
 * Converts a notificationRules wire object to a view holding an array of NotificationRule views,
 * and back. Reading makes each item a view through FromSchemaObject, given this view's Client.
 * Writing makes each view a notificationRule wire item through ViewBase.ToSchemaObject.
 * ToSchemaObject fills a fresh wire list each time.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// List of notificationRule items.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.notificationRules))]
    public class NotificationRules : ViewBase {

        public NotificationRules(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.notificationRules schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public NotificationRules() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.notificationRules schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // The generic argument names the NotificationRule class, not the property of the same
            // name.
            NotificationRule = ViewBase.ConvertArray(schemaObject.notificationRule,x=>FromSchemaObject<NotificationRule>(Client,x));
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.notificationRules schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.notificationRule = ViewBase.ConvertArray(NotificationRule,ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.notificationRule>);
        }

        protected override object ToSchemaObject() {
            var _notificationRules = new EvteTo.VimAutomation.VROps.Schema.notificationRules();
            PopulateSchemaObject(_notificationRules);
            return _notificationRules;
        }

        public NotificationRule[] NotificationRule {get;set;}
    }
}
