/*
 * Maps the identifier type wire object, which carries only a name, to a view and back. The client
 * constructor fills the view through PopulateFromSchemaObject. ToSchemaObject creates a new wire
 * object and copies Name into it after the base fields.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// Identifier type defined by a resource kind.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.resourceIdentifierType))]
    public class ResourceIdentifierType : ViewBase {

        public ResourceIdentifierType(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.resourceIdentifierType schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        /// <summary>
        /// Name stays null until it is set, and a wire object built from such a view carries a null
        /// name.
        /// </summary>
        public ResourceIdentifierType() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.resourceIdentifierType schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            Name = schemaObject.name;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.resourceIdentifierType schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.name = Name;
        }

        protected override object ToSchemaObject() {
            var _resourceIdentifierType = new EvteTo.VimAutomation.VROps.Schema.resourceIdentifierType();
            PopulateSchemaObject(_resourceIdentifierType);
            return _resourceIdentifierType;
        }

        public String Name {get;set;}
    }
}
