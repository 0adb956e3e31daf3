/*
 * Converts the stats of one resource between wire form and a view that holds the resource id and
 * an array of Stat views. Reading copies the id and wraps each wire stat with FromSchemaObject and
 * this view's Client. Writing copies the id back and unwraps each Stat with
 * ViewBase.ToSchemaObject into a new wire object. ResourcesStats builds one of these views per
 * entry.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// Stats of one resource.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.statsOfResource))]
    public class StatsOfResource : ViewBase {

        public StatsOfResource(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.statsOfResource schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        /// <summary>
        /// ResourceId and Statlist stay null until they are set.
        /// </summary>
        public StatsOfResource() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.statsOfResource schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            ResourceId = schemaObject.resourceId;
            // Each Stat view shares this view's Client.
            Statlist = ViewBase.ConvertArray(schemaObject.statlist,x=>FromSchemaObject<Stat>(Client,x));
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.statsOfResource schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.resourceId = ResourceId;
            schemaObject.statlist = ViewBase.ConvertArray(Statlist,ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.stat>);
        }

        protected override object ToSchemaObject() {
            var _statsOfResource = new EvteTo.VimAutomation.VROps.Schema.statsOfResource();
            PopulateSchemaObject(_statsOfResource);
            return _statsOfResource;
        }

        public String ResourceId {get;set;}
        public Stat[] Statlist {get;set;}
    }
}
