/*
 * View of one event wire object, kept as raw XML elements and attributes. Data comes in through
 * the client constructor, which calls PopulateFromSchemaObject. It goes out through
 * ToSchemaObject, which fills a new @event object via PopulateSchemaObject.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// View of the event wire type; the content is kept as XML elements and attributes, as no field of it is modelled.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.@event))]
    public class Event : ViewBase {

        public Event(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.@event schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public Event() {}

        /// <summary>
        /// The arrays are shared by reference with the wire object, so editing an element through
        /// Any also changes the wire object it came from.
        /// </summary>
        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.@event schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            Any = schemaObject.Any;
            AnyAttr = schemaObject.AnyAttr;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.@event schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.Any = Any;
            schemaObject.AnyAttr = AnyAttr;
        }

        protected override object ToSchemaObject() {
            var _event = new EvteTo.VimAutomation.VROps.Schema.@event();
            PopulateSchemaObject(_event);
            return _event;
        }

        public XmlElement[] Any {get;set;}
        public XmlAttribute[] AnyAttr {get;set;}
    }
}
