/*
 * Maps the alertSubType schema object to a view with an integer Id, a Name and a Description,
 * copying each field one to one in both directions. The constructor taking a client fills the view
 * from a received object, and ToSchemaObject builds a fresh alertSubType from the view's current
 * values.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// Alert subtype.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.alertSubType))]
    public class AlertSubType : ViewBase {

        public AlertSubType(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.alertSubType schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public AlertSubType() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.alertSubType schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            Id = schemaObject.id;
            Name = schemaObject.name;
            Description = schemaObject.description;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.alertSubType schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.id = Id;
            schemaObject.name = Name;
            schemaObject.description = Description;
        }

        protected override object ToSchemaObject() {
            var _alertSubType = new EvteTo.VimAutomation.VROps.Schema.alertSubType();
            PopulateSchemaObject(_alertSubType);
            return _alertSubType;
        }

        /// <summary>
        /// A view made with the parameterless constructor keeps Id at 0 and both strings at null,
        /// and ToSchemaObject writes these values back exactly as they are.
        /// </summary>
        public Int32 Id {get;set;}
        public String Name {get;set;}
        public String Description {get;set;}
    }
}
