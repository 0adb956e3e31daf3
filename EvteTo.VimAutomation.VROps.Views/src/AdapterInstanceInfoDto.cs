/*
 * Wraps one adapter instance record from the REST schema as a view object and exposes the REST
 * calls that act on that adapter. Data enters through the constructor, which copies every schema
 * field into matching properties and turns the nested key, certificates and links into their own
 * view types. PopulateSchemaObject and ToSchemaObject run the same mapping in reverse when the
 * object must be sent back. Each remote operation fills a Params set with query and template
 * arguments, uses the Id property as the adapterId path value, and hands the relative path and
 * HTTP method to the base class exchange helpers. Every operation comes in three forms:
 * synchronous, asynchronous with a cancellation token, and asynchronous without one.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;

namespace EvteTo.VimAutomation.VROps.Views{
    
    /// <summary>
    /// The SchemaType attribute names the generated schema class this view maps to, the same type
    /// that the constructor reads and ToSchemaObject creates.
    /// </summary>
    [SchemaType(typeof(EvteTo.VimAutomation.VROps.Schema.adapterInstanceInfoDto))]
    public class AdapterInstanceInfoDto : ViewBase {

               /// <summary>
               /// Chaining to base(client) runs before the body, so Client is already set when
               /// PopulateFromSchemaObject uses it to build the nested Resourcekey, Certificate and
               /// LinkTag views.
               /// </summary>
               public AdapterInstanceInfoDto(Spring.Rest.Client.IRestOperations client, EvteTo.VimAutomation.VROps.Schema.adapterInstanceInfoDto schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        /// <summary>
        /// Leaves every property at its default and passes no client to the base, so the properties
        /// are expected to be set one by one afterwards.
        /// </summary>
        public AdapterInstanceInfoDto() {
        }
        
        /// <summary>
        /// The base part is filled first, then this type's fields. Scalars and strings are assigned
        /// directly, so the XmlElement and XmlAttribute arrays end up shared with the schema object
        /// rather than copied.
        /// </summary>
        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.adapterInstanceInfoDto schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // The nested key becomes a view bound to the same REST client, so calls made from it
            // go through the same client as this object.
            ResourceKey = ViewBase.FromSchemaObject<Resourcekey>(Client, schemaObject.resourceKey);
            Description = schemaObject.description;
            CollectorId = schemaObject.collectorId;
            // Each Specified flag travels with its value, so an int or DateTime that cannot be
            // null still records whether it was present; for example CollectorId 0 with
            // CollectorIdSpecified false stays distinct from an explicit 0 with the flag true.
            CollectorIdSpecified = schemaObject.collectorIdSpecified;
            CredentialInstanceId = schemaObject.credentialInstanceId;
            MonitoringInterval = schemaObject.monitoringInterval;
            MonitoringIntervalSpecified = schemaObject.monitoringIntervalSpecified;
            NumberOfMetricsCollected = schemaObject.numberOfMetricsCollected;
            NumberOfMetricsCollectedSpecified = schemaObject.numberOfMetricsCollectedSpecified;
            NumberOfResourcesCollected = schemaObject.numberOfResourcesCollected;
            NumberOfResourcesCollectedSpecified = schemaObject.numberOfResourcesCollectedSpecified;
            LastHeartbeat = schemaObject.lastHeartbeat;
            LastHeartbeatSpecified = schemaObject.lastHeartbeatSpecified;
            LastCollected = schemaObject.lastCollected;
            LastCollectedSpecified = schemaObject.lastCollectedSpecified;
            MessageFromAdapterInstance = schemaObject.messageFromAdapterInstance;
            // Arrays are converted element by element through ConvertArray, each element becoming
            // a view that shares Client; Links gets the same treatment on the next line.
            Adaptercertificates = ViewBase.ConvertArray<EvteTo.VimAutomation.VROps.Schema.certificate, Certificate>(schemaObject.adaptercertificates, x => ViewBase.FromSchemaObject<Certificate>(Client, x));
            Links = ViewBase.ConvertArray<EvteTo.VimAutomation.VROps.Schema.linkTag, LinkTag>(schemaObject.links, x => ViewBase.FromSchemaObject<LinkTag>(Client, x));
            Any = schemaObject.Any;
            // This value is what every single-adapter operation below sends as the adapterId path
            // segment.
            Id = schemaObject.id;
            AnyAttr = schemaObject.AnyAttr;
        }
        
        /// <summary>
        /// Reverse of PopulateFromSchemaObject: writes every property into a caller-supplied schema
        /// object, base part first. A field added to one of the two methods must also be added to
        /// the other, or it is lost on one side of the round trip.
        /// </summary>
        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.adapterInstanceInfoDto schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            // Nested views are turned back into schema types by ViewBase.ToSchemaObject, the
            // counterpart of the FromSchemaObject call used when reading.
            schemaObject.resourceKey = ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.resourcekey>(ResourceKey);
            schemaObject.description = Description;
            schemaObject.collectorId = CollectorId;
            schemaObject.collectorIdSpecified = CollectorIdSpecified;
            schemaObject.credentialInstanceId = CredentialInstanceId;
            schemaObject.monitoringInterval = MonitoringInterval;
            schemaObject.monitoringIntervalSpecified = MonitoringIntervalSpecified;
            schemaObject.numberOfMetricsCollected = NumberOfMetricsCollected;
            schemaObject.numberOfMetricsCollectedSpecified = NumberOfMetricsCollectedSpecified;
            schemaObject.numberOfResourcesCollected = NumberOfResourcesCollected;
            schemaObject.numberOfResourcesCollectedSpecified = NumberOfResourcesCollectedSpecified;
            schemaObject.lastHeartbeat = LastHeartbeat;
            schemaObject.lastHeartbeatSpecified = LastHeartbeatSpecified;
            schemaObject.lastCollected = LastCollected;
            schemaObject.lastCollectedSpecified = LastCollectedSpecified;
            schemaObject.messageFromAdapterInstance = MessageFromAdapterInstance;
            // The generic ToSchemaObject is passed as a method group, so each Certificate and
            // LinkTag element is converted with the same routine used for the single ResourceKey.
            schemaObject.adaptercertificates = ViewBase.ConvertArray<Certificate, EvteTo.VimAutomation.VROps.Schema.certificate>(Adaptercertificates, ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.certificate>);
            schemaObject.links = ViewBase.ConvertArray<LinkTag, EvteTo.VimAutomation.VROps.Schema.linkTag>(Links, ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.linkTag>);
            schemaObject.Any = Any;
            schemaObject.id = Id;
            schemaObject.AnyAttr = AnyAttr;
        }
        
        /// <summary>
        /// Creates a fresh schema object on every call and fills it, so the result is a snapshot
        /// and later property changes on this view are not reflected in it.
        /// </summary>
        protected override object ToSchemaObject() {
            var schemaObject = new EvteTo.VimAutomation.VROps.Schema.adapterInstanceInfoDto();
            PopulateSchemaObject(schemaObject);
            return schemaObject;
        }
        
        public Resourcekey ResourceKey {
            get;
            set;
        }

        public string Description {
            get;
            set;
        }

        /// <summary>
        /// Meaningful only together with CollectorIdSpecified; the same pairing holds for
        /// MonitoringInterval, the two counts and both timestamps.
        /// </summary>
        public int CollectorId {
            get;
            set;
        }

        public bool CollectorIdSpecified {
            get;
            set;
        }

        public string CredentialInstanceId {
            get;
            set;
        }

        public int MonitoringInterval {
            get;
            set;
        }

        public bool MonitoringIntervalSpecified {
            get;
            set;
        }

        public int NumberOfMetricsCollected {
            get;
            set;
        }

        public bool NumberOfMetricsCollectedSpecified {
            get;
            set;
        }

        public int NumberOfResourcesCollected {
            get;
            set;
        }

        public bool NumberOfResourcesCollectedSpecified {
            get;
            set;
        }

        public DateTime LastHeartbeat {
            get;
            set;
        }

        public bool LastHeartbeatSpecified {
            get;
            set;
        }

        public DateTime LastCollected {
            get;
            set;
        }

        public bool LastCollectedSpecified {
            get;
            set;
        }

        public string MessageFromAdapterInstance {
            get;
            set;
        }

        public Certificate[] Adaptercertificates {
            get;
            set;
        }

        public LinkTag[] Links {
            get;
            set;
        }

        /// <summary>
        /// Any and AnyAttr carry extra XML elements and attributes, assigned unchanged in both
        /// directions by the two populate methods.
        /// </summary>
        public XmlElement[] Any {
            get;
            set;
        }

        /// <summary>
        /// Must be set before calling any operation that targets one adapter, since it fills the
        /// adapterId placeholder in their paths.
        /// </summary>
        public string Id {
            get;
            set;
        }

        public XmlAttribute[] AnyAttr {
            get;
            set;
        }
        
        
        /// <summary>
        /// Reads one page of this adapter's resources via GET. page and pageSize are optional and
        /// both go through ConvertToString before being added as query arguments, and the reply is
        /// converted from the schema list into a ResourceDtoList bound to Client.
        /// </summary>
        [EmitterInfo("Href", "/api/adapters/{adapterId}/resources")]
        [EmitterInfo("Operation", "Get")]
        public ResourceDtoList GetResourcesOfAdapterInstance(int? page = null, int? pageSize = null) {
            var parameters = new Params();
            AddQueryArgument(parameters, "page", ViewBase.ConvertToString(page));
            AddQueryArgument(parameters, "pageSize", ViewBase.ConvertToString(pageSize));
            AddTemplateArgument(parameters, "adapterId", Id);
            return FromSchemaObject<ResourceDtoList>(Client, ExchangeForMessage<EvteTo.VimAutomation.VROps.Schema.resourceDtoList>("./api/adapters/{adapterId}/resources", Spring.Http.HttpMethod.GET, null, parameters));
        }
        
        /// <summary>
        /// Same request as GetResourcesOfAdapterInstance but awaited; the token is passed on to
        /// ExchangeForMessageAsync so the caller can cancel. It comes first so page and pageSize
        /// can stay optional after it.
        /// </summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/adapters/{adapterId}/resources")]
        public async Task<ResourceDtoList> GetResourcesOfAdapterInstanceAsync(CancellationToken cancellationToken, int? page = null, int? pageSize = null) {
            var parameters = new Params();
            AddQueryArgument(parameters, "page", ViewBase.ConvertToString(page));
            AddQueryArgument(parameters, "pageSize", ViewBase.ConvertToString(pageSize));
            AddTemplateArgument(parameters, "adapterId", Id);
            return FromSchemaObject<ResourceDtoList>(Client, await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.resourceDtoList>("./api/adapters/{adapterId}/resources", Spring.Http.HttpMethod.GET, null, parameters, cancellationToken));
        }

        /// <summary>
        /// Tokenless async form: it calls the exchange overload without a token, so this method
        /// offers no way to cancel the request.
        /// </summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/adapters/{adapterId}/resources")]
        public async Task<ResourceDtoList> GetResourcesOfAdapterInstanceAsync(int? page = null, int? pageSize = null) {
            var parameters = new Params();
            AddQueryArgument(parameters, "page", ViewBase.ConvertToString(page));
            AddQueryArgument(parameters, "pageSize", ViewBase.ConvertToString(pageSize));
            AddTemplateArgument(parameters, "adapterId", Id);
            return FromSchemaObject<ResourceDtoList>(Client, await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.resourceDtoList>("./api/adapters/{adapterId}/resources", Spring.Http.HttpMethod.GET, null, parameters));
        }
        
        /// <summary>
        /// Sends this whole object as the PUT body to ./api/adapters; the path has no adapterId, so
        /// Id travels only inside the body. The reply becomes a new AdapterInstanceInfoDto and this
        /// instance is not updated, so callers wanting the returned state must use the result.
        /// </summary>
        [EmitterInfo("Href", "/api/adapters")]
        [EmitterInfo("Operation", "Put")]
        public AdapterInstanceInfoDto UpdateAdapterInstance() {
            var parameters = new Params();
            return FromSchemaObject<AdapterInstanceInfoDto>(Client, ExchangeForMessage<EvteTo.VimAutomation.VROps.Schema.adapterInstanceInfoDto>("./api/adapters", Spring.Http.HttpMethod.PUT, ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.adapterInstanceInfoDto>(this), parameters));
        }
        
        /// <summary>
        /// The body is built from the properties before the await, so changes made to this object
        /// after the call starts are not included; the token is passed on for cancellation.
        /// </summary>
        [EmitterInfo("Href", "/api/adapters")]
        [EmitterInfo("Operation", "Put")]
        public async Task<AdapterInstanceInfoDto> UpdateAdapterInstanceAsync(CancellationToken cancellationToken) {
            var parameters = new Params();
            return FromSchemaObject<AdapterInstanceInfoDto>(Client, await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.adapterInstanceInfoDto>("./api/adapters", Spring.Http.HttpMethod.PUT, ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.adapterInstanceInfoDto>(this), parameters, cancellationToken));
        }

        /// <summary>
        /// Tokenless async form of the update, with the same body and reply handling.
        /// </summary>
        [EmitterInfo("Href", "/api/adapters")]
        [EmitterInfo("Operation", "Put")]
        public async Task<AdapterInstanceInfoDto> UpdateAdapterInstanceAsync() {
            var parameters = new Params();
            return FromSchemaObject<AdapterInstanceInfoDto>(Client, await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.adapterInstanceInfoDto>("./api/adapters", Spring.Http.HttpMethod.PUT, ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.adapterInstanceInfoDto>(this), parameters));
        }

        /// <summary>
        /// Puts this adapter into maintenance with a PUT to the maintained subpath. duration is an
        /// optional query argument, and no reply is read back.
        /// </summary>
        [EmitterInfo("Operation", "Put")]
        [EmitterInfo("Href", "/api/adapters/{adapterId}/maintained")]
        public void MarkAdapterInstanceAsBeingMaintained(int? duration = null) {
            var parameters = new Params();
            AddQueryArgument(parameters, "duration", ViewBase.ConvertToString(duration));
            AddTemplateArgument(parameters, "adapterId", Id);
            this.Exchange("./api/adapters/{adapterId}/maintained", Spring.Http.HttpMethod.PUT, null, parameters);
        }
        
        /// <summary>
        /// Same maintenance request, awaited, with the token passed on for cancellation.
        /// </summary>
        [EmitterInfo("Operation", "Put")]
        [EmitterInfo("Href", "/api/adapters/{adapterId}/maintained")]
        public async Task MarkAdapterInstanceAsBeingMaintainedAsync(CancellationToken cancellationToken, int? duration = null) {
            var parameters = new Params();
            AddQueryArgument(parameters, "duration", ViewBase.ConvertToString(duration));
            AddTemplateArgument(parameters, "adapterId", Id);
            await this.ExchangeAsync("./api/adapters/{adapterId}/maintained", Spring.Http.HttpMethod.PUT, null, parameters, cancellationToken);
        }

        /// <summary>
        /// Tokenless async form of the maintenance request.
        /// </summary>
        [EmitterInfo("Operation", "Put")]
        [EmitterInfo("Href", "/api/adapters/{adapterId}/maintained")]
        public async Task MarkAdapterInstanceAsBeingMaintainedAsync(int? duration = null) {
            var parameters = new Params();
           AddQueryArgument(parameters, "duration", ViewBase.ConvertToString(duration));
            AddTemplateArgument(parameters, "adapterId", Id);
            await this.ExchangeAsync("./api/adapters/{adapterId}/maintained", Spring.Http.HttpMethod.PUT, null, parameters);
        }

        /// <summary>
        /// Clears maintenance with a DELETE on the same path used to set it; no query arguments are
        /// sent, only the adapterId taken from Id.
        /// </summary>
        [EmitterInfo("Operation", "Delete")]
        [EmitterInfo("Href", "/api/adapters/{adapterId}/maintained")]
        public void UnmarkAdapterInstanceAsBeingMaintained() {
            var parameters = new Params();
            AddTemplateArgument(parameters, "adapterId", Id);
            this.Exchange("./api/adapters/{adapterId}/maintained", Spring.Http.HttpMethod.DELETE, null, parameters);
        }

        /// <summary>
        /// Awaited DELETE with cancellation, otherwise identical to the synchronous form.
        /// </summary>
        [EmitterInfo("Href", "/api/adapters/{adapterId}/maintained")]
        [EmitterInfo("Operation", "Delete")]
        public async Task UnmarkAdapterInstanceAsBeingMaintainedAsync(CancellationToken cancellationToken) {
            var parameters = new Params();
            AddTemplateArgument(parameters, "adapterId", Id);
            await this.ExchangeAsync("./api/adapters/{adapterId}/maintained", Spring.Http.HttpMethod.DELETE, null, parameters, cancellationToken);
        }

        /// <summary>
        /// Tokenless async form of clearing maintenance.
        /// </summary>
        [EmitterInfo("Href", "/api/adapters/{adapterId}/maintained")]
        [EmitterInfo("Operation", "Delete")]
        public async Task UnmarkAdapterInstanceAsBeingMaintainedAsync() {
            var parameters = new Params();
            AddTemplateArgument(parameters, "adapterId", Id);
            await this.ExchangeAsync("./api/adapters/{adapterId}/maintained", Spring.Http.HttpMethod.DELETE, null, parameters);
        }
        
        /// <summary>
        /// Stop and start are separate bodiless PUTs to monitoringstate/stop and
        /// monitoringstate/start with no query arguments; each needs only Id.
        /// </summary>
        [EmitterInfo("Operation", "Put")]
        [EmitterInfo("Href", "/api/adapters/{adapterId}/monitoringstate/stop")]
        public void StopMonitoringResourcesOfAdapterInstance() {
            var parameters = new Params();
            AddTemplateArgument(parameters, "adapterId", Id);
            this.Exchange("./api/adapters/{adapterId}/monitoringstate/stop", Spring.Http.HttpMethod.PUT, null, parameters);
        }
        
        /// <summary>
        /// Awaited stop request, with the token passed on for cancellation.
        /// </summary>
        [EmitterInfo("Operation", "Put")]
        [EmitterInfo("Href", "/api/adapters/{adapterId}/monitoringstate/stop")]
        public async Task StopMonitoringResourcesOfAdapterInstanceAsync(CancellationToken cancellationToken) {
            var parameters = new Params();
            AddTemplateArgument(parameters, "adapterId", Id);
            await this.ExchangeAsync("./api/adapters/{adapterId}/monitoringstate/stop", Spring.Http.HttpMethod.PUT, null, parameters, cancellationToken);
        }

        /// <summary>
        /// Tokenless async form of the stop request.
        /// </summary>
        [EmitterInfo("Operation", "Put")]
        [EmitterInfo("Href", "/api/adapters/{adapterId}/monitoringstate/stop")]
        public async Task StopMonitoringResourcesOfAdapterInstanceAsync() {
            var parameters = new Params();
            AddTemplateArgument(parameters, "adapterId", Id);
            await this.ExchangeAsync("./api/adapters/{adapterId}/monitoringstate/stop", Spring.Http.HttpMethod.PUT, null, parameters);
        }
        
        /// <summary>
        /// Mirror of the stop request, differing only in the final path segment.
        /// </summary>
        [EmitterInfo("Operation", "Put")]
        [EmitterInfo("Href", "/api/adapters/{adapterId}/monitoringstate/start")]
        public void StartMonitoringResourcesOfAdapterInstance() {
            var parameters = new Params();
            AddTemplateArgument(parameters, "adapterId", Id);
            this.Exchange("./api/adapters/{adapterId}/monitoringstate/start", Spring.Http.HttpMethod.PUT, null, parameters);
        }
        
        /// <summary>
        /// Awaited start request, with the token passed on for cancellation.
        /// </summary>
        [EmitterInfo("Operation", "Put")]
        [EmitterInfo("Href", "/api/adapters/{adapterId}/monitoringstate/start")]
        public async Task StartMonitoringResourcesOfAdapterInstanceAsync(CancellationToken cancellationToken) {
            var parameters = new Params();
            AddTemplateArgument(parameters, "adapterId", Id);
            await this.ExchangeAsync("./api/adapters/{adapterId}/monitoringstate/start", Spring.Http.HttpMethod.PUT, null, parameters, cancellationToken);
        }

        /// <summary>
        /// Tokenless async form of the start request.
        /// </summary>
        [EmitterInfo("Operation", "Put")]
        [EmitterInfo("Href", "/api/adapters/{adapterId}/monitoringstate/start")]
        public async Task StartMonitoringResourcesOfAdapterInstanceAsync() {
            var parameters = new Params();
            AddTemplateArgument(parameters, "adapterId", Id);
            await this.ExchangeAsync("./api/adapters/{adapterId}/monitoringstate/start", Spring.Http.HttpMethod.PUT, null, parameters);
        }
    }
}
