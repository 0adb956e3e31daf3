/*
 * Holds the settings for subscribing a catalog to an external source and maps them to and from
 * ExternalCatalogSubscriptionParamsType. The two optional booleans are nullable and follow the
 * schema's Specified flags in both directions, so a null property means the value is absent rather
 * than false. The strings are copied as they are each way.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
    using EvteTo.VimAutomation.Cloud.Views.Util;

   public class ExternalCatalogSubscriptionParams : VCloudExtensible
   {
        /// <summary>
        /// Null means not set; only a schema object whose SubscribeToExternalFeedsSpecified is true
        /// writes this field.
        /// </summary>
        private bool? _subscribeToExternalFeeds;
        private string _location;
        private string _password;
        private string _expectedSslThumbprint;
        /// <summary>
        /// Same rule as _subscribeToExternalFeeds, driven by LocalCopySpecified.
        /// </summary>
        private bool? _localCopy;
        
        internal ExternalCatalogSubscriptionParams(EvteTo.VimAutomation.Cloud.Schema.ExternalCatalogSubscriptionParamsType
    schemaObject, CloudClient client) : 
            base(schemaObject, client)
        {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient
    client)
        {
            // Inherited extension data is filled before the fields of this class.
            base.PopulateFromSchemaObject(schemaObjectData, client);
            EvteTo.VimAutomation.Cloud.Schema.ExternalCatalogSubscriptionParamsType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.ExternalCatalogSubscriptionParamsType)schemaObjectData;
            // When the schema marks the value unspecified, the field keeps its previous value
            // instead of being reset to null.
            if (schemaObject.SubscribeToExternalFeedsSpecified)
            {
                _subscribeToExternalFeeds = schemaObject.SubscribeToExternalFeeds;
            }
            // The strings are assigned even when null, so a refresh overwrites them with whatever
            // the schema object holds.
            _location = schemaObject.Location;
            _password = schemaObject.Password;
            _expectedSslThumbprint = schemaObject.ExpectedSslThumbprint;
            if (schemaObject.LocalCopySpecified)
            {
                _localCopy = schemaObject.LocalCopy;
            }
            this.AfterUpdateFromServer();
        }
        
        public ExternalCatalogSubscriptionParams() : 
            base()
        {
        }
        
        public bool? SubscribeToExternalFeeds
        {
            get
            {
                return this._subscribeToExternalFeeds;
            }
            set
            {
                this._subscribeToExternalFeeds = value;
            }
        }
        
        public string Location
        {
            get
            {
                return this._location;
            }
            set
            {
                this._location = value;
            }
        }
        
        public string Password
        {
            get
            {
                return this._password;
            }
            set
            {
                this._password = value;
            }
        }
        
        public string ExpectedSslThumbprint
        {
            get
            {
                return this._expectedSslThumbprint;
            }
            set
            {
                this._expectedSslThumbprint = value;
            }
        }
        
        public bool? LocalCopy
        {
            get
            {
                return this._localCopy;
            }
            set
            {
                this._localCopy = value;
            }
        }

        /// <summary>
        /// Builds a new schema object on each call; the extension array is rebuilt element by
        /// element, and every element must be non-null.
        /// </summary>
        internal override object GetSchemaObject()
        {
            EvteTo.VimAutomation.Cloud.Schema.ExternalCatalogSubscriptionParamsType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.ExternalCatalogSubscriptionParamsType();
            schemaObject.AnyAttr = (System.Xml.XmlAttribute[])this.AnyAttr;
            if ((null != this.VCloudExtension))
            {
                schemaObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int extensionCnt = 0; (extensionCnt < this.VCloudExtension.Length); extensionCnt++)
                {
                    schemaObject.VCloudExtension[extensionCnt] = ((EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)(this.VCloudExtension[extensionCnt].GetSchemaObject()));
                }
            }
            // A set value is copied and flagged, e.g. true gives SubscribeToExternalFeeds = true
            // with the flag true; null only sets the flag to false and leaves the boolean at its
            // default.
            bool? subscribeToExternalFeedsLocalVar = this.SubscribeToExternalFeeds;
            if (subscribeToExternalFeedsLocalVar.HasValue)
            {
                schemaObject.SubscribeToExternalFeeds = SubscribeToExternalFeeds.Value;
                schemaObject.SubscribeToExternalFeedsSpecified = true;
            }
            else
            {
                schemaObject.SubscribeToExternalFeedsSpecified = false;
            }
            schemaObject.Location = this.Location;
            schemaObject.Password = this.Password;
            schemaObject.ExpectedSslThumbprint = this.ExpectedSslThumbprint;
            // LocalCopy follows the same rule: false becomes a specified false, and null becomes
            // unspecified.
            bool? localCopyLocalVar = this.LocalCopy;
            if (localCopyLocalVar.HasValue)
            {
                schemaObject.LocalCopy = LocalCopy.Value;
                schemaObject.LocalCopySpecified = true;
            }
            else
            {
                schemaObject.LocalCopySpecified = false;
            }
            return schemaObject;
        }
    }
}
