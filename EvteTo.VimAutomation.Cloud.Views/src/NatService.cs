using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// NAT settings of a network service: the kind of translation (such as "ipTranslation" or
    /// "portForwarding") and the policy for traffic (such as "allowTraffic").
    /// </summary>
    public class NatService : NetworkService
    {
        private string _natType;
        private string _policy;

        /// <summary>
        /// For internal purposes only. Used only for schema object creation
        /// </summary>
        /// <param name="schemaObject"></param>
        /// <param name="client"></param>
        internal NatService(EvteTo.VimAutomation.Cloud.Schema.NatServiceType schemaObject, CloudClient client) : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Populates the client facing object from a schema object. IsEnabled is mapped by the base
        /// class.
        /// </summary>
        /// <param name="schemaObjectData">The schema object from which the properties should be mapped.</param>
        /// <param name="client">CloudClient instance - used for calling REST API methods.</param>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            var schemaObject = (EvteTo.VimAutomation.Cloud.Schema.NatServiceType)schemaObjectData;

            _natType = schemaObject.NatType;
            _policy = schemaObject.Policy;
            AfterUpdateFromServer();
        }

        public NatService() : base()
        {
        }

        public string NatType
        {
            get
            {
                return this._natType;
            }
            set
            {
                this._natType = value;
            }
        }

        public string Policy
        {
            get
            {
                return this._policy;
            }
            set
            {
                this._policy = value;
            }
        }

        /// <summary>
        /// Returns a schema object representing the current state of the client facing object. Used when
        /// sending an Xml request to the cloud server. 
        /// </summary>
        /// <returns>The created instance of the schema object</returns>
        internal override object GetSchemaObject()
        {
            EvteTo.VimAutomation.Cloud.Schema.NatServiceType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.NatServiceType();

            schemaObject.AnyAttr = this.AnyAttr;

            if (this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                    schemaObject.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
                }
            }

            // IsEnabled is inherited, but it is written here because this method builds the whole
            // schema object itself.
            if (IsEnabled != null)
            {
                schemaObject.IsEnabled = IsEnabled.Value;
                schemaObject.IsEnabledSpecified = true;
            }
            else
            {
                schemaObject.IsEnabledSpecified = false;
            }
            schemaObject.NatType = this.NatType;
            schemaObject.Policy = this.Policy;
            return schemaObject;
        }
    }
}
