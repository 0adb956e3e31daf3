/*
 * Wraps the applicationVersionList schema object as a list of ApplicationVersion views. Each item
 * is converted on its own through the ViewBase helpers. Inbound, an item becomes a view tied to
 * this view's Client; outbound, it goes back into an applicationVersion schema object, and its
 * open XML content passes through by reference.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// List of applicationVersion items.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.applicationVersionList))]
    public class ApplicationVersionList : ViewBase {

        /// <summary>
        /// The base constructor runs before this body, so whatever it does with the client is in
        /// place before the item views are created from Client.
        /// </summary>
        public ApplicationVersionList(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.applicationVersionList schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public ApplicationVersionList() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.applicationVersionList schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            ApplicationVersion = ViewBase.ConvertArray(schemaObject.applicationVersion,x=>FromSchemaObject<ApplicationVersion>(Client,x));
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.applicationVersionList schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.applicationVersion = ViewBase.ConvertArray(ApplicationVersion,ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.applicationVersion>);
        }

        protected override object ToSchemaObject() {
            var _applicationVersionList = new EvteTo.VimAutomation.VROps.Schema.applicationVersionList();
            PopulateSchemaObject(_applicationVersionList);
            return _applicationVersionList;
        }

        /// <summary>
        /// The property shares its name with its element type, ApplicationVersion, but holds the
        /// array of converted item views.
        /// </summary>
        public ApplicationVersion[] ApplicationVersion {get;set;}
    }
}
