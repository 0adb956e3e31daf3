using System;
using Spring.Rest.Client;
using Spring.Http;
using System.Xml;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// Holds the location returned by the server for uploading a bundle.
    /// </summary>
    public class BundleUploadSocket : VCloudExtensible
    {
        private String _uploadLocation;
        
        /// <summary>
        /// Internal Constructor - Accepts a schema type and creates a BundleUploadSocket
        /// </summary>
        /// <param name="schemaObject">schema type to create the BundleUploadSocket from</param>
        /// <param name="client">The client the object arrived from</param>
        internal BundleUploadSocket(EvteTo.VimAutomation.Cloud.Schema.BundleUploadSocketType schemaObject, CloudClient client)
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
            var schemaType = (EvteTo.VimAutomation.Cloud.Schema.BundleUploadSocketType)schemaObjectData;
            
            // Copied as given; a null location stays null.
            _uploadLocation = schemaType.uploadLocation;

            AfterUpdateFromServer();
        }

        /// <summary>
        /// Parameterless constructor leaves UploadLocation null until set.
        /// </summary>
        public BundleUploadSocket()
        {
        }
        
        /// <summary>
        /// Gets or sets the uploadLocation
        /// </summary>
        public String UploadLocation
        {
            get { return _uploadLocation; }
            set { _uploadLocation = value; }
        }
        
        internal override object GetSchemaObject()
        {
            var obj = new Schema.BundleUploadSocketType();
            // Written even when null, leaving the schema field null.
            obj.uploadLocation = this.UploadLocation;
            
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
