/*
 * Models a cloud cell license as a Resource and converts it to and from the schema type
 * LicenseType. PopulateFromSchemaObject fills the fields from a schema object that arrives either
 * through the internal constructor or from a GET in UpdateViewData. GetSchemaObject rebuilds a
 * LicenseType from the properties, including the inherited links and extensions and a nested
 * LicenseMetricsInfo. UpdateServerData PUTs that object to Href and returns a new License built
 * from the server's reply, leaving this instance as it was.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
    using Schema = EvteTo.VimAutomation.Cloud.Schema;

    
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Xml.Serialization;
    using System.Xml;
    
    ///<summary>
    ///Represents a cloud cell license information.
    ///</summary>
    public class License : Resource
    {
        private string _serialNumber;
        /// <summary>
        /// Nullable counterparts of the schema's value fields: null records that the matching
        /// ...Specified flag was false, so an absent value is not confused with 0 or false.
        /// </summary>
        private Nullable<int> _licensedVMCount;
        private Nullable<System.DateTime> _expirationDate;
        private Nullable<bool> _validSerial;
        private Nullable<bool> _expired;
        private Nullable<bool> _persisted;
        private Nullable<bool> _publishingToRemoteSitesFeature;
        private Nullable<bool> _subscribingToRemoteSitesFeature;
        /// <summary>
        /// Nested metrics view, converted from and to its own schema type by the LicenseMetricsInfo
        /// class.
        /// </summary>
        private LicenseMetricsInfo _licenseMetricsInfo;
        

        internal License(Schema.LicenseType schemaObject, CloudClient client)
                    : base(schemaObject, client)
        {
            // Populates from the given schema object, so this constructor leaves the view filled
            // as soon as it is built.
            PopulateFromSchemaObject(schemaObject, client);
        }
    
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // Base members come first; the cast then throws InvalidCastException unless a
            // LicenseType was passed.
            base.PopulateFromSchemaObject(schemaObjectData, client);
            Schema.LicenseType data = (Schema.LicenseType) schemaObjectData;
            
            
            // Reference fields are copied whether or not the data holds them, so a null serial
            // number in a refresh overwrites the earlier one.
            _serialNumber = data.SerialNumber;
            
            
            // Value fields change only when flagged present; an unflagged one keeps its previous
            // value, which is null for a new License. For example, LicensedVMCount 50 with its
            // flag set becomes 50 here.
            if (data.LicensedVMCountSpecified)
            {
                _licensedVMCount = data.LicensedVMCount;
            }
            
            
            if (data.ExpirationDateSpecified)
            {
                _expirationDate = data.ExpirationDate;
            }
            
            
            if (data.ValidSerialSpecified)
            {
                _validSerial = data.ValidSerial;
            }
            
            
            if (data.ExpiredSpecified)
            {
                _expired = data.Expired;
            }
            
            
            if (data.PersistedSpecified)
            {
                _persisted = data.Persisted;
            }
            
            
            if (data.PublishingToRemoteSitesFeatureSpecified)
            {
                _publishingToRemoteSitesFeature = data.PublishingToRemoteSitesFeature;
            }
            
            
            if (data.SubscribingToRemoteSitesFeatureSpecified)
            {
                _subscribingToRemoteSitesFeature = data.SubscribingToRemoteSitesFeature;
            }
            
            // Reassigned on every populate with no presence check, unlike the flagged fields
            // above; what a null nested object turns into is up to ConvertFromSchemaObject.
            _licenseMetricsInfo = SchemaConvertable.ConvertFromSchemaObject<LicenseMetricsInfo>(data.LicenseMetricsInfo, client);
            
            // Runs after every field, including the nested metrics, has been set.
            AfterUpdateFromServer();
        }
        
        /// <summary>
        /// Passes href and client to the base only; no license field of this class is set here.
        /// </summary>
        public License(string href, CloudClient client)
            : base(href,client)
        {
        }
        
        public License()
        {
        }
        
        ///<summary>
        ///Contains the license serial number.
        ///</summary>
        public string SerialNumber
        {
            get
            {
                return this._serialNumber;
            }
            set
            {
                this._serialNumber = value;
            }
        }
        
        ///<summary>
        ///Contains the number of licenses provided by this license.
        ///</summary>
        public Nullable<int> LicensedVMCount
        {
            get
            {
                return this._licensedVMCount;
            }
            set
            {
                this._licensedVMCount = value;
            }
        }
        
        ///<summary>
        ///Contains the date the license expires.
        ///</summary>
        public Nullable<DateTime> ExpirationDate
        {
            get
            {
                return this._expirationDate;
            }
            set
            {
                this._expirationDate = value;
            }
        }
        
        ///<summary>
        ///Test if the license serial number is valid.
        ///</summary>
        public Nullable<bool> ValidSerial
        {
            get
            {
                return this._validSerial;
            }
            set
            {
                this._validSerial = value;
            }
        }
        
        ///<summary>
        ///Test if the license has expired.
        ///</summary>
        public Nullable<bool> Expired
        {
            get
            {
                return this._expired;
            }
            set
            {
                this._expired = value;
            }
        }
        
        ///<summary>
        ///Test if the license has been saved to the database.
        ///</summary>
        public Nullable<bool> Persisted
        {
            get
            {
                return this._persisted;
            }
            set
            {
                this._persisted = value;
            }
        }
        
        ///<summary>
        ///Test if the cloud is sending licensing usage metrics to a remote location.
        ///</summary>
        public Nullable<bool> PublishingToRemoteSitesFeature
        {
            get
            {
                return this._publishingToRemoteSitesFeature;
            }
            set
            {
                this._publishingToRemoteSitesFeature = value;
            }
        }
        
        ///<summary>
        ///Test if the cloud can receive licensing usage metrics from a remote location.
        ///</summary>
        public Nullable<bool> SubscribingToRemoteSitesFeature
        {
            get
            {
                return this._subscribingToRemoteSitesFeature;
            }
            set
            {
                this._subscribingToRemoteSitesFeature = value;
            }
        }
        
        public LicenseMetricsInfo LicenseMetricsInfo
        {
            get
            {
                return this._licenseMetricsInfo;
            }
            set
            {
                this._licenseMetricsInfo = value;
            }
        }

        /// <summary>
        /// Maps every property back, starting with the inherited type, href, attributes,
        /// VCloudExtension and Link arrays; each extension and link converts itself into the slot
        /// with the same index.
        /// </summary>
        internal override object GetSchemaObject()
        {
            Schema.LicenseType schemaObject = new Schema.LicenseType();
            
            schemaObject.type = Type;
            
            schemaObject.href = Href;
            
            
            // The as cast gives null for an AnyAttr that is not an XmlAttribute array.
            schemaObject.AnyAttr = AnyAttr as XmlAttribute[];
            
            if (this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for(int i = 0; i < this.VCloudExtension.Length; i++)
                {        
                    schemaObject.VCloudExtension[i] = (Schema.VCloudExtensionType) this.VCloudExtension[i].GetSchemaObject();
                }
            }
            
            if (this.Link != null)
            {
                schemaObject.Link = new Schema.LinkType[this.Link.Length];
                for(int i = 0; i < this.Link.Length; i++)
                {        
                    schemaObject.Link[i] = (Schema.LinkType) this.Link[i].GetSchemaObject();
                }
            }
            
            schemaObject.SerialNumber = SerialNumber;
            
            
            // A null value sets the ...Specified flag to false, marking the element absent, and
            // leaves the value at its default; otherwise the value is unwrapped, so
            // LicensedVMCount 50 gives 50 and true. The same pattern repeats for each nullable
            // field below.
            if (LicensedVMCount != null)
            {
                schemaObject.LicensedVMCount = (int) LicensedVMCount;
                schemaObject.LicensedVMCountSpecified = true;
            }
            else
            {
                schemaObject.LicensedVMCountSpecified = false;
            }
            
            
            if (ExpirationDate != null)
            {
                schemaObject.ExpirationDate = (DateTime) ExpirationDate;
                schemaObject.ExpirationDateSpecified = true;
            }
            else
            {
                schemaObject.ExpirationDateSpecified = false;
            }
            
            
            if (ValidSerial != null)
            {
                schemaObject.ValidSerial = (bool) ValidSerial;
                schemaObject.ValidSerialSpecified = true;
            }
            else
            {
                schemaObject.ValidSerialSpecified = false;
            }
            
            
            if (Expired != null)
            {
                schemaObject.Expired = (bool) Expired;
                schemaObject.ExpiredSpecified = true;
            }
            else
            {
                schemaObject.ExpiredSpecified = false;
            }
            
            
            if (Persisted != null)
            {
                schemaObject.Persisted = (bool) Persisted;
                schemaObject.PersistedSpecified = true;
            }
            else
            {
                schemaObject.PersistedSpecified = false;
            }
            
            
            if (PublishingToRemoteSitesFeature != null)
            {
                schemaObject.PublishingToRemoteSitesFeature = (bool) PublishingToRemoteSitesFeature;
                schemaObject.PublishingToRemoteSitesFeatureSpecified = true;
            }
            else
            {
                schemaObject.PublishingToRemoteSitesFeatureSpecified = false;
            }
            
            
            if (SubscribingToRemoteSitesFeature != null)
            {
                schemaObject.SubscribingToRemoteSitesFeature = (bool) SubscribingToRemoteSitesFeature;
                schemaObject.SubscribingToRemoteSitesFeatureSpecified = true;
            }
            else
            {
                schemaObject.SubscribingToRemoteSitesFeatureSpecified = false;
            }
            
            
            // A null nested metrics object leaves the schema field unset instead of calling
            // GetSchemaObject on null.
            if (this.LicenseMetricsInfo != null) schemaObject.LicenseMetricsInfo = (Schema.LicenseMetricsInfoType) this.LicenseMetricsInfo.GetSchemaObject();
            
            
            return schemaObject;
        }
        
        /// <summary>
        /// Refetches the license from the URL that GetHref returns and repopulates this instance in
        /// place. A failed GET is converted by ExceptionUtil and rethrown before population, so the
        /// fields stay unchanged.
        /// </summary>
        public override void UpdateViewData()
        {
            Schema.LicenseType schemaObjectData;
            try
            {
                schemaObjectData = Client.RestClient.GetForObject<Schema.LicenseType>(GetHref());
            }
            catch(Exception e)
            {
                throw ExceptionUtil.ConvertException(e, Client);
            }
            PopulateFromSchemaObject(schemaObjectData, Client);
        }
        
        /// <summary>
        /// Sends the current state with a PUT to Href and expects a LicenseType back;
        /// BeforeUpdateServerData sees the schema object before it is serialized. The reply becomes
        /// a new License, so the server's updated state is found only in the returned object and
        /// not in this one.
        /// </summary>
        public License UpdateServerData()
        {
            Schema.LicenseType schemaObject = (Schema.LicenseType) GetSchemaObject();
            BeforeUpdateServerData(schemaObject);
            
            var requestCallback = new Spring.Rest.Client.Support.HttpEntityRequestCallback(schemaObject, typeof(Schema.LicenseType), Client.RestClient.MessageConverters);
            // The response is read as a LicenseType, the same type that was sent, unlike the lease
            // section update, which returns a task.
            var responseExtractor = new Spring.Rest.Client.Support.MessageConverterResponseExtractor<Schema.LicenseType>(Client.RestClient.MessageConverters);
            
            Schema.LicenseType schemaObjectData;
            try
            {
                schemaObjectData = Client.RestClient.Execute<Schema.LicenseType>(Href,
                                                           Spring.Http.HttpMethod.PUT,
                                                           requestCallback,
                                                           responseExtractor);
            }
            catch(Exception e)
            {
                throw ExceptionUtil.ConvertException(e, Client);
            }
            License returnData = new License((Schema.LicenseType) schemaObjectData, Client);
            return returnData;
        }
    }
}
