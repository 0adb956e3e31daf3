/*
 * Copies the href, rel and name strings of a linkTag wire object into a view and back, running the
 * base step first in each direction. ToSchemaObject makes a new linkTag for every call.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// Link to a related resource of the server.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.linkTag))]
    public class LinkTag : ViewBase {

        public LinkTag(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.linkTag schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public LinkTag() {}

        /// <summary>
        /// Strings are taken as they are; null stays null and no value is checked or resolved.
        /// </summary>
        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.linkTag schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            Href = schemaObject.href;
            Rel = schemaObject.rel;
            Name = schemaObject.name;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.linkTag schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.href = Href;
            schemaObject.rel = Rel;
            schemaObject.name = Name;
        }

        protected override object ToSchemaObject() {
            var _linkTag = new EvteTo.VimAutomation.VROps.Schema.linkTag();
            PopulateSchemaObject(_linkTag);
            return _linkTag;
        }

        /// <summary>
        /// Href is kept as the plain string from the wire object, not parsed into a Uri.
        /// </summary>
        public String Href {get;set;}
        public String Rel {get;set;}
        public String Name {get;set;}
    }
}
