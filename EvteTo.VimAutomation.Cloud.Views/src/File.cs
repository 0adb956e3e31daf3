/*
 * Describes one file of a transfer, with its size, the bytes transferred so far and a checksum, on
 * top of the entity fields. The two counts are nullable and follow the schema's Specified flags in
 * both directions, so a count that was never reported stays null instead of reading as zero.
 * GetSchemaObject also rebuilds the inherited entity properties into the FileType.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
    using EvteTo.VimAutomation.Cloud.Views.Util;

   public class File : Entity
   {
        /// <summary>
        /// Null until a schema object with sizeSpecified set supplies a size.
        /// </summary>
        private long? _size;
        private long? _bytesTransferred;
        private string _checksum;
        
        internal File(EvteTo.VimAutomation.Cloud.Schema.FileType schemaObject, CloudClient
    client) : 
            base(schemaObject, client)
        {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient
    client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            EvteTo.VimAutomation.Cloud.Schema.FileType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.FileType)schemaObjectData;
            // An unspecified count leaves its field unchanged, so a refresh without a size keeps
            // the last known size.
            if (schemaObject.sizeSpecified)
            {
                _size = schemaObject.size;
            }
            if (schemaObject.bytesTransferredSpecified)
            {
                _bytesTransferred = schemaObject.bytesTransferred;
            }
            // The checksum string is copied even when null.
            _checksum = schemaObject.checksum;
            this.AfterUpdateFromServer();
        }
        
        public File(string href, CloudClient client) : 
            base(href, client)
        {
        }
        
        public File(): 
            base()
        {
        }
        
        public long? Size
        {
            get
            {
                return this._size;
            }
            set
            {
                this._size = value;
            }
        }
        
        public long? BytesTransferred
        {
            get
            {
                return this._bytesTransferred;
            }
            set
            {
                this._bytesTransferred = value;
            }
        }
        
        public string Checksum
        {
            get
            {
                return this._checksum;
            }
            set
            {
                this._checksum = value;
            }
        }
        
        internal override object GetSchemaObject()
        {
            EvteTo.VimAutomation.Cloud.Schema.FileType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.FileType();
            schemaObject.id = this.Id;
            // A known count is copied with its flag set, e.g. 512 bytes give bytesTransferred =
            // 512 and bytesTransferredSpecified = true; null only clears the flag, which keeps no
            // count apart from a count of zero.
            long? bytesTransferredLocalVar = this.BytesTransferred;
            if (bytesTransferredLocalVar.HasValue) {
                schemaObject.bytesTransferred = BytesTransferred.Value;
                schemaObject.bytesTransferredSpecified = true;
            }
            else {
                schemaObject.bytesTransferredSpecified = false;
            }
            schemaObject.name = this.Name;
            schemaObject.checksum = this.Checksum;
            schemaObject.type = this.Type;
            schemaObject.operationKey = this.OperationKey;
            schemaObject.href = this.Href;
            schemaObject.AnyAttr = (System.Xml.XmlAttribute[])this.AnyAttr;
            // Size follows the same rule as BytesTransferred.
            long? sizeLocalVar = this.Size;
            if (sizeLocalVar.HasValue) {
                schemaObject.size = Size.Value;
                schemaObject.sizeSpecified = true;
            }
            else {
                schemaObject.sizeSpecified = false;
            }
            // Extension and link arrays are rebuilt only when present, and each element, which
            // must be non-null, is converted in order.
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
            // Tasks are converted only when set; null leaves the schema field unset.
            if ((null != this.Tasks)) {
                schemaObject.Tasks = ((EvteTo.VimAutomation.Cloud.Schema.TasksInProgressType)(this.Tasks.GetSchemaObject()));
            }
            return schemaObject;
        }
    }
}
