/*
 * View of a notificationRule wire object whose content is held only as raw XML elements in Any and
 * attributes in AnyAttr. The client constructor copies them in, and ToSchemaObject makes a new
 * notificationRule and copies them out. In both directions the base step runs before these two
 * fields.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// View of the notificationRule wire type; the content is kept as XML elements and attributes, as no field of it is modelled.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.notificationRule))]
    public class NotificationRule : ViewBase {

        public NotificationRule(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.notificationRule schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public NotificationRule() {}

        /// <summary>
        /// The arrays are assigned by reference, so changes to their elements are seen by the wire
        /// object as well.
        /// </summary>
        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.notificationRule schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            Any = schemaObject.Any;
            AnyAttr = schemaObject.AnyAttr;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.notificationRule schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.Any = Any;
            schemaObject.AnyAttr = AnyAttr;
        }

        protected override object ToSchemaObject() {
            var _notificationRule = new EvteTo.VimAutomation.VROps.Schema.notificationRule();
            PopulateSchemaObject(_notificationRule);
            return _notificationRule;
        }

        /// <summary>
        /// Null when the view was made with the parameterless constructor and never set.
        /// </summary>
        public XmlElement[] Any {get;set;}
        public XmlAttribute[] AnyAttr {get;set;}
    }
}
