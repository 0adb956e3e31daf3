/*
 * Converts the stats of several resources between wire form and an array of StatsOfResource views.
 * Reading turns each wire statsofresource into a view, which in turn turns its statlist into Stat
 * views. Writing sends each view back through ViewBase.ToSchemaObject into a new wire object.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// Stats of several resources, one entry per resource.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.resourcesStats))]
    public class ResourcesStats : ViewBase {

        public ResourcesStats(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.resourcesStats schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public ResourcesStats() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.resourcesStats schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // The lambda captures Client, so every StatsOfResource view, and each Stat view below
            // it, is built with this view's client.
            Statsofresource = ViewBase.ConvertArray(schemaObject.statsofresource,x=>FromSchemaObject<StatsOfResource>(Client,x));
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.resourcesStats schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.statsofresource = ViewBase.ConvertArray(Statsofresource,ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.statsOfResource>);
        }

        protected override object ToSchemaObject() {
            var _resourcesStats = new EvteTo.VimAutomation.VROps.Schema.resourcesStats();
            PopulateSchemaObject(_resourcesStats);
            return _resourcesStats;
        }

        public StatsOfResource[] Statsofresource {get;set;}
    }
}
