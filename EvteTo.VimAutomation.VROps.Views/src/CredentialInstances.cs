/*
 * Wraps the credentialInstances schema object as a list of CredentialInstance views. Each item is
 * converted on its own through the ViewBase helpers. Inbound, an item becomes a view tied to this
 * view's Client; outbound, each view is turned back into a credentialInstance schema object.
 * ToSchemaObject creates the new credentialInstances that holds the converted items.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// List of credentialInstance items.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.credentialInstances))]
    public class CredentialInstances : ViewBase {

        /// <summary>
        /// The base constructor runs before this body, so whatever it does with the client is done
        /// before the item views are built from Client.
        /// </summary>
        public CredentialInstances(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.credentialInstances schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public CredentialInstances() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.credentialInstances schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            CredentialInstance = ViewBase.ConvertArray(schemaObject.credentialInstance,x=>FromSchemaObject<CredentialInstance>(Client,x));
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.credentialInstances schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.credentialInstance = ViewBase.ConvertArray(CredentialInstance,ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.credentialInstance>);
        }

        protected override object ToSchemaObject() {
            var _credentialInstances = new EvteTo.VimAutomation.VROps.Schema.credentialInstances();
            PopulateSchemaObject(_credentialInstances);
            return _credentialInstances;
        }

        /// <summary>
        /// The property shares its name with the CredentialInstance type but holds the array of
        /// converted item views.
        /// </summary>
        public CredentialInstance[] CredentialInstance {get;set;}
    }
}
