using System;
using Spring.Rest.Client;
using Spring.Http;
using System.Xml;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// Represents the parameters used to capture a vApp as a vApp template.
    /// </summary>
    public class CaptureVAppParams : Params
    {
        private Reference _source;
        private OvfEnvelopeSection[] _section;
        private Reference _vdcStorageProfile;
        private Reference _targetCatalogItem;
        
        /// <summary>
        /// Internal Constructor - Accepts a schema type and creates a CaptureVAppParams
        /// </summary>
        /// <param name="schemaObject">schema type to create the CaptureVAppParams from</param>
        /// <param name="client">The client the object arrived from</param>
        internal CaptureVAppParams(EvteTo.VimAutomation.Cloud.Schema.CaptureVAppParamsType schemaObject, CloudClient client)
            :base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Populate the field from the provided schema object data.
        /// </summary>
        /// <param name="schemaObjectData">The schema object data to populate from</param>
        /// <param name="client">The client the object arrived from</param>
        internal override void PopulateFromSchemaObject(Object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            var schemaType = (EvteTo.VimAutomation.Cloud.Schema.CaptureVAppParamsType)schemaObjectData;
            
            // Source, storage profile and target catalog item are converted through the shared
            // converter, which receives null when the schema omits them.
            _source = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaType.Source, client);
            // When Items is null the previous _section array is kept, not cleared.
            if (schemaType.Items != null)
            {
                _section = new OvfEnvelopeSection[schemaType.Items.Length];
                for (int i = 0; i < schemaType.Items.Length; i++)
                {
                    // Each schema section is converted separately, so the array keeps the schema's
                    // order and length; for example three Items give three sections.
                    _section[i] = SchemaConvertable.ConvertFromSchemaObject<OvfEnvelopeSection>(schemaType.Items[i], client);
                }
            }
            _vdcStorageProfile = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaType.VdcStorageProfile, client);
            _targetCatalogItem = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaType.TargetCatalogItem, client);

            AfterUpdateFromServer();
        }

        public CaptureVAppParams()
        {
        }
        
        /// <summary>
        /// Gets or sets the Source.
        /// Represents the virtual machine from which the vApp template is built.
        /// The virtual machine must exist and must be powered off.
        /// </summary>
        public Reference Source
        {
            get { return _source; }
            set { _source = value; }
        }
        
        /// <summary>
        /// Gets or sets the OVF snippets which will be overridden by the vApp snippets in the new template.
        /// </summary>
        public OvfEnvelopeSection[] Section
        {
            get { return _section; }
            set { _section = value; }
        }
        
        /// <summary>
        /// Gets or sets the storage profile of the placeholder virtual machine.
        /// </summary>
        public Reference VdcStorageProfile
        {
            get { return _vdcStorageProfile; }
            set { _vdcStorageProfile = value; }
        }
        
        /// <summary>
        /// Gets or sets the target catalog to which the resulting vApp template is saved.
        /// </summary>
        public Reference TargetCatalogItem
        {
            get { return _targetCatalogItem; }
            set { _targetCatalogItem = value; }
        }
        
        /// <summary>
        /// Builds Name, Description and extensions itself rather than through Params, so changes to
        /// Params.GetSchemaObject do not reach this type.
        /// </summary>
        internal override object GetSchemaObject()
        {
            var obj = new Schema.CaptureVAppParamsType();
            obj.name = this.Name;
            
            obj.AnyAttr = (XmlAttribute[]) this.AnyAttr;
            if (this.VCloudExtension != null)
            {
                obj.VCloudExtension = new Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                    obj.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType) this.VCloudExtension[i].GetSchemaObject();
                }
            }
            
            obj.Description = this.Description;
            // Each reference is converted only when set; a null reference leaves the schema
            // element absent.
            if (this.Source != null)
            {
                obj.Source = (Schema.ReferenceType) this.Source.GetSchemaObject();
            }
            // Sections are converted in order; a null Section leaves Items null, while an empty
            // array gives an empty Items array.
            if (this.Section != null)
            {
                obj.Items = new Schema.Section_Type[this.Section.Length];
                for (int i1 = 0; i1 < this.Section.Length; i1++)
                {
                    obj.Items[i1] = (Schema.Section_Type) this.Section[i1].GetSchemaObject();
                }
            }
            if (this.VdcStorageProfile != null)
            {
                obj.VdcStorageProfile = (Schema.ReferenceType) this.VdcStorageProfile.GetSchemaObject();
            }
            if (this.TargetCatalogItem != null)
            {
                obj.TargetCatalogItem = (Schema.ReferenceType) this.TargetCatalogItem.GetSchemaObject();
            }
            
            return obj;
        }
    }
}
