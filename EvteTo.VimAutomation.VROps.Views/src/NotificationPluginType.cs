/*
 * View of one notificationPluginType wire object, whose content is carried only as raw XML: child
 * elements in Any and attributes in AnyAttr. The client constructor reads them through
 * PopulateFromSchemaObject. ToSchemaObject creates a new wire object and writes them back through
 * PopulateSchemaObject, in both cases after the base step.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// View of the notificationPluginType wire type; the content is kept as XML elements and attributes, as no field of it is modelled.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.notificationPluginType))]
    public class NotificationPluginType : ViewBase {

        public NotificationPluginType(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.notificationPluginType schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public NotificationPluginType() {}

        /// <summary>
        /// Only the array references move, so the view and the wire object share the same arrays.
        /// </summary>
        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.notificationPluginType schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            Any = schemaObject.Any;
            AnyAttr = schemaObject.AnyAttr;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.notificationPluginType schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.Any = Any;
            schemaObject.AnyAttr = AnyAttr;
        }

        /// <summary>
        /// Each call yields a separate wire object, though the XML arrays in it are the same ones
        /// the view holds.
        /// </summary>
        protected override object ToSchemaObject() {
            var _notificationPluginType = new EvteTo.VimAutomation.VROps.Schema.notificationPluginType();
            PopulateSchemaObject(_notificationPluginType);
            return _notificationPluginType;
        }

        public XmlElement[] Any {get;set;}
        public XmlAttribute[] AnyAttr {get;set;}
    }
}
