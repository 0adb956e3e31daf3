/*
 * Converts between an events wire object and a view holding an array of Event views. On the way
 * in, each wire item is made into an Event with FromSchemaObject and this view's Client. On the
 * way out, each Event is turned back into an @event item with ViewBase.ToSchemaObject, and the
 * array is set on a new events object.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// List of event items.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.events))]
    public class Events : ViewBase {

        public Events(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.events schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public Events() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.events schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            Event = ViewBase.ConvertArray(schemaObject.@event,x=>FromSchemaObject<Event>(Client,x));
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.events schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            // The wire field is written @event because event is a C# keyword; the Event property
            // has the same name as its element type.
            schemaObject.@event = ViewBase.ConvertArray(Event,ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.@event>);
        }

        protected override object ToSchemaObject() {
            var _events = new EvteTo.VimAutomation.VROps.Schema.events();
            PopulateSchemaObject(_events);
            return _events;
        }

        public Event[] Event {get;set;}
    }
}
