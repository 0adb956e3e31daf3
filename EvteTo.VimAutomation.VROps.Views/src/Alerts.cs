/*
 * Wraps one page of alerts from the alerts schema object: an array of Alert views together with a
 * PageInfo view that describes the page. Both are converted through the ViewBase helpers, with
 * every nested view receiving this view's Client, and ToSchemaObject rebuilds an alerts schema
 * object from them.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// Page of alerts.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.alerts))]
    public class Alerts : ViewBase {

        public Alerts(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.alerts schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public Alerts() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.alerts schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            Alert = ViewBase.ConvertArray(schemaObject.alert,x=>FromSchemaObject<Alert>(Client,x));
            // PageInfo is a single nested object rather than an array, so it goes straight through
            // FromSchemaObject without ConvertArray.
            PageInfo = FromSchemaObject<PageInfo>(Client,schemaObject.pageInfo);
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.alerts schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.alert = ViewBase.ConvertArray(Alert,ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.alert>);
            // The outbound step uses the same single-object route, mirroring the inbound one.
            schemaObject.pageInfo = ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.pageInfo>(PageInfo);
        }

        protected override object ToSchemaObject() {
            var _alerts = new EvteTo.VimAutomation.VROps.Schema.alerts();
            PopulateSchemaObject(_alerts);
            return _alerts;
        }

        public Alert[] Alert {get;set;}
        public PageInfo PageInfo {get;set;}
    }
}
