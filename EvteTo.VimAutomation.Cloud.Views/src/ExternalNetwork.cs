/*
 * Extends the network view with one extra string, the provider info, and maps it to and from
 * ExternalNetworkType. Population hands everything else to the Network base before reading
 * ProviderInfo. GetSchemaObject rebuilds the whole schema object from the inherited properties
 * plus that field.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
    using EvteTo.VimAutomation.Cloud.Views.Util;

   public class ExternalNetwork : Network
   {
        private string _providerInfo;
        
        internal ExternalNetwork(EvteTo.VimAutomation.Cloud.Schema.ExternalNetworkType
    schemaObject, CloudClient client) : 
            base(schemaObject, client)
        {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient
    client)
        {
            // The base call fills the inherited network fields first; this class only adds
            // ProviderInfo after that.
            base.PopulateFromSchemaObject(schemaObjectData, client);
            EvteTo.VimAutomation.Cloud.Schema.ExternalNetworkType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.ExternalNetworkType)schemaObjectData;
            _providerInfo = schemaObject.ProviderInfo;
            this.AfterUpdateFromServer();
        }
        
        public ExternalNetwork(string href, CloudClient client) : 
            base(href, client)
        {
        }
        
        public ExternalNetwork() : 
            base()
        {
        }
        
        public string ProviderInfo
        {
            get
            {
                return this._providerInfo;
            }
            set
            {
                this._providerInfo = value;
            }
        }
        
        /// <summary>
        /// Copies identity fields, extensions, links, description, tasks and configuration from the
        /// base properties; nested objects are converted by their own GetSchemaObject.
        /// </summary>
        internal override object GetSchemaObject()
        {
            EvteTo.VimAutomation.Cloud.Schema.ExternalNetworkType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.ExternalNetworkType();
            schemaObject.id = this.Id;
            schemaObject.name = this.Name;
            schemaObject.type = this.Type;
            schemaObject.operationKey = this.OperationKey;
            schemaObject.href = this.Href;
            schemaObject.AnyAttr = (System.Xml.XmlAttribute[])this.AnyAttr;
            // Null arrays stay unset; otherwise each element is converted in order and must be
            // non-null.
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
            // Tasks and Configuration are converted only when present, so a null leaves the schema
            // field at its default.
            if ((null != this.Tasks)) {
                schemaObject.Tasks = ((EvteTo.VimAutomation.Cloud.Schema.TasksInProgressType)(this.Tasks.GetSchemaObject()));
            }
            if ((null != this.Configuration)) {
                schemaObject.Configuration = ((EvteTo.VimAutomation.Cloud.Schema.NetworkConfigurationType)(this.Configuration.GetSchemaObject()));
            }
            // ProviderInfo is copied as is, including null.
            schemaObject.ProviderInfo = this.ProviderInfo;
            return schemaObject;
        }
    }
}
