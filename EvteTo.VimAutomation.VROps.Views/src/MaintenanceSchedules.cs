/*
 * Turns a maintenanceSchedules wire object into a view holding an array of MaintenanceSchedule
 * views, and back. On reading, each wire item becomes a view through FromSchemaObject with this
 * view's Client. On writing, each view becomes a maintenanceSchedule wire item through
 * ViewBase.ToSchemaObject. ToSchemaObject sets the resulting array on a new wire object every
 * time.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// List of maintenanceSchedule items.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.maintenanceSchedules))]
    public class MaintenanceSchedules : ViewBase {

        public MaintenanceSchedules(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.maintenanceSchedules schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public MaintenanceSchedules() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.maintenanceSchedules schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // The property and its element type share the name MaintenanceSchedule, so the generic
            // argument here names the class, not the property.
            MaintenanceSchedule = ViewBase.ConvertArray(schemaObject.maintenanceSchedule,x=>FromSchemaObject<MaintenanceSchedule>(Client,x));
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.maintenanceSchedules schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.maintenanceSchedule = ViewBase.ConvertArray(MaintenanceSchedule,ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.maintenanceSchedule>);
        }

        protected override object ToSchemaObject() {
            var _maintenanceSchedules = new EvteTo.VimAutomation.VROps.Schema.maintenanceSchedules();
            PopulateSchemaObject(_maintenanceSchedules);
            return _maintenanceSchedules;
        }

        public MaintenanceSchedule[] MaintenanceSchedule {get;set;}
    }
}
