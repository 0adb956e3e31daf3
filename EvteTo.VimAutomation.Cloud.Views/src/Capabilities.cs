using System;
using Spring.Rest.Client;
using Spring.Http;
using System.Xml;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// Represents the capabilities of the cloud.
    /// </summary>
    public class Capabilities : VCloudExtensible
    {
        private SupportedHardwareVersions _supportedHardwareVersions;
        
        /// <summary>
        /// Internal Constructor - Accepts a schema type and creates a Capabilities
        /// </summary>
        /// <param name="schemaObject">schema type to create the Capabilities from</param>
        /// <param name="client">The client the object arrived from</param>
        internal Capabilities(EvteTo.VimAutomation.Cloud.Schema.CapabilitiesType schemaObject, CloudClient client)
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
            var schemaType = (EvteTo.VimAutomation.Cloud.Schema.CapabilitiesType)schemaObjectData;
            
            // A null SupportedHardwareVersions in the schema passes through the shared converter
            // rather than being checked here.
            _supportedHardwareVersions = SchemaConvertable.ConvertFromSchemaObject<SupportedHardwareVersions>(schemaType.SupportedHardwareVersions, client);

            AfterUpdateFromServer();
        }

        public Capabilities()
        {
        }
        
        /// <summary>
        /// VirtualHardwareVersions the cloud is capable of supporting.
        /// </summary>
        public SupportedHardwareVersions SupportedHardwareVersions
        {
            get { return _supportedHardwareVersions; }
            set { _supportedHardwareVersions = value; }
        }
        
        internal override object GetSchemaObject()
        {
            var obj = new Schema.CapabilitiesType();
            obj.AnyAttr = (XmlAttribute[]) this.AnyAttr;
            if (this.VCloudExtension != null)
            {
                obj.VCloudExtension = new Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                    obj.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType) this.VCloudExtension[i].GetSchemaObject();
                }
            }
            // Left unset on the schema object when null, so the element is omitted instead of
            // converting a null view.
            if (this.SupportedHardwareVersions != null)
            {
                obj.SupportedHardwareVersions = (Schema.SupportedHardwareVersionsType) this.SupportedHardwareVersions.GetSchemaObject();
            }
            
            return obj;
        }
    }
}
