/*
 * Converts a vROps adapter-kinds list between its XML schema form and a view whose Adapterkind
 * array holds AdapterKind views. The client constructor runs the base copy, then maps the array.
 * ToSchemaObject builds a new schema object and maps each view back through PopulateSchemaObject.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using EvteTo.VimAutomation.VROps.Schema;
using Spring.Http;
using Spring.Http.Converters;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.adapterKinds))]
    public class AdapterKinds : ViewBase {

        public AdapterKinds(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.adapterKinds schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public AdapterKinds() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.adapterKinds schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // Each element becomes an AdapterKind view built with this view's Client, so the
            // request methods on each AdapterKind use the list's client.
            Adapterkind = ViewBase.ConvertArray(schemaObject.adapterkind,x=>FromSchemaObject<AdapterKind>(Client,x));
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.adapterKinds schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            // The generic ViewBase.ToSchemaObject for adapterKind is the per-element converter on
            // the way back to schema form.
            schemaObject.adapterkind = ViewBase.ConvertArray(Adapterkind,ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.adapterKind>);
        }

        protected override object ToSchemaObject() {
            var _adapterKinds = new EvteTo.VimAutomation.VROps.Schema.adapterKinds();
            PopulateSchemaObject(_adapterKinds);
            return _adapterKinds;
        }

        public AdapterKind[] Adapterkind {get;set;}
    }
}
