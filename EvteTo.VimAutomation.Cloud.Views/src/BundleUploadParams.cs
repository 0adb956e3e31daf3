using System;
using Spring.Rest.Client;
using Spring.Http;
using System.Xml;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// Upload parameters for a bundle; fileSize is optional and travels with a Specified flag in
    /// the schema type.
    /// </summary>
    public class BundleUploadParams : VCloudExtensible
    {
        private Nullable<Int64> _fileSize;
        private String _serviceNamespace;
        
        /// <summary>
        /// Internal Constructor - Accepts a schema type and creates a BundleUploadParams
        /// </summary>
        /// <param name="schemaObject">schema type to create the BundleUploadParams from</param>
        /// <param name="client">The client the object arrived from</param>
        internal BundleUploadParams(EvteTo.VimAutomation.Cloud.Schema.BundleUploadParamsType schemaObject, CloudClient client)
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
            var schemaType = (EvteTo.VimAutomation.Cloud.Schema.BundleUploadParamsType)schemaObjectData;
            
            // When the schema flag is false the existing _fileSize is kept, not reset to null, so
            // a repopulated object can keep an older value.
            if (schemaType.fileSizeSpecified)
            {
                _fileSize = schemaType.fileSize;
            }
            _serviceNamespace = schemaType.serviceNamespace;

            AfterUpdateFromServer();
        }

        public BundleUploadParams()
        {
        }
        
        /// <summary>
        /// Gets or sets the fileSize
        /// </summary>
        public Nullable<Int64> FileSize
        {
            get { return _fileSize; }
            set { _fileSize = value; }
        }
        
        /// <summary>
        /// Gets or sets the serviceNamespace
        /// </summary>
        public String ServiceNamespace
        {
            get { return _serviceNamespace; }
            set { _serviceNamespace = value; }
        }
        
        internal override object GetSchemaObject()
        {
            var obj = new Schema.BundleUploadParamsType();
            // A null FileSize clears the Specified flag so the value is left out of the XML
            // instead of being written as 0.
            if (this.FileSize != null)
            {
                obj.fileSize = this.FileSize.Value;
                obj.fileSizeSpecified = true;
            }
            else
            {
                obj.fileSizeSpecified = false;
            }
            
            obj.serviceNamespace = this.ServiceNamespace;
            
            obj.AnyAttr = (XmlAttribute[]) this.AnyAttr;
            if (this.VCloudExtension != null)
            {
                obj.VCloudExtension = new Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                    obj.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType) this.VCloudExtension[i].GetSchemaObject();
                }
            }
            
            return obj;
        }
    }
}
