/*
 * Converts a vROps adapter-instances list between its XML schema form and a view whose
 * Adapterinstance array holds AdapterInstanceInfoDto views. The client constructor fills the view
 * through PopulateFromSchemaObject, which runs the base copy before the array. ToSchemaObject goes
 * the other way, building a fresh schema object and filling it through PopulateSchemaObject.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using EvteTo.VimAutomation.VROps.Schema;
using Spring.Http;
using Spring.Http.Converters;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.adapterInstancesInfoDto))]
    public class AdapterInstancesInfoDto : ViewBase {

        public AdapterInstancesInfoDto(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.adapterInstancesInfoDto schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public AdapterInstancesInfoDto() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.adapterInstancesInfoDto schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // Each schema element is turned into its own AdapterInstanceInfoDto view, built with
            // this view's Client so the nested views share the same client.
            Adapterinstance = ViewBase.ConvertArray(schemaObject.adapterinstance,x=>FromSchemaObject<AdapterInstanceInfoDto>(Client,x));
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.adapterInstancesInfoDto schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            // The reverse mapping gives ConvertArray the generic ViewBase.ToSchemaObject for
            // adapterInstanceInfoDto as its per-element converter.
            schemaObject.adapterinstance = ViewBase.ConvertArray(Adapterinstance,ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.adapterInstanceInfoDto>);
        }

        protected override object ToSchemaObject() {
            var _adapterInstancesInfoDto = new EvteTo.VimAutomation.VROps.Schema.adapterInstancesInfoDto();
            PopulateSchemaObject(_adapterInstancesInfoDto);
            return _adapterInstancesInfoDto;
        }

        public AdapterInstanceInfoDto[] Adapterinstance {get;set;}
    }
}
