/*
 * Wraps the authSources schema object as a list of AuthSource views, mapping the schema array
 * source to the property Source. Inbound, each item becomes a view that shares this view's Client;
 * outbound, each view is turned back into an authSource schema object. ToSchemaObject creates the
 * new authSources that holds these items.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// List of authSource items.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.authSources))]
    public class AuthSources : ViewBase {

        /// <summary>
        /// The base constructor runs before this body, so the client has been handled before item
        /// views are created from Client.
        /// </summary>
        public AuthSources(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.authSources schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public AuthSources() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.authSources schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            Source = ViewBase.ConvertArray(schemaObject.source,x=>FromSchemaObject<AuthSource>(Client,x));
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.authSources schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.source = ViewBase.ConvertArray(Source,ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.authSource>);
        }

        protected override object ToSchemaObject() {
            var _authSources = new EvteTo.VimAutomation.VROps.Schema.authSources();
            PopulateSchemaObject(_authSources);
            return _authSources;
        }

        public AuthSource[] Source {get;set;}
    }
}
