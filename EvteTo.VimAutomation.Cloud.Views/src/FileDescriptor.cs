/*
 * Pairs a description with a reference to a file and maps both to and from FileDescriptorType,
 * along with the inherited identity, extension and link data. The file reference is held as a
 * Reference view and converted in each direction by that view's own conversion code.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
    using EvteTo.VimAutomation.Cloud.Views.Util;

   public class FileDescriptor : IdentifiableResource
   {
        /// <summary>
        /// Held in this class and written to the schema's Description element.
        /// </summary>
        private string _description;
        private Reference _file;
        
        internal FileDescriptor(EvteTo.VimAutomation.Cloud.Schema.FileDescriptorType schemaObject,
    CloudClient client) : 
            base(schemaObject, client)
        {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient
    client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            EvteTo.VimAutomation.Cloud.Schema.FileDescriptorType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.FileDescriptorType)schemaObjectData;
            _description = schemaObject.Description;
            // The schema reference becomes a Reference view through the shared converter, using
            // the same client.
            _file = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.File, client);
            this.AfterUpdateFromServer();
        }
        
        public FileDescriptor(string href, CloudClient client) : 
            base(href, client)
        {
        }
        
        public FileDescriptor() : 
            base()
        {
        }
        
        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                this._description = value;
            }
        }
        
        public Reference File
        {
            get
            {
                return this._file;
            }
            set
            {
                this._file = value;
            }
        }

    /// <summary>
    /// Builds a new FileDescriptorType from the current properties on each call.
    /// </summary>
    internal override object GetSchemaObject()
        {
            EvteTo.VimAutomation.Cloud.Schema.FileDescriptorType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.FileDescriptorType();
            schemaObject.id = this.Id;
            schemaObject.type = this.Type;
            schemaObject.operationKey = this.OperationKey;
            schemaObject.href = this.Href;
            schemaObject.AnyAttr = (System.Xml.XmlAttribute[])this.AnyAttr;
            // Null arrays stay unset; otherwise each element, which must be non-null, is converted
            // in order.
            if ((null != this.VCloudExtension)) {
                schemaObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int extensionCnt = 0; (extensionCnt < this.VCloudExtension.Length); extensionCnt++) {
                    schemaObject.VCloudExtension[extensionCnt] = ((EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)(this.VCloudExtension[extensionCnt].GetSchemaObject()));
                }
            }
            if ((null != this.Link)) {
                schemaObject.Link = new EvteTo.VimAutomation.Cloud.Schema.LinkType[this.Link.Length];
                for (int linkCnt = 0; (linkCnt < this.Link.Length); linkCnt++) {
                    schemaObject.Link[linkCnt] = ((EvteTo.VimAutomation.Cloud.Schema.LinkType)(this.Link[linkCnt].GetSchemaObject()));
                }
            }
            schemaObject.Description = this.Description;
            // The reference is converted only when set, so a null File leaves the schema File
            // unset.
            if ((null != this.File)) {
                schemaObject.File = ((EvteTo.VimAutomation.Cloud.Schema.ReferenceType)(this.File.GetSchemaObject()));
            }
            return schemaObject;
        }
    }
}
