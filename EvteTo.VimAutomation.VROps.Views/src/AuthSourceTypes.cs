/*
 * Wraps the authSourceTypes schema object as a list of AuthSourceType views. The schema array
 * sourceType maps to the property SourceType. Each item is converted on its own: inbound into a
 * view tied to this view's Client, outbound back into an authSourceType schema object.
 * ToSchemaObject creates a new authSourceTypes and fills it with these items.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// List of authSourceType items.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.authSourceTypes))]
    public class AuthSourceTypes : ViewBase {

        /// <summary>
        /// The base constructor runs first, so its handling of the client is complete before the
        /// items are built from Client.
        /// </summary>
        public AuthSourceTypes(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.authSourceTypes schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public AuthSourceTypes() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.authSourceTypes schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            SourceType = ViewBase.ConvertArray(schemaObject.sourceType,x=>FromSchemaObject<AuthSourceType>(Client,x));
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.authSourceTypes schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.sourceType = ViewBase.ConvertArray(SourceType,ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.authSourceType>);
        }

        protected override object ToSchemaObject() {
            var _authSourceTypes = new EvteTo.VimAutomation.VROps.Schema.authSourceTypes();
            PopulateSchemaObject(_authSourceTypes);
            return _authSourceTypes;
        }

        public AuthSourceType[] SourceType {get;set;}
    }
}
