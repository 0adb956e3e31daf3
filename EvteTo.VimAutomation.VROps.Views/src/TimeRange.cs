/*
 * Maps a time range between wire form and a view of two Int64 values, start and end. Reading
 * copies both values after the base fields. ToSchemaObject makes a new wire object and copies them
 * back.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// Time range, start and end in milliseconds since the epoch.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.timeRange))]
    public class TimeRange : ViewBase {

        public TimeRange(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.timeRange schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        /// <summary>
        /// Both times start at 0, so a range sent without setting them begins and ends at the
        /// epoch.
        /// </summary>
        public TimeRange() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.timeRange schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            StartTime = schemaObject.startTime;
            EndTime = schemaObject.endTime;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.timeRange schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            // Nothing checks that StartTime is not after EndTime; for example, a start of 2000 and
            // an end of 1000 are written as given.
            schemaObject.startTime = StartTime;
            schemaObject.endTime = EndTime;
        }

        protected override object ToSchemaObject() {
            var _timeRange = new EvteTo.VimAutomation.VROps.Schema.timeRange();
            PopulateSchemaObject(_timeRange);
            return _timeRange;
        }

        public Int64 StartTime {get;set;}
        public Int64 EndTime {get;set;}
    }
}
