/*
 * Holds a vApp's lease settings as an editable object and moves them between that object and the
 * XML schema type LeaseSettingsSectionType. Data from the server enters through the internal
 * constructor or UpdateViewData, and both end in PopulateFromSchemaObject, which copies schema
 * values into private fields. GetSchemaObject runs the other way and feeds UpdateServerData_Task,
 * which PUTs the section to Href and wraps the returned TaskType in a Task. GetHref picks the URL
 * for reads, falling back to the original href kept through the IOriginalHref interface when Href
 * is null.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
    using Schema = EvteTo.VimAutomation.Cloud.Schema;

    
    using System;
    using System.Xml.Serialization;
    using System.Xml;
    
    ///<summary>
    ///Specifies the lease settings for a vApp. vApp leases enable system administrators and end users to set limits on how long vApps can remain deployed and how long they can remain in storage.
    ///</summary>
    public class LeaseSettingsSection : OvfEnvelopeSection, IOriginalHref
    {
        private string _href;
        private string _type;
        private LinkCollection _link;
        /// <summary>
        /// Nullable so that a lease value absent from the schema object stays null here instead of
        /// looking like zero; GetSchemaObject turns null back into a false ...Specified flag.
        /// </summary>
        private Nullable<int> _deploymentLeaseInSeconds;
        private Nullable<int> _storageLeaseInSeconds;
        private Nullable<DateTime> _deploymentLeaseExpiration;
        private Nullable<DateTime> _storageLeaseExpiration;
        private XmlElement[] _any;
        /// <summary>
        /// Set only by the schema-object constructor, after population; the href and parameterless
        /// constructors leave it null.
        /// </summary>
        protected CloudClient _client;
        /// <summary>
        /// Backs the explicitly implemented IOriginalHref.OriginalHref and is GetHref's fallback
        /// URL when Href is null.
        /// </summary>
        protected internal string _originalHref;
        
        internal LeaseSettingsSection(Schema.LeaseSettingsSectionType schemaObject, CloudClient client)
                    : base(schemaObject, client)
        {
            // Population runs before _client is assigned, so PopulateFromSchemaObject works from
            // its client parameter, not from the field.
            PopulateFromSchemaObject(schemaObject, client);
            _client = client;
        }
    
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // The base class fills its own members first; the cast below throws
            // InvalidCastException if the object is not a LeaseSettingsSectionType.
            base.PopulateFromSchemaObject(schemaObjectData, client);
            Schema.LeaseSettingsSectionType data = (Schema.LeaseSettingsSectionType) schemaObjectData;
            
            
            _href = data.href;
            
            
            _type = data.type;
            
            
            // With no Link array in the data, _link is left unchanged rather than cleared, so a
            // refresh that returns no links keeps the earlier ones.
            if (data.Link != null)
            {
                // Allocates a Link array of the same length and casts it to LinkCollection; each
                // schema link is then converted into the slot with the same index.
                _link = (LinkCollection) new Link[data.Link.Length];
                for(int i = 0; i < data.Link.Length; i++)
                {
                    _link[i] = SchemaConvertable.ConvertFromSchemaObject<Link>(data.Link[i], client);
                }
            }
            
            
            // Each ...Specified flag tells whether the value-type field was present; when it is
            // false the field keeps its previous value, which is null for a new object. For
            // example, DeploymentLeaseInSeconds 3600 with its flag set yields 3600 here, while an
            // unset flag leaves the field as it was.
            if (data.DeploymentLeaseInSecondsSpecified)
            {
                _deploymentLeaseInSeconds = data.DeploymentLeaseInSeconds;
            }
            
            
            if (data.StorageLeaseInSecondsSpecified)
            {
                _storageLeaseInSeconds = data.StorageLeaseInSeconds;
            }
            
            
            if (data.DeploymentLeaseExpirationSpecified)
            {
                _deploymentLeaseExpiration = data.DeploymentLeaseExpiration;
            }
            
            
            if (data.StorageLeaseExpirationSpecified)
            {
                _storageLeaseExpiration = data.StorageLeaseExpiration;
            }
            
            
            // Assigning the array shares the schema object's instance rather than copying it, and
            // GetSchemaObject hands the same elements back.
            _any = data.Any;
            
            
            // Called last, so it runs only after every field above has been set.
            AfterUpdateFromServer();
        }
        
        /// <summary>
        /// Passes href and client to the base only; this class's own fields, including _href and
        /// _client, stay unset.
        /// </summary>
        public LeaseSettingsSection(string href, CloudClient client)
            : base(href,client)
        {
        }
        
        /// <summary>
        /// Leaves every field of this class null.
        /// </summary>
        public LeaseSettingsSection()
        {
        }
        
        ///<summary>
        ///Contains the URI to the entity.
        ///</summary>
        public string Href
        {
            get
            {
                return this._href;
            }
            set
            {
                this._href = value;
            }
        }
        
        ///<summary>
        ///Contains the type of the the entity.
        ///</summary>
        public string Type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }
        
        ///<summary>
        ///Contains a list of hypermedia links associated with this entity.
        ///</summary>
        public LinkCollection Link
        {
            get
            {
                return this._link;
            }
            set
            {
                this._link = value;
            }
        }
        
        ///<summary>
        ///Amount of time in seconds until the lease expires.
        ///</summary>
        public Nullable<int> DeploymentLeaseInSeconds
        {
            get
            {
                return this._deploymentLeaseInSeconds;
            }
            set
            {
                this._deploymentLeaseInSeconds = value;
            }
        }
        
        ///<summary>
        ///Amount of time in seconds until the lease expires.
        ///</summary>
        public Nullable<int> StorageLeaseInSeconds
        {
            get
            {
                return this._storageLeaseInSeconds;
            }
            set
            {
                this._storageLeaseInSeconds = value;
            }
        }
        
        ///<summary>
        ///Date and time when lease expires.
        ///</summary>
        public Nullable<DateTime> DeploymentLeaseExpiration
        {
            get
            {
                return this._deploymentLeaseExpiration;
            }
            set
            {
                this._deploymentLeaseExpiration = value;
            }
        }
        
        ///<summary>
        ///Date and time when lease expires.
        ///</summary>
        public Nullable<DateTime> StorageLeaseExpiration
        {
            get
            {
                return this._storageLeaseExpiration;
            }
            set
            {
                this._storageLeaseExpiration = value;
            }
        }
        
        ///<summary>
        ///You can use such elements to provide extensibility by adding custom elements or attributes. These elements must be defined in separate namespace.
        ///</summary>
        public XmlElement[] Any
        {
            get
            {
                return this._any;
            }
            set
            {
                this._any = value;
            }
        }

        /// <summary>
        /// Explicit implementation: reachable only through an IOriginalHref reference, as GetHref
        /// does with its cast.
        /// </summary>
        string IOriginalHref.OriginalHref
        {
            get
            {
                return _originalHref;
            }
            set
            {
                _originalHref = value;
            }

        }

        /// <summary>
        /// Builds a fresh schema object from the current property values, including the inherited
        /// Required and Info; the nested Info and each Link convert themselves through their own
        /// GetSchemaObject.
        /// </summary>
        internal override object GetSchemaObject()
        {
            Schema.LeaseSettingsSectionType schemaObject = new Schema.LeaseSettingsSectionType();
            
            schemaObject.type = Type;
            schemaObject.required = Required;
            
            schemaObject.href = Href;
            
            
            // The as cast yields null when AnyAttr is not an XmlAttribute array, so no attributes
            // are passed on in that case.
            schemaObject.AnyAttr = AnyAttr as XmlAttribute[];
            if (Info != null) schemaObject.Info = (Schema.Msg_Type) Info.GetSchemaObject();
            
            if (this.Link != null)
            {
                schemaObject.Link = new Schema.LinkType[this.Link.Length];
                for(int i = 0; i < this.Link.Length; i++)
                {        
                    schemaObject.Link[i] = (Schema.LinkType) this.Link[i].GetSchemaObject();
                }
            }
            
            
            // A null lease clears the ...Specified flag and leaves the value at its default of 0,
            // marking it absent; a value such as 86400 is unwrapped and flagged true. The three
            // lease fields below follow the same rule.
            if (DeploymentLeaseInSeconds != null)
            {
                schemaObject.DeploymentLeaseInSeconds = (int) DeploymentLeaseInSeconds;
                schemaObject.DeploymentLeaseInSecondsSpecified = true;
            }
            else
            {
                schemaObject.DeploymentLeaseInSecondsSpecified = false;
            }
            
            
            if (StorageLeaseInSeconds != null)
            {
                schemaObject.StorageLeaseInSeconds = (int) StorageLeaseInSeconds;
                schemaObject.StorageLeaseInSecondsSpecified = true;
            }
            else
            {
                schemaObject.StorageLeaseInSecondsSpecified = false;
            }
            
            
            if (DeploymentLeaseExpiration != null)
            {
                schemaObject.DeploymentLeaseExpiration = (DateTime) DeploymentLeaseExpiration;
                schemaObject.DeploymentLeaseExpirationSpecified = true;
            }
            else
            {
                schemaObject.DeploymentLeaseExpirationSpecified = false;
            }
            
            
            if (StorageLeaseExpiration != null)
            {
                schemaObject.StorageLeaseExpiration = (DateTime) StorageLeaseExpiration;
                schemaObject.StorageLeaseExpirationSpecified = true;
            }
            else
            {
                schemaObject.StorageLeaseExpirationSpecified = false;
            }
            
            
            // The same array instance is returned to the schema object, not a copy.
            schemaObject.Any = (XmlElement[]) Any;
            
            
            return schemaObject;
        }
        
        /// <summary>
        /// Reads the section again from GetHref and overwrites the fields through
        /// PopulateFromSchemaObject. A failed GET is converted by ExceptionUtil and rethrown before
        /// population, so the fields keep their values.
        /// </summary>
        public override void UpdateViewData()
        {
            Schema.LeaseSettingsSectionType schemaObjectData;
            try
            {
                schemaObjectData = Client.RestClient.GetForObject<Schema.LeaseSettingsSectionType>(GetHref());
            }
            catch(Exception e)
            {
                throw ExceptionUtil.ConvertException(e, Client);
            }
            PopulateFromSchemaObject(schemaObjectData, Client);
        }
        
        protected internal string GetHref()
        {
            // Href wins whenever it is non-null; only a null Href falls back to the original href,
            // which may itself be null.
            return Href ?? (this as IOriginalHref).OriginalHref;
        }
        
        /// <summary>
        /// Sends the current state with an HTTP PUT to Href and returns the server's TaskType
        /// wrapped in a Task view, without waiting on it. BeforeUpdateServerData receives the same
        /// schema object that is then serialized, so any changes it makes are sent.
        /// </summary>
        public Task UpdateServerData_Task()
        {
            Schema.LeaseSettingsSectionType schemaObject = (Schema.LeaseSettingsSectionType) GetSchemaObject();
            BeforeUpdateServerData(schemaObject);
            
            // The callback serializes schemaObject as a LeaseSettingsSectionType using the
            // client's message converters; the extractor reads the response body as a TaskType,
            // not as the section.
            var requestCallback = new Spring.Rest.Client.Support.HttpEntityRequestCallback(schemaObject, typeof(Schema.LeaseSettingsSectionType), Client.RestClient.MessageConverters);
            var responseExtractor = new Spring.Rest.Client.Support.MessageConverterResponseExtractor<Schema.TaskType>(Client.RestClient.MessageConverters);
            
            Schema.TaskType schemaObjectData;
            try
            {
                schemaObjectData = Client.RestClient.Execute<Schema.TaskType>(Href,
                                                           Spring.Http.HttpMethod.PUT,
                                                           requestCallback,
                                                           responseExtractor);
            }
            catch(Exception e)
            {
                throw ExceptionUtil.ConvertException(e, Client);
            }
            Task retObject = new Task(schemaObjectData, Client);
            
            return retObject;
        }
        
        /// <summary>
        /// Blocking form of UpdateServerData_Task: it issues the same PUT, calls Wait on the
        /// returned task and then drops it, returning nothing.
        /// </summary>
        public void UpdateServerData()
        {
            var task = UpdateServerData_Task();
            task.Wait();
        }
    }
}
