/*
 * View of a maintenanceSchedule wire object that carries its content only as raw XML elements and
 * attributes in Any and AnyAttr. The client constructor fills these from the wire object, and
 * ToSchemaObject creates a new maintenanceSchedule and copies them back. Both directions call the
 * base step first.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// View of the maintenanceSchedule wire type; the content is kept as XML elements and attributes, as no field of it is modelled.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.maintenanceSchedule))]
    public class MaintenanceSchedule : ViewBase {

        public MaintenanceSchedule(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.maintenanceSchedule schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        /// <summary>
        /// Any and AnyAttr stay null until assigned.
        /// </summary>
        public MaintenanceSchedule() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.maintenanceSchedule schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            Any = schemaObject.Any;
            AnyAttr = schemaObject.AnyAttr;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.maintenanceSchedule schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.Any = Any;
            schemaObject.AnyAttr = AnyAttr;
        }

        protected override object ToSchemaObject() {
            var _maintenanceSchedule = new EvteTo.VimAutomation.VROps.Schema.maintenanceSchedule();
            PopulateSchemaObject(_maintenanceSchedule);
            return _maintenanceSchedule;
        }

        /// <summary>
        /// Both arrays pass by reference, so an edit here is seen by any wire object they came from
        /// or went to.
        /// </summary>
        public XmlElement[] Any {get;set;}
        public XmlAttribute[] AnyAttr {get;set;}
    }
}
