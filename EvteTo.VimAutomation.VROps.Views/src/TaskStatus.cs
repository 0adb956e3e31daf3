/*
 * Passes task status content between wire form and a view as raw XML. Both populate methods let
 * the base handle its fields and then copy Any and AnyAttr. ToSchemaObject applies the write to a
 * new wire object. TaskStatuses holds an array of these views.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// View of the taskStatus wire type; the content is kept as XML elements and attributes, as no field of it is modelled.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.taskStatus))]
    public class TaskStatus : ViewBase {

        public TaskStatus(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.taskStatus schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public TaskStatus() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.taskStatus schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // The arrays are shared by reference with the wire object, so edits to the XML nodes
            // show in both.
            Any = schemaObject.Any;
            AnyAttr = schemaObject.AnyAttr;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.taskStatus schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.Any = Any;
            schemaObject.AnyAttr = AnyAttr;
        }

        protected override object ToSchemaObject() {
            var _taskStatus = new EvteTo.VimAutomation.VROps.Schema.taskStatus();
            PopulateSchemaObject(_taskStatus);
            return _taskStatus;
        }

        public XmlElement[] Any {get;set;}
        public XmlAttribute[] AnyAttr {get;set;}
    }
}
