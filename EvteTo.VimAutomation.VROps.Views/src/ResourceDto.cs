using Spring.Http;
using System;
using System.Threading.Tasks;
using System.Threading;
using Spring.Http.Converters;
using System.Xml;
using Spring.Http.Converters.Xml;
using Spring.Rest.Client;
using System.Xml.Schema;
using EvteTo.VimAutomation.VROps.Schema;


namespace EvteTo.VimAutomation.VROps.Views
{
  /// <summary>
  /// A Full RESTful representation of a resource
  /// </summary>
  [SchemaType(typeof(resourceDto))]
  public class ResourceDto : ViewBase
  {
    
    /// <summary>
    /// The base constructor runs first, so Client is already set when PopulateFromSchemaObject uses
    /// it to convert nested schema objects.
    /// </summary>
    public ResourceDto(IRestOperations client, resourceDto schemaObject) 
    : base(client) { 
      // Copies every field from the schema object, so this instance reflects the server's view of
      // the resource.
      PopulateFromSchemaObject(schemaObject);
    }

    
    /// <summary>
    /// Leaves Client unset, so the REST methods below need a client assigned some other way before
    /// they are called.
    /// </summary>
    public ResourceDto() 
    { }
  
    /// <summary>
    /// Copies the schema fields into this view. It hides the base method rather than overriding it,
    /// so it only runs when called through this type.
    /// </summary>
    protected void PopulateFromSchemaObject(resourceDto schemaObject) {
        // Base fields are copied first, so the fields of this type are set after them.
        base.PopulateFromSchemaObject(schemaObject);
                  Description = schemaObject.description;
                  // Nested schema objects become views sharing this instance's Client, so they can
                  // make their own REST calls.
                  ResourceKey = ViewBase.FromSchemaObject<Resourcekey>(Client, schemaObject.resourceKey);
                  CredentialInstanceId = schemaObject.credentialInstanceId;
                  GeoLocation = ViewBase.FromSchemaObject<GeoLocation>(Client, schemaObject.geoLocation);
                  // Each array element is converted one by one into its own view over the same
                  // Client.
                  ResourceStatusStates = ViewBase.ConvertArray<EvteTo.VimAutomation.VROps.Schema.resourceStatusState, ResourceStatusState>(schemaObject.resourceStatusStates, x => ViewBase.FromSchemaObject<ResourceStatusState>(Client, x));
                  ResourceHealth = schemaObject.resourceHealth;
                  ResourceHealthValue = schemaObject.resourceHealthValue;
                  DtEnabled = schemaObject.dtEnabled;
                  Badges = ViewBase.ConvertArray<EvteTo.VimAutomation.VROps.Schema.badge, Badge>(schemaObject.badges, x => ViewBase.FromSchemaObject<Badge>(Client, x));
                  Extension = ViewBase.FromSchemaObject<Extension>(Client, schemaObject.extension);
                  Links = ViewBase.ConvertArray<EvteTo.VimAutomation.VROps.Schema.linkTag, LinkTag>(schemaObject.links, x => ViewBase.FromSchemaObject<LinkTag>(Client, x));
                  Any = schemaObject.Any;
                  CreationTime = schemaObject.creationTime;
                  Identifier = schemaObject.identifier;
                  AnyAttr = schemaObject.AnyAttr;
              }
  
    /// <summary>
    /// Writes this view back into a schema object. It mirrors PopulateFromSchemaObject field for
    /// field, so a field added to one must be added to the other.
    /// </summary>
    protected void PopulateSchemaObject(resourceDto schemaObject) {
        // Base fields are written first, so any field that both levels set keeps this type's
        // value.
        base.PopulateSchemaObject(schemaObject);
                  schemaObject.description = this.Description;
                  schemaObject.resourceKey = ViewBase.ToSchemaObject<resourcekey>(ResourceKey);
                  schemaObject.credentialInstanceId = this.CredentialInstanceId;
                  schemaObject.geoLocation = ViewBase.ToSchemaObject<geoLocation>(GeoLocation);
                  // Each array element is converted back to its schema type one by one.
                  schemaObject.resourceStatusStates = ViewBase.ConvertArray<ResourceStatusState, EvteTo.VimAutomation.VROps.Schema.resourceStatusState>(ResourceStatusStates, ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.resourceStatusState>);
                  schemaObject.resourceHealth = this.ResourceHealth;
                  schemaObject.resourceHealthValue = this.ResourceHealthValue;
                  schemaObject.dtEnabled = this.DtEnabled;
                  schemaObject.badges = ViewBase.ConvertArray<Badge, EvteTo.VimAutomation.VROps.Schema.badge>(Badges, ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.badge>);
                  schemaObject.extension = ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.extension>(Extension);
                  schemaObject.links = ViewBase.ConvertArray<LinkTag, EvteTo.VimAutomation.VROps.Schema.linkTag>(Links, ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.linkTag>);
                  schemaObject.Any = this.Any;
                  schemaObject.creationTime = this.CreationTime;
                  schemaObject.identifier = this.Identifier;
                  schemaObject.AnyAttr = this.AnyAttr;

              }
  
    /// <summary>
    /// Builds a new schema object on every call, so later changes to this view never reach a schema
    /// object already sent.
    /// </summary>
    protected override object ToSchemaObject() {
                  var schemaObject = new resourceDto();
                  PopulateSchemaObject(schemaObject);
                  return schemaObject;
              }
    
    public string Description { get; set; }
    
    public Resourcekey ResourceKey { get; set; }
    
    public string CredentialInstanceId { get; set; }
    
    public GeoLocation GeoLocation { get; set; }
    
    public ResourceStatusState[] ResourceStatusStates { get; set; }
    
    public string ResourceHealth { get; set; }
    
    public double ResourceHealthValue { get; set; }
    
    public bool DtEnabled { get; set; }
    
    public Badge[] Badges { get; set; }
    
    public Extension Extension { get; set; }
    
    public LinkTag[] Links { get; set; }
    
    /// <summary>
    /// Extension point for element. In support of non-wsdl types
    /// </summary>
    public System.Xml.XmlElement[] Any { get; set; }
    
    /// <summary>
    /// the (reset) creation time of a resource
    /// </summary>
    public long CreationTime { get; set; }
    
    /// <summary>
    /// id of a resource
    /// </summary>
    public string Identifier { get; set; }
    
    /// <summary>
    /// Extension point for attribute. In support of non-wsdl types
    /// </summary>
    public System.Xml.XmlAttribute[] AnyAttr { get; set; }
  
    /// <summary>
    /// Deletes one Resource
    /// </summary>
    [EmitterInfo("Href", "/api/resources/{resourceId}")]
    [EmitterInfo("Operation", "Delete")]
    public void DeleteResource() {
      // Identifier fills the {resourceId} placeholder, so it must hold the server id of this
      // resource before the call.
      var templateArguments = new Params();
      AddTemplateArgument(templateArguments, "resourceId", Identifier);
      // There is no request body. The resource is named only by the path.
      Exchange("./api/resources/{resourceId}", HttpMethod.DELETE, null, templateArguments);
      return ;
    }
    
    /// <summary>
    /// Deletes one Resource
    /// </summary>
    [EmitterInfo("Href", "/api/resources/{resourceId}")]
    [EmitterInfo("Operation", "Delete")]
    public async Task DeleteResourceAsync(CancellationToken cancellationToken) {
      // Same request as DeleteResource. This overload passes the token so the caller can cancel
      // the exchange.
      var templateArguments = new Params();
      AddTemplateArgument(templateArguments, "resourceId", Identifier);
      // ConfigureAwait(false) keeps the continuation off the caller's synchronization context.
      // Nothing after the await needs that context.
      await 
    ExchangeAsync("./api/resources/{resourceId}", HttpMethod.DELETE, (object)null, templateArguments, cancellationToken).ConfigureAwait(false);
      return  ;
    }
    
    /// <summary>
    /// Deletes one Resource
    /// </summary>
    [EmitterInfo("Href", "/api/resources/{resourceId}")]
    [EmitterInfo("Operation", "Delete")]
    public async Task DeleteResourceAsync() {
      // Same request as DeleteResource, with no way for the caller to cancel it.
      var templateArguments = new Params();
      AddTemplateArgument(templateArguments, "resourceId", Identifier);
      await 
    ExchangeAsync("./api/resources/{resourceId}", HttpMethod.DELETE, (object)null, templateArguments).ConfigureAwait(false);
      return  ;
    }
    
    /// <summary>
    /// Update one Resource
    /// </summary>
    [EmitterInfo("Href", "/api/resources")]
    [EmitterInfo("Operation", "Put")]
    public ResourceDto UpdateResource() {
      // The path has no placeholders, so the server finds the resource from the identifier inside
      // the body that is sent.
      var templateArguments = new Params();
      // The whole view is serialized as the PUT body. The server's reply comes back as a new
      // ResourceDto, and this instance is left unchanged.
      return FromSchemaObject<ResourceDto>(Client, ExchangeForMessage<resourceDto>("./api/resources", HttpMethod.PUT, ToSchemaObject<resourceDto>(this), templateArguments));
    }
    
    /// <summary>
    /// Update one Resource
    /// </summary>
    [EmitterInfo("Href", "/api/resources")]
    [EmitterInfo("Operation", "Put")]
    public async Task<ResourceDto> UpdateResourceAsync(CancellationToken cancellationToken) {
      // Same PUT as UpdateResource, with the token passed through to the exchange.
      var templateArguments = new Params();
      var result = await 
     ExchangeForMessageAsync<resourceDto>("./api/resources", HttpMethod.PUT, ToSchemaObject<resourceDto>(this), templateArguments, cancellationToken).ConfigureAwait(false);
      // The result is wrapped with this instance's Client, so the returned view can make further
      // calls.
      return  FromSchemaObject<ResourceDto>(Client, result);
    }
    
    /// <summary>
    /// Update one Resource
    /// </summary>
    [EmitterInfo("Href", "/api/resources")]
    [EmitterInfo("Operation", "Put")]
    public async Task<ResourceDto> UpdateResourceAsync() {
      // Same PUT as UpdateResource, with no token.
      var templateArguments = new Params();
      var result = await 
     ExchangeForMessageAsync<resourceDto>("./api/resources", HttpMethod.PUT, ToSchemaObject<resourceDto>(this), templateArguments).ConfigureAwait(false);
      return  FromSchemaObject<ResourceDto>(Client, result);
    }
    
    /// <summary>
    /// Update geolocation of one Resource
    /// </summary>
    /// <param name="latitude">Latitude of the resource</param>
    /// <param name="longitude">Longitude of the resource</param>
    [EmitterInfo("Href", "/api/resources/{id}/geolocation")]
    [EmitterInfo("Operation", "Put")]
    public void UpdateGeoLocationOfResource(double? latitude=null, double? longitude=null) {
      // latitude and longitude travel as query arguments. Either one may be left null and is
      // passed to ConvertToString as null.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "latitude", ConvertToString(latitude));
      AddQueryArgument(queryArguments, "longitude", ConvertToString(longitude));
      // The same Params object carries both the query arguments and the path arguments, so the id
      // is added to the collection that already holds the coordinates.
      var templateArguments = queryArguments;
      // The {id} placeholder is filled from Identifier.
      AddTemplateArgument(templateArguments, "id", Identifier);
      // No body is sent. The new location travels only in the arguments.
      Exchange("./api/resources/{id}/geolocation", HttpMethod.PUT, null, templateArguments);
      return ;
    }
    
    /// <summary>
    /// Update geolocation of one Resource
    /// </summary>
    /// <param name="latitude">Latitude of the resource</param>
    /// <param name="longitude">Longitude of the resource</param>
    [EmitterInfo("Href", "/api/resources/{id}/geolocation")]
    [EmitterInfo("Operation", "Put")]
    public async Task UpdateGeoLocationOfResourceAsync(CancellationToken cancellationToken, double? latitude=null, double? longitude=null) {
      // Same request as UpdateGeoLocationOfResource. The token comes first so the optional
      // coordinates can stay at the end of the parameter list.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "latitude", ConvertToString(latitude));
      AddQueryArgument(queryArguments, "longitude", ConvertToString(longitude));
      // The query and path arguments share one Params object, as in the synchronous overload.
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      await 
    ExchangeAsync("./api/resources/{id}/geolocation", HttpMethod.PUT, (object)null, templateArguments, cancellationToken).ConfigureAwait(false);
      return  ;
    }
    
    /// <summary>
    /// Update geolocation of one Resource
    /// </summary>
    /// <param name="latitude">Latitude of the resource</param>
    /// <param name="longitude">Longitude of the resource</param>
    [EmitterInfo("Href", "/api/resources/{id}/geolocation")]
    [EmitterInfo("Operation", "Put")]
    public async Task UpdateGeoLocationOfResourceAsync(double? latitude=null, double? longitude=null) {
      // Same request as UpdateGeoLocationOfResource, with no token.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "latitude", ConvertToString(latitude));
      AddQueryArgument(queryArguments, "longitude", ConvertToString(longitude));
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      await 
    ExchangeAsync("./api/resources/{id}/geolocation", HttpMethod.PUT, (object)null, templateArguments).ConfigureAwait(false);
      return  ;
    }
    
    /// <summary>
    /// Stores eventual perf stats about one Resource
    /// </summary>
    /// <param name="disableAnalyticsProcessing">Facility not to perform analytics processing for input statcontents. Optional and
    /// false by default, which permits analytics processing (if analytics
    /// enabled). Default behavior is provided if disableAnalyticsProcessing
    /// element missing in statContents. If disableAnalyticsProcessing is set to
    /// true, then input should be provided for all instances of multi-instance
    /// stat keys</param>
    /// <param name="input">Object describing the statistical values of a resource</param>
    [EmitterInfo("Href", "/api/resources/{id}/stats")]
    [EmitterInfo("Operation", "Post")]
    public void AddStats(StatContents input, bool? disableAnalyticsProcessing=null) {
      // disableAnalyticsProcessing is optional. When it is left null, it is still passed through
      // ConvertToString like any other nullable value.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "disableAnalyticsProcessing", ConvertToString(disableAnalyticsProcessing));
      // This is one shared Params object, so the id placeholder lands in the same collection as
      // the query flag.
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      // input is converted to its schema form as the POST body. It is not checked for null here.
      Exchange("./api/resources/{id}/stats", HttpMethod.POST, ToSchemaObject<statContents>(input), templateArguments);
      return ;
    }
    
    /// <summary>
    /// Stores eventual perf stats about one Resource
    /// </summary>
    /// <param name="disableAnalyticsProcessing">Facility not to perform analytics processing for input statcontents. Optional and
    /// false by default, which permits analytics processing (if analytics
    /// enabled). Default behavior is provided if disableAnalyticsProcessing
    /// element missing in statContents. If disableAnalyticsProcessing is set to
    /// true, then input should be provided for all instances of multi-instance
    /// stat keys</param>
    /// <param name="input">Object describing the statistical values of a resource</param>
    [EmitterInfo("Href", "/api/resources/{id}/stats")]
    [EmitterInfo("Operation", "Post")]
    public async Task AddStatsAsync(CancellationToken cancellationToken, StatContents input, bool? disableAnalyticsProcessing=null) {
      // Same request as AddStats, with the token passed through.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "disableAnalyticsProcessing", ConvertToString(disableAnalyticsProcessing));
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      // The (object) cast picks the ExchangeAsync overload that takes an untyped body.
      await 
     ExchangeAsync("./api/resources/{id}/stats", HttpMethod.POST, (object)ToSchemaObject<statContents>(input), templateArguments, cancellationToken).ConfigureAwait(false);
      return  ;
    }
    
    /// <summary>
    /// Stores eventual perf stats about one Resource
    /// </summary>
    /// <param name="disableAnalyticsProcessing">Facility not to perform analytics processing for input statcontents. Optional and
    /// false by default, which permits analytics processing (if analytics
    /// enabled). Default behavior is provided if disableAnalyticsProcessing
    /// element missing in statContents. If disableAnalyticsProcessing is set to
    /// true, then input should be provided for all instances of multi-instance
    /// stat keys</param>
    /// <param name="input">Object describing the statistical values of a resource</param>
    [EmitterInfo("Href", "/api/resources/{id}/stats")]
    [EmitterInfo("Operation", "Post")]
    public async Task AddStatsAsync(StatContents input, bool? disableAnalyticsProcessing=null) {
      // Same request as AddStats, with no token.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "disableAnalyticsProcessing", ConvertToString(disableAnalyticsProcessing));
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      await 
     ExchangeAsync("./api/resources/{id}/stats", HttpMethod.POST, (object)ToSchemaObject<statContents>(input), templateArguments).ConfigureAwait(false);
      return  ;
    }
    
    /// <summary>
    /// Queries eventual perf stats about one Resource
    /// </summary>
    /// <param name="begin">Query start limit time (epoch millisec)</param>
    /// <param name="dt">Indicates whether results must be postprocessed according to
    /// stat key DT (Dynamic Threshold) data (if available)</param>
    /// <param name="end">Query end limit time (epoch millisec). Optional (defaulted to
    /// current). Elements (like interval counts or db counts) are calculated
    /// based on this end date if provided, otherwise current time is considered
    /// as end date to calculate the corresponding elements.</param>
    /// <param name="intervalQuantifier">Specifies quantifier for the type of interval. Optional, will
    /// default to 5 (for 5-minutes intervals).</param>
    /// <param name="intervalType">Type of interval to be used for retrieving stats. Optional, valid
    /// options are ROLLUP, MINUTES, HOURS, DAYS, MONTHS, YEARS. If not
    /// specified, default to ROLLUP; interesting when combined with rollUpType.
    /// Interval type ROLLUP returns data at the stored resolution of the stats.</param>
    /// <param name="latestMaxSamples">Indicating the number of latest stat samples within given
    /// begin-end range (if input) or rollups backwards from query time (if no
    /// begin or end input). If not specified, max samples are assessed based on
    /// the interval type, quantifier and count (if provided). Example given in
    /// elements.</param>
    /// <param name="resourceId">Set of resources in scope (for query resolution). If missing,
    /// would resolve as the one. If more than one, will fail with 4xx
    /// HTTP_BAD_REQUEST.</param>
    /// <param name="rollUpType">Overrides server default rollup type (SUM). Should not be
    /// specified if already specified per stat key in rollup element</param>
    /// <param name="statKey">Array of stat keys in scope. If not specified or if empty or if
    /// contains '*', then query applies to all stat keys</param>
    [EmitterInfo("Operation", "Get")]
    [EmitterInfo("Href", "/api/resources/{id}/stats")]
    public ResourcesStats GetStatsOfResource(long? begin=null, bool? dt=null, long? end=null, int? intervalQuantifier=null, string intervalType=null, int? latestMaxSamples=null, string[] resourceId=null, string rollUpType=null, string[] statKey=null) {
      // Every filter is optional. Each one is added whether it is null or not, and the scalar
      // values go through ConvertToString first.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "begin", ConvertToString(begin));
      AddQueryArgument(queryArguments, "dt", ConvertToString(dt));
      AddQueryArgument(queryArguments, "end", ConvertToString(end));
      AddQueryArgument(queryArguments, "intervalQuantifier", ConvertToString(intervalQuantifier));
      // intervalType and rollUpType are already strings and are passed as they are, with no check
      // against the accepted names.
      AddQueryArgument(queryArguments, "intervalType", intervalType);
      AddQueryArgument(queryArguments, "latestMaxSamples", ConvertToString(latestMaxSamples));
      // The array is flattened into one query value by ConvertArrayToString.
      AddQueryArgument(queryArguments, "resourceId", ConvertArrayToString<string>(resourceId));
      AddQueryArgument(queryArguments, "rollUpType", rollUpType);
      // statKey is flattened into one value in the same way as resourceId.
      AddQueryArgument(queryArguments, "statKey", ConvertArrayToString<string>(statKey));
      // The query arguments and path arguments share a single Params object.
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      // A GET with no body. The reply is read as resourcesStats and wrapped with this instance's
      // Client.
      return FromSchemaObject<ResourcesStats>(Client, ExchangeForMessage<resourcesStats>("./api/resources/{id}/stats", HttpMethod.GET, null, templateArguments));
    }

    /// <summary>
    /// Queries eventual perf stats about one Resource
    /// </summary>
    /// <param name="begin">Query start limit time (epoch millisec)</param>
    /// <param name="dt">Indicates whether results must be postprocessed according to
    /// stat key DT (Dynamic Threshold) data (if available)</param>
    /// <param name="end">Query end limit time (epoch millisec). Optional (defaulted to
    /// current). Elements (like interval counts or db counts) are calculated
    /// based on this end date if provided, otherwise current time is considered
    /// as end date to calculate the corresponding elements.</param>
    /// <param name="intervalQuantifier">Specifies quantifier for the type of interval. Optional, will
    /// default to 5 (for 5-minutes intervals).</param>
    /// <param name="intervalType">Type of interval to be used for retrieving stats. Optional, valid
    /// options are ROLLUP, MINUTES, HOURS, DAYS, MONTHS, YEARS. If not
    /// specified, default to ROLLUP; interesting when combined with rollUpType.
    /// Interval type ROLLUP returns data at the stored resolution of the stats.</param>
    /// <param name="latestMaxSamples">Indicating the number of latest stat samples within given
    /// begin-end range (if input) or rollups backwards from query time (if no
    /// begin or end input). If not specified, max samples are assessed based on
    /// the interval type, quantifier and count (if provided). Example given in
    /// elements.</param>
    /// <param name="resourceId">Set of resources in scope (for query resolution). If missing,
    /// would resolve as the one. If more than one, will fail with 4xx
    /// HTTP_BAD_REQUEST.</param>
    /// <param name="rollUpType">Overrides server default rollup type (SUM). Should not be
    /// specified if already specified per stat key in rollup element</param>
    /// <param name="statKey">Array of stat keys in scope. If not specified or if empty or if
    /// contains '*', then query applies to all stat keys</param>
    [EmitterInfo("Href", "/api/resources/{id}/stats")]
    [EmitterInfo("Operation", "Get")]
    public async Task<ResourcesStats> GetStatsOfResourceAsync(CancellationToken cancellationToken, long? begin=null, bool? dt=null, long? end=null, int? intervalQuantifier=null, string intervalType=null, int? latestMaxSamples=null, string[] resourceId=null, string rollUpType=null, string[] statKey=null) {
      // Same query as GetStatsOfResource, with the token passed through.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "begin", ConvertToString(begin));
      AddQueryArgument(queryArguments, "dt", ConvertToString(dt));
      AddQueryArgument(queryArguments, "end", ConvertToString(end));
      AddQueryArgument(queryArguments, "intervalQuantifier", ConvertToString(intervalQuantifier));
      AddQueryArgument(queryArguments, "intervalType", intervalType);
      AddQueryArgument(queryArguments, "latestMaxSamples", ConvertToString(latestMaxSamples));
      AddQueryArgument(queryArguments, "resourceId", ConvertArrayToString<string>(resourceId));
      AddQueryArgument(queryArguments, "rollUpType", rollUpType);
      AddQueryArgument(queryArguments, "statKey", ConvertArrayToString<string>(statKey));
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      var result = await 
     ExchangeForMessageAsync<resourcesStats>("./api/resources/{id}/stats", HttpMethod.GET, null, templateArguments, cancellationToken).ConfigureAwait(false);
      return  FromSchemaObject<ResourcesStats>(Client, result);
    }
    
    /// <summary>
    /// Queries eventual perf stats about one Resource
    /// </summary>
    /// <param name="begin">Query start limit time (epoch millisec)</param>
    /// <param name="dt">Indicates whether results must be postprocessed according to
    /// stat key DT (Dynamic Threshold) data (if available)</param>
    /// <param name="end">Query end limit time (epoch millisec). Optional (defaulted to
    /// current). Elements (like interval counts or db counts) are calculated
    /// based on this end date if provided, otherwise current time is considered
    /// as end date to calculate the corresponding elements.</param>
    /// <param name="intervalQuantifier">Specifies quantifier for the type of interval. Optional, will
    /// default to 5 (for 5-minutes intervals).</param>
    /// <param name="intervalType">Type of interval to be used for retrieving stats. Optional, valid
    /// options are ROLLUP, MINUTES, HOURS, DAYS, MONTHS, YEARS. If not
    /// specified, default to ROLLUP; interesting when combined with rollUpType.
    /// Interval type ROLLUP returns data at the stored resolution of the stats.</param>
    /// <param name="latestMaxSamples">Indicating the number of latest stat samples within given
    /// begin-end range (if input) or rollups backwards from query time (if no
    /// begin or end input). If not specified, max samples are assessed based on
    /// the interval type, quantifier and count (if provided). Example given in
    /// elements.</param>
    /// <param name="resourceId">Set of resources in scope (for query resolution). If missing,
    /// would resolve as the one. If more than one, will fail with 4xx
    /// HTTP_BAD_REQUEST.</param>
    /// <param name="rollUpType">Overrides server default rollup type (SUM). Should not be
    /// specified if already specified per stat key in rollup element</param>
    /// <param name="statKey">Array of stat keys in scope. If not specified or if empty or if
    /// contains '*', then query applies to all stat keys</param>
    [EmitterInfo("Href", "/api/resources/{id}/stats")]
    [EmitterInfo("Operation", "Get")]
    public async Task<ResourcesStats> GetStatsOfResourceAsync(long? begin=null, bool? dt=null, long? end=null, int? intervalQuantifier=null, string intervalType=null, int? latestMaxSamples=null, string[] resourceId=null, string rollUpType=null, string[] statKey=null) {
      // Same query as GetStatsOfResource, with no token.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "begin", ConvertToString(begin));
      AddQueryArgument(queryArguments, "dt", ConvertToString(dt));
      AddQueryArgument(queryArguments, "end", ConvertToString(end));
      AddQueryArgument(queryArguments, "intervalQuantifier", ConvertToString(intervalQuantifier));
      AddQueryArgument(queryArguments, "intervalType", intervalType);
      AddQueryArgument(queryArguments, "latestMaxSamples", ConvertToString(latestMaxSamples));
      AddQueryArgument(queryArguments, "resourceId", ConvertArrayToString<string>(resourceId));
      AddQueryArgument(queryArguments, "rollUpType", rollUpType);
      AddQueryArgument(queryArguments, "statKey", ConvertArrayToString<string>(statKey));
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      var result = await 
     ExchangeForMessageAsync<resourcesStats>("./api/resources/{id}/stats", HttpMethod.GET, null, templateArguments).ConfigureAwait(false);
      return  FromSchemaObject<ResourcesStats>(Client, result);
    }
    
    /// <summary>
    /// Queries eventual perf stats about about multiple stat keys of one
    /// resource
    /// </summary>
    /// <param name="maxSamples">Indicating the number of latest stat samples within given
    /// begin-end range. If not specified, max samples are assessed based on the
    /// interval type, quantifier and count (if provided).</param>
    /// <param name="resourceId">Set of resources in scope (for query resolution). If missing,
    /// would resolve as the one. If more than one, will fail with 4xx
    /// HTTP_BAD_REQUEST.</param>
    /// <param name="statKey">Array of stat keys in scope. If not specified or if empty or if
    /// contains '*', then query applies to all stat keys</param>
    [EmitterInfo("Operation", "Get")]
    [EmitterInfo("Href", "/api/resources/{id}/stats/latest")]
    public ResourcesStats GetLatestStats(int? maxSamples=null, string[] resourceId=null, string[] statKey=null) {
      // The only filters are maxSamples, resourceId and statKey. Each of them is optional.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "maxSamples", ConvertToString(maxSamples));
      AddQueryArgument(queryArguments, "resourceId", ConvertArrayToString<string>(resourceId));
      AddQueryArgument(queryArguments, "statKey", ConvertArrayToString<string>(statKey));
      // The query and path arguments share one Params object.
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      // Reads the latest samples from the stats/latest path. The reply type is the same one
      // GetStatsOfResource returns.
      return FromSchemaObject<ResourcesStats>(Client, ExchangeForMessage<resourcesStats>("./api/resources/{id}/stats/latest", HttpMethod.GET, null, templateArguments));
    }

    /// <summary>
    /// Queries eventual perf stats about about multiple stat keys of one
    /// resource
    /// </summary>
    /// <param name="maxSamples">Indicating the number of latest stat samples within given
    /// begin-end range. If not specified, max samples are assessed based on the
    /// interval type, quantifier and count (if provided).</param>
    /// <param name="resourceId">Set of resources in scope (for query resolution). If missing,
    /// would resolve as the one. If more than one, will fail with 4xx
    /// HTTP_BAD_REQUEST.</param>
    /// <param name="statKey">Array of stat keys in scope. If not specified or if empty or if
    /// contains '*', then query applies to all stat keys</param>
    [EmitterInfo("Href", "/api/resources/{id}/stats/latest")]
    [EmitterInfo("Operation", "Get")]
    public async Task<ResourcesStats> GetLatestStatsAsync(CancellationToken cancellationToken, int? maxSamples=null, string[] resourceId=null, string[] statKey=null) {
      // Same query as GetLatestStats, with the token passed through.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "maxSamples", ConvertToString(maxSamples));
      AddQueryArgument(queryArguments, "resourceId", ConvertArrayToString<string>(resourceId));
      AddQueryArgument(queryArguments, "statKey", ConvertArrayToString<string>(statKey));
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      var result = await 
     ExchangeForMessageAsync<resourcesStats>("./api/resources/{id}/stats/latest", HttpMethod.GET, null, templateArguments, cancellationToken).ConfigureAwait(false);
      return  FromSchemaObject<ResourcesStats>(Client, result);
    }
    
    /// <summary>
    /// Queries eventual perf stats about about multiple stat keys of one
    /// resource
    /// </summary>
    /// <param name="maxSamples">Indicating the number of latest stat samples within given
    /// begin-end range. If not specified, max samples are assessed based on the
    /// interval type, quantifier and count (if provided).</param>
    /// <param name="resourceId">Set of resources in scope (for query resolution). If missing,
    /// would resolve as the one. If more than one, will fail with 4xx
    /// HTTP_BAD_REQUEST.</param>
    /// <param name="statKey">Array of stat keys in scope. If not specified or if empty or if
    /// contains '*', then query applies to all stat keys</param>
    [EmitterInfo("Href", "/api/resources/{id}/stats/latest")]
    [EmitterInfo("Operation", "Get")]
    public async Task<ResourcesStats> GetLatestStatsAsync(int? maxSamples=null, string[] resourceId=null, string[] statKey=null) {
      // Same query as GetLatestStats, with no token.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "maxSamples", ConvertToString(maxSamples));
      AddQueryArgument(queryArguments, "resourceId", ConvertArrayToString<string>(resourceId));
      AddQueryArgument(queryArguments, "statKey", ConvertArrayToString<string>(statKey));
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      var result = await 
     ExchangeForMessageAsync<resourcesStats>("./api/resources/{id}/stats/latest", HttpMethod.GET, null, templateArguments).ConfigureAwait(false);
      return  FromSchemaObject<ResourcesStats>(Client, result);
    }
    
    /// <summary>
    /// Stores stats about one Resource used by third party applications providing
    /// information to vRealize Operations.
    /// </summary>
    /// <param name="adapterKind">Name of the adapter kind</param>
    /// <param name="disableAnalyticsProcessing">Facility not to perform analytics processing for input statcontents. Optional and
    /// false by default, which permits analytics processing (if analytics
    /// enabled). Default behavior is provided if disableAnalyticsProcessing
    /// element missing in statContents. If disableAnalyticsProcessing is set to
    /// true, then input should be provided for all instances of multi-instance
    /// stat keys</param>
    /// <param name="input">Stat contents describing the statistical values of a
    /// resource</param>
    [EmitterInfo("Href", "/api/resources/{id}/stats/adapterkinds/{adapterKind}")]
    [EmitterInfo("Operation", "Post")]
    public void AddStatsUsingPushAdapterKind(string adapterKind, StatContents input, bool? disableAnalyticsProcessing=null) {
      // adapterKind fills a path segment, so a null or empty value is rejected here and the
      // request is never sent.
      if (string.IsNullOrEmpty(adapterKind))
        throw new ArgumentException("Parameter cannot be null or empty.","adapterKind");
      // The check runs before any argument is built, so a rejected call sends nothing.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "disableAnalyticsProcessing", ConvertToString(disableAnalyticsProcessing));
      // The query flag and both path placeholders share one Params object.
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      // {adapterKind} fills the second placeholder in the path, after {id}.
      AddTemplateArgument(templateArguments, "adapterKind", adapterKind);
      Exchange("./api/resources/{id}/stats/adapterkinds/{adapterKind}", HttpMethod.POST, ToSchemaObject<statContents>(input), templateArguments);
      return ;
    }
    
    /// <summary>
    /// Stores stats about one Resource used by third party applications providing
    /// information to vRealize Operations.
    /// </summary>
    /// <param name="adapterKind">Name of the adapter kind</param>
    /// <param name="disableAnalyticsProcessing">Facility not to perform analytics processing for input statcontents. Optional and
    /// false by default, which permits analytics processing (if analytics
    /// enabled). Default behavior is provided if disableAnalyticsProcessing
    /// element missing in statContents. If disableAnalyticsProcessing is set to
    /// true, then input should be provided for all instances of multi-instance
    /// stat keys</param>
    /// <param name="input">Stat contents describing the statistical values of a
    /// resource</param>
    [EmitterInfo("Href", "/api/resources/{id}/stats/adapterkinds/{adapterKind}")]
    [EmitterInfo("Operation", "Post")]
    public async Task AddStatsUsingPushAdapterKindAsync(CancellationToken cancellationToken, string adapterKind, StatContents input, bool? disableAnalyticsProcessing=null) {
      // Same guard as the synchronous overload. It throws on the calling thread before anything is
      // awaited.
      if (string.IsNullOrEmpty(adapterKind))
        throw new ArgumentException("Parameter cannot be null or empty.","adapterKind");
      // Same request as AddStatsUsingPushAdapterKind, with the token passed through.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "disableAnalyticsProcessing", ConvertToString(disableAnalyticsProcessing));
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      AddTemplateArgument(templateArguments, "adapterKind", adapterKind);
      await 
     ExchangeAsync("./api/resources/{id}/stats/adapterkinds/{adapterKind}", HttpMethod.POST, (object)ToSchemaObject<statContents>(input), templateArguments, cancellationToken).ConfigureAwait(false);
      return  ;
    }
    
    /// <summary>
    /// Stores stats about one Resource used by third party applications providing
    /// information to vRealize Operations.
    /// </summary>
    /// <param name="adapterKind">Name of the adapter kind</param>
    /// <param name="disableAnalyticsProcessing">Facility not to perform analytics processing for input statcontents. Optional and
    /// false by default, which permits analytics processing (if analytics
    /// enabled). Default behavior is provided if disableAnalyticsProcessing
    /// element missing in statContents. If disableAnalyticsProcessing is set to
    /// true, then input should be provided for all instances of multi-instance
    /// stat keys</param>
    /// <param name="input">Stat contents describing the statistical values of a
    /// resource</param>
    [EmitterInfo("Href", "/api/resources/{id}/stats/adapterkinds/{adapterKind}")]
    [EmitterInfo("Operation", "Post")]
    public async Task AddStatsUsingPushAdapterKindAsync(string adapterKind, StatContents input, bool? disableAnalyticsProcessing=null) {
      // Same guard and request as AddStatsUsingPushAdapterKind, with no token.
      if (string.IsNullOrEmpty(adapterKind))
        throw new ArgumentException("Parameter cannot be null or empty.","adapterKind");
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "disableAnalyticsProcessing", ConvertToString(disableAnalyticsProcessing));
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      AddTemplateArgument(templateArguments, "adapterKind", adapterKind);
      await 
     ExchangeAsync("./api/resources/{id}/stats/adapterkinds/{adapterKind}", HttpMethod.POST, (object)ToSchemaObject<statContents>(input), templateArguments).ConfigureAwait(false);
      return  ;
    }
    
    /// <summary>
    /// Queries eventual top-N perf stats about one Resource
    /// </summary>
    /// <param name="begin">Query start limit time (epoch millisec)</param>
    /// <param name="dt">Indicates whether results must be postprocessed according to
    /// stat key DT (Dynamic Threshold) data (if available)</param>
    /// <param name="end">Query end limit time (epoch millisec). Optional (defaulted to
    /// current). Elements (like interval counts or db counts) are calculated
    /// based on this end date if provided, otherwise current time is considered
    /// as end date to calculate the corresponding elements.</param>
    /// <param name="groupBy">Allowed type of group by. Values can be RESOURCE_KIND,
    /// ADAPTER_KIND, ... See GroupByList for full|up to date list. Default is
    /// RESOURCE_KIND.</param>
    /// <param name="intervalQuantifier">Specifies quantifier for the type of interval. Optional, will
    /// default to 5 (for 5-minutes intervals).</param>
    /// <param name="intervalType">Type of interval to be used for retrieving stats. Optional, valid
    /// options are ROLLUP, MINUTES, HOURS, DAYS, MONTHS, YEARS. If not
    /// specified, default to ROLLUP; interesting when combined with rollUpType.
    /// Interval type ROLLUP returns data at the stored resolution of the stats.</param>
    /// <param name="latestMaxSamples">Indicating the number of latest stat samples within given
    /// begin-end range (if input) or rollups backwards from query time (if no
    /// begin or end input). If not specified, max samples are assessed based on
    /// the interval type, quantifier and count (if provided). Example given in
    /// elements.</param>
    /// <param name="resourceId">Set of resources in scope (for query resolution). If missing,
    /// would resolve as the one. If more than one, will fail with 4xx
    /// HTTP_BAD_REQUEST.</param>
    /// <param name="rollUpType">Overrides server default rollup type (SUM). Should not be
    /// specified if already specified per stat key in rollup element</param>
    /// <param name="sortOrder">order type</param>
    /// <param name="statKey">Array of stat keys in scope. If not specified or if empty or if
    /// contains '*', then query applies to all stat keys</param>
    /// <param name="topN">top-N values in scope of query execution.</param>
    [EmitterInfo("Operation", "Get")]
    [EmitterInfo("Href", "/api/resources/{id}/stats/topn")]
    public ResourceStatGroupList GetTopNStatsOfResource(long? begin=null, bool? dt=null, long? end=null, string groupBy=null, int? intervalQuantifier=null, string intervalType=null, int? latestMaxSamples=null, string[] resourceId=null, string rollUpType=null, string sortOrder=null, string[] statKey=null, int? topN=null) {
      // Same filters as GetStatsOfResource, plus groupBy, sortOrder and topN. Every one is
      // optional.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "begin", ConvertToString(begin));
      AddQueryArgument(queryArguments, "dt", ConvertToString(dt));
      AddQueryArgument(queryArguments, "end", ConvertToString(end));
      // groupBy and sortOrder are passed as plain strings, with no check on their values.
      AddQueryArgument(queryArguments, "groupBy", groupBy);
      AddQueryArgument(queryArguments, "intervalQuantifier", ConvertToString(intervalQuantifier));
      AddQueryArgument(queryArguments, "intervalType", intervalType);
      AddQueryArgument(queryArguments, "latestMaxSamples", ConvertToString(latestMaxSamples));
      AddQueryArgument(queryArguments, "resourceId", ConvertArrayToString<string>(resourceId));
      AddQueryArgument(queryArguments, "rollUpType", rollUpType);
      AddQueryArgument(queryArguments, "sortOrder", sortOrder);
      AddQueryArgument(queryArguments, "statKey", ConvertArrayToString<string>(statKey));
      // topN goes through ConvertToString like the other nullable numbers.
      AddQueryArgument(queryArguments, "topN", ConvertToString(topN));
      // The query and path arguments share one Params object.
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      // The reply is read as resourceStatGroupList, not resourcesStats.
      return FromSchemaObject<ResourceStatGroupList>(Client, ExchangeForMessage<resourceStatGroupList>("./api/resources/{id}/stats/topn", HttpMethod.GET, null, templateArguments));
    }

    /// <summary>
    /// Queries eventual top-N perf stats about one Resource
    /// </summary>
    /// <param name="begin">Query start limit time (epoch millisec)</param>
    /// <param name="dt">Indicates whether results must be postprocessed according to
    /// stat key DT (Dynamic Threshold) data (if available)</param>
    /// <param name="end">Query end limit time (epoch millisec). Optional (defaulted to
    /// current). Elements (like interval counts or db counts) are calculated
    /// based on this end date if provided, otherwise current time is considered
    /// as end date to calculate the corresponding elements.</param>
    /// <param name="groupBy">Allowed type of group by. Values can be RESOURCE_KIND,
    /// ADAPTER_KIND, ... See GroupByList for full|up to date list. Default is
    /// RESOURCE_KIND.</param>
    /// <param name="intervalQuantifier">Specifies quantifier for the type of interval. Optional, will
    /// default to 5 (for 5-minutes intervals).</param>
    /// <param name="intervalType">Type of interval to be used for retrieving stats. Optional, valid
    /// options are ROLLUP, MINUTES, HOURS, DAYS, MONTHS, YEARS. If not
    /// specified, default to ROLLUP; interesting when combined with rollUpType.
    /// Interval type ROLLUP returns data at the stored resolution of the stats.</param>
    /// <param name="latestMaxSamples">Indicating the number of latest stat samples within given
    /// begin-end range (if input) or rollups backwards from query time (if no
    /// begin or end input). If not specified, max samples are assessed based on
    /// the interval type, quantifier and count (if provided). Example given in
    /// elements.</param>
    /// <param name="resourceId">Set of resources in scope (for query resolution). If missing,
    /// would resolve as the one. If more than one, will fail with 4xx
    /// HTTP_BAD_REQUEST.</param>
    /// <param name="rollUpType">Overrides server default rollup type (SUM). Should not be
    /// specified if already specified per stat key in rollup element</param>
    /// <param name="sortOrder">order type</param>
    /// <param name="statKey">Array of stat keys in scope. If not specified or if empty or if
    /// contains '*', then query applies to all stat keys</param>
    /// <param name="topN">top-N values in scope of query execution.</param>
    [EmitterInfo("Href", "/api/resources/{id}/stats/topn")]
    [EmitterInfo("Operation", "Get")]
    public async Task<ResourceStatGroupList> GetTopNStatsOfResourceAsync(CancellationToken cancellationToken, long? begin=null, bool? dt=null, long? end=null, string groupBy=null, int? intervalQuantifier=null, string intervalType=null, int? latestMaxSamples=null, string[] resourceId=null, string rollUpType=null, string sortOrder=null, string[] statKey=null, int? topN=null) {
      // Same query as GetTopNStatsOfResource, with the token passed through.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "begin", ConvertToString(begin));
      AddQueryArgument(queryArguments, "dt", ConvertToString(dt));
      AddQueryArgument(queryArguments, "end", ConvertToString(end));
      AddQueryArgument(queryArguments, "groupBy", groupBy);
      AddQueryArgument(queryArguments, "intervalQuantifier", ConvertToString(intervalQuantifier));
      AddQueryArgument(queryArguments, "intervalType", intervalType);
      AddQueryArgument(queryArguments, "latestMaxSamples", ConvertToString(latestMaxSamples));
      AddQueryArgument(queryArguments, "resourceId", ConvertArrayToString<string>(resourceId));
      AddQueryArgument(queryArguments, "rollUpType", rollUpType);
      AddQueryArgument(queryArguments, "sortOrder", sortOrder);
      AddQueryArgument(queryArguments, "statKey", ConvertArrayToString<string>(statKey));
      AddQueryArgument(queryArguments, "topN", ConvertToString(topN));
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      var result = await 
     ExchangeForMessageAsync<resourceStatGroupList>("./api/resources/{id}/stats/topn", HttpMethod.GET, null, templateArguments, cancellationToken).ConfigureAwait(false);
      return  FromSchemaObject<ResourceStatGroupList>(Client, result);
    }
    
    /// <summary>
    /// Queries eventual top-N perf stats about one Resource
    /// </summary>
    /// <param name="begin">Query start limit time (epoch millisec)</param>
    /// <param name="dt">Indicates whether results must be postprocessed according to
    /// stat key DT (Dynamic Threshold) data (if available)</param>
    /// <param name="end">Query end limit time (epoch millisec). Optional (defaulted to
    /// current). Elements (like interval counts or db counts) are calculated
    /// based on this end date if provided, otherwise current time is considered
    /// as end date to calculate the corresponding elements.</param>
    /// <param name="groupBy">Allowed type of group by. Values can be RESOURCE_KIND,
    /// ADAPTER_KIND, ... See GroupByList for full|up to date list. Default is
    /// RESOURCE_KIND.</param>
    /// <param name="intervalQuantifier">Specifies quantifier for the type of interval. Optional, will
    /// default to 5 (for 5-minutes intervals).</param>
    /// <param name="intervalType">Type of interval to be used for retrieving stats. Optional, valid
    /// options are ROLLUP, MINUTES, HOURS, DAYS, MONTHS, YEARS. If not
    /// specified, default to ROLLUP; interesting when combined with rollUpType.
    /// Interval type ROLLUP returns data at the stored resolution of the stats.</param>
    /// <param name="latestMaxSamples">Indicating the number of latest stat samples within given
    /// begin-end range (if input) or rollups backwards from query time (if no
    /// begin or end input). If not specified, max samples are assessed based on
    /// the interval type, quantifier and count (if provided). Example given in
    /// elements.</param>
    /// <param name="resourceId">Set of resources in scope (for query resolution). If missing,
    /// would resolve as the one. If more than one, will fail with 4xx
    /// HTTP_BAD_REQUEST.</param>
    /// <param name="rollUpType">Overrides server default rollup type (SUM). Should not be
    /// specified if already specified per stat key in rollup element</param>
    /// <param name="sortOrder">order type</param>
    /// <param name="statKey">Array of stat keys in scope. If not specified or if empty or if
    /// contains '*', then query applies to all stat keys</param>
    /// <param name="topN">top-N values in scope of query execution.</param>
    [EmitterInfo("Href", "/api/resources/{id}/stats/topn")]
    [EmitterInfo("Operation", "Get")]
    public async Task<ResourceStatGroupList> GetTopNStatsOfResourceAsync(long? begin=null, bool? dt=null, long? end=null, string groupBy=null, int? intervalQuantifier=null, string intervalType=null, int? latestMaxSamples=null, string[] resourceId=null, string rollUpType=null, string sortOrder=null, string[] statKey=null, int? topN=null) {
      // Same query as GetTopNStatsOfResource, with no token.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "begin", ConvertToString(begin));
      AddQueryArgument(queryArguments, "dt", ConvertToString(dt));
      AddQueryArgument(queryArguments, "end", ConvertToString(end));
      AddQueryArgument(queryArguments, "groupBy", groupBy);
      AddQueryArgument(queryArguments, "intervalQuantifier", ConvertToString(intervalQuantifier));
      AddQueryArgument(queryArguments, "intervalType", intervalType);
      AddQueryArgument(queryArguments, "latestMaxSamples", ConvertToString(latestMaxSamples));
      AddQueryArgument(queryArguments, "resourceId", ConvertArrayToString<string>(resourceId));
      AddQueryArgument(queryArguments, "rollUpType", rollUpType);
      AddQueryArgument(queryArguments, "sortOrder", sortOrder);
      AddQueryArgument(queryArguments, "statKey", ConvertArrayToString<string>(statKey));
      AddQueryArgument(queryArguments, "topN", ConvertToString(topN));
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      var result = await 
     ExchangeForMessageAsync<resourceStatGroupList>("./api/resources/{id}/stats/topn", HttpMethod.GET, null, templateArguments).ConfigureAwait(false);
      return  FromSchemaObject<ResourceStatGroupList>(Client, result);
    }
    
    /// <summary>
    /// Stores properties about one Resource used by third party applications
    /// providing information to vRealize Operations.
    /// </summary>
    /// <param name="input">Object describing properties to be added for a resource.</param>
    [EmitterInfo("Operation", "Post")]
    [EmitterInfo("Href", "/api/resources/{id}/properties")]
    public void AddProperties(PropertyContents input) {
      // There are no query arguments, only the {id} placeholder.
      var templateArguments = new Params();
      AddTemplateArgument(templateArguments, "id", Identifier);
      // input becomes the POST body in its schema form. It is not checked for null here.
      Exchange("./api/resources/{id}/properties", HttpMethod.POST, ToSchemaObject<propertyContents>(input), templateArguments);
      return ;
    }
    
    /// <summary>
    /// Stores properties about one Resource used by third party applications
    /// providing information to vRealize Operations.
    /// </summary>
    /// <param name="input">Object describing properties to be added for a resource.</param>
    [EmitterInfo("Href", "/api/resources/{id}/properties")]
    [EmitterInfo("Operation", "Post")]
    public async Task AddPropertiesAsync(CancellationToken cancellationToken, PropertyContents input) {
      // Same request as AddProperties, with the token passed through.
      var templateArguments = new Params();
      AddTemplateArgument(templateArguments, "id", Identifier);
      await 
     ExchangeAsync("./api/resources/{id}/properties", HttpMethod.POST, (object)ToSchemaObject<propertyContents>(input), templateArguments, cancellationToken).ConfigureAwait(false);
      return  ;
    }
    
    /// <summary>
    /// Stores properties about one Resource used by third party applications
    /// providing information to vRealize Operations.
    /// </summary>
    /// <param name="input">Object describing properties to be added for a resource.</param>
    [EmitterInfo("Href", "/api/resources/{id}/properties")]
    [EmitterInfo("Operation", "Post")]
    public async Task AddPropertiesAsync(PropertyContents input) {
      // Same request as AddProperties, with no token.
      var templateArguments = new Params();
      AddTemplateArgument(templateArguments, "id", Identifier);
      await 
     ExchangeAsync("./api/resources/{id}/properties", HttpMethod.POST, (object)ToSchemaObject<propertyContents>(input), templateArguments).ConfigureAwait(false);
      return  ;
    }
    
    /// <summary>
    /// Stores properties about one Resource used by third party applications
    /// providing information to vRealize Operations.
    /// </summary>
    /// <param name="adapterKind">Name of the adapter kind</param>
    /// <param name="input">Object describing properties to be added for a resource.</param>
    [EmitterInfo("Href", "/api/resources/{id}/properties/adapterkinds/{adapterKind}")]
    [EmitterInfo("Operation", "Post")]
    public void AddPropertiesUsingPushAdapterKind(string adapterKind, PropertyContents input) {
      // adapterKind is a path segment, so a null or empty value is rejected before the request is
      // built.
      if (string.IsNullOrEmpty(adapterKind))
        throw new ArgumentException("Parameter cannot be null or empty.","adapterKind");
      // There are no query arguments, only the two path placeholders.
      var templateArguments = new Params();
      AddTemplateArgument(templateArguments, "id", Identifier);
      AddTemplateArgument(templateArguments, "adapterKind", adapterKind);
      Exchange("./api/resources/{id}/properties/adapterkinds/{adapterKind}", HttpMethod.POST, ToSchemaObject<propertyContents>(input), templateArguments);
      return ;
    }
    
    /// <summary>
    /// Stores properties about one Resource used by third party applications
    /// providing information to vRealize Operations.
    /// </summary>
    /// <param name="adapterKind">Name of the adapter kind</param>
    /// <param name="input">Object describing properties to be added for a resource.</param>
    [EmitterInfo("Href", "/api/resources/{id}/properties/adapterkinds/{adapterKind}")]
    [EmitterInfo("Operation", "Post")]
    public async Task AddPropertiesUsingPushAdapterKindAsync(CancellationToken cancellationToken, string adapterKind, PropertyContents input) {
      // Same guard as the synchronous overload. It throws before anything is awaited.
      if (string.IsNullOrEmpty(adapterKind))
        throw new ArgumentException("Parameter cannot be null or empty.","adapterKind");
      // Same request as AddPropertiesUsingPushAdapterKind, with the token passed through.
      var templateArguments = new Params();
      AddTemplateArgument(templateArguments, "id", Identifier);
      AddTemplateArgument(templateArguments, "adapterKind", adapterKind);
      await 
     ExchangeAsync("./api/resources/{id}/properties/adapterkinds/{adapterKind}", HttpMethod.POST, (object)ToSchemaObject<propertyContents>(input), templateArguments, cancellationToken).ConfigureAwait(false);
      return  ;
    }
    
    /// <summary>
    /// Stores properties about one Resource used by third party applications
    /// providing information to vRealize Operations.
    /// </summary>
    /// <param name="adapterKind">Name of the adapter kind</param>
    /// <param name="input">Object describing properties to be added for a resource.</param>
    [EmitterInfo("Href", "/api/resources/{id}/properties/adapterkinds/{adapterKind}")]
    [EmitterInfo("Operation", "Post")]
    public async Task AddPropertiesUsingPushAdapterKindAsync(string adapterKind, PropertyContents input) {
      // Same guard and request as AddPropertiesUsingPushAdapterKind, with no token.
      if (string.IsNullOrEmpty(adapterKind))
        throw new ArgumentException("Parameter cannot be null or empty.","adapterKind");
      var templateArguments = new Params();
      AddTemplateArgument(templateArguments, "id", Identifier);
      AddTemplateArgument(templateArguments, "adapterKind", adapterKind);
      await 
     ExchangeAsync("./api/resources/{id}/properties/adapterkinds/{adapterKind}", HttpMethod.POST, (object)ToSchemaObject<propertyContents>(input), templateArguments).ConfigureAwait(false);
      return  ;
    }
    
    /// <summary>
    /// Queries the access to one Resource as per config endpoints
    /// </summary>
    /// <param name="page">Result page number (0-base), i.e. page for the set of resources if
    /// resultCount/maxSamples specified. If not specified, defaulted to 0.</param>
    /// <param name="pageSize">Maximum number of entries to be returned within result page, i.e.
    /// maxSamples for the set of resources if resultCount/maxSamples specified.
    /// If not specified, backend service default page size shall apply.</param>
    /// <param name="relationshipType">Optional relationship type filter, e.g. PARENT or CHILD
    /// specification</param>
    [EmitterInfo("Operation", "Get")]
    [EmitterInfo("Href", "/api/resources/{id}/relationships")]
    public ResourceRelationDto GetRelationships(int? page=null, int? pageSize=null, string relationshipType=null) {
      // page, pageSize and the type filter are all optional query arguments.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "page", ConvertToString(page));
      AddQueryArgument(queryArguments, "pageSize", ConvertToString(pageSize));
      // relationshipType is optional here and passed as it is. In the methods that put it in the
      // path, it is required instead.
      AddQueryArgument(queryArguments, "relationshipType", relationshipType);
      // The query and path arguments share one Params object.
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      return FromSchemaObject<ResourceRelationDto>(Client, ExchangeForMessage<resourceRelationDto>("./api/resources/{id}/relationships", HttpMethod.GET, null, templateArguments));
    }

    /// <summary>
    /// Queries the access to one Resource as per config endpoints
    /// </summary>
    /// <param name="page">Result page number (0-base), i.e. page for the set of resources if
    /// resultCount/maxSamples specified. If not specified, defaulted to 0.</param>
    /// <param name="pageSize">Maximum number of entries to be returned within result page, i.e.
    /// maxSamples for the set of resources if resultCount/maxSamples specified.
    /// If not specified, backend service default page size shall apply.</param>
    /// <param name="relationshipType">Optional relationship type filter, e.g. PARENT or CHILD
    /// specification</param>
    [EmitterInfo("Href", "/api/resources/{id}/relationships")]
    [EmitterInfo("Operation", "Get")]
    public async Task<ResourceRelationDto> GetRelationshipsAsync(CancellationToken cancellationToken, int? page=null, int? pageSize=null, string relationshipType=null) {
      // Same query as GetRelationships, with the token passed through.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "page", ConvertToString(page));
      AddQueryArgument(queryArguments, "pageSize", ConvertToString(pageSize));
      AddQueryArgument(queryArguments, "relationshipType", relationshipType);
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      var result = await 
     ExchangeForMessageAsync<resourceRelationDto>("./api/resources/{id}/relationships", HttpMethod.GET, null, templateArguments, cancellationToken).ConfigureAwait(false);
      return  FromSchemaObject<ResourceRelationDto>(Client, result);
    }
    
    /// <summary>
    /// Queries the access to one Resource as per config endpoints
    /// </summary>
    /// <param name="page">Result page number (0-base), i.e. page for the set of resources if
    /// resultCount/maxSamples specified. If not specified, defaulted to 0.</param>
    /// <param name="pageSize">Maximum number of entries to be returned within result page, i.e.
    /// maxSamples for the set of resources if resultCount/maxSamples specified.
    /// If not specified, backend service default page size shall apply.</param>
    /// <param name="relationshipType">Optional relationship type filter, e.g. PARENT or CHILD
    /// specification</param>
    [EmitterInfo("Href", "/api/resources/{id}/relationships")]
    [EmitterInfo("Operation", "Get")]
    public async Task<ResourceRelationDto> GetRelationshipsAsync(int? page=null, int? pageSize=null, string relationshipType=null) {
      // Same query as GetRelationships, with no token.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "page", ConvertToString(page));
      AddQueryArgument(queryArguments, "pageSize", ConvertToString(pageSize));
      AddQueryArgument(queryArguments, "relationshipType", relationshipType);
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      var result = await 
     ExchangeForMessageAsync<resourceRelationDto>("./api/resources/{id}/relationships", HttpMethod.GET, null, templateArguments).ConfigureAwait(false);
      return  FromSchemaObject<ResourceRelationDto>(Client, result);
    }
    
    /// <summary>
    /// Add or update of one or more Relationship(s). E.g. those that are
    /// configured with external type will be ignored and not added or
    /// updaterd.
    /// </summary>
    /// <param name="relationshipType">Relationship  Type . Accepted values PARENT , CHILD !
    /// !</param>
    /// <param name="input">Object describing values associated with a particular uuid. !</param>
    [EmitterInfo("Href", "/api/resources/{resourceId}/relationships/{relationshipType}")]
    [EmitterInfo("Operation", "Put")]
    public void SetRelationship(string relationshipType, Uuidvalues input) {
      // relationshipType is a path segment, so it must be non-empty. Its value is not checked
      // against PARENT or CHILD.
      if (string.IsNullOrEmpty(relationshipType))
        throw new ArgumentException("Parameter cannot be null or empty.","relationshipType");
      // This path names the placeholder {resourceId}, not {id}, but it is still filled from
      // Identifier.
      var templateArguments = new Params();
      AddTemplateArgument(templateArguments, "resourceId", Identifier);
      AddTemplateArgument(templateArguments, "relationshipType", relationshipType);
      // This is a PUT to the same path that AddRelationship POSTs to. Only the HTTP method
      // differs.
      Exchange("./api/resources/{resourceId}/relationships/{relationshipType}", HttpMethod.PUT, ToSchemaObject<uuidvalues>(input), templateArguments);
      return ;
    }
    
    /// <summary>
    /// Add or update of one or more Relationship(s). E.g. those that are
    /// configured with external type will be ignored and not added or
    /// updaterd.
    /// </summary>
    /// <param name="relationshipType">Relationship  Type . Accepted values PARENT , CHILD !
    /// !</param>
    /// <param name="input">Object describing values associated with a particular uuid. !</param>
    [EmitterInfo("Href", "/api/resources/{resourceId}/relationships/{relationshipType}")]
    [EmitterInfo("Operation", "Put")]
    public async Task SetRelationshipAsync(CancellationToken cancellationToken, string relationshipType, Uuidvalues input) {
      // Same guard as SetRelationship. It throws before anything is awaited.
      if (string.IsNullOrEmpty(relationshipType))
        throw new ArgumentException("Parameter cannot be null or empty.","relationshipType");
      // Same request as SetRelationship, with the token passed through.
      var templateArguments = new Params();
      AddTemplateArgument(templateArguments, "resourceId", Identifier);
      AddTemplateArgument(templateArguments, "relationshipType", relationshipType);
      await 
     ExchangeAsync("./api/resources/{resourceId}/relationships/{relationshipType}", HttpMethod.PUT, (object)ToSchemaObject<uuidvalues>(input), templateArguments, cancellationToken).ConfigureAwait(false);
      return  ;
    }
    
    /// <summary>
    /// Add or update of one or more Relationship(s). E.g. those that are
    /// configured with external type will be ignored and not added or
    /// updaterd.
    /// </summary>
    /// <param name="relationshipType">Relationship  Type . Accepted values PARENT , CHILD !
    /// !</param>
    /// <param name="input">Object describing values associated with a particular uuid. !</param>
    [EmitterInfo("Href", "/api/resources/{resourceId}/relationships/{relationshipType}")]
    [EmitterInfo("Operation", "Put")]
    public async Task SetRelationshipAsync(string relationshipType, Uuidvalues input) {
      // Same guard and request as SetRelationship, with no token.
      if (string.IsNullOrEmpty(relationshipType))
        throw new ArgumentException("Parameter cannot be null or empty.","relationshipType");
      var templateArguments = new Params();
      AddTemplateArgument(templateArguments, "resourceId", Identifier);
      AddTemplateArgument(templateArguments, "relationshipType", relationshipType);
      await 
     ExchangeAsync("./api/resources/{resourceId}/relationships/{relationshipType}", HttpMethod.PUT, (object)ToSchemaObject<uuidvalues>(input), templateArguments).ConfigureAwait(false);
      return  ;
    }
    
    /// <summary>
    /// Add or Update one or more Relationship(s). E.g. those that are configured
    /// with external type will be ignored and not added or updaterd.
    /// </summary>
    /// <param name="relationshipType"> Relationship type. Accepted values PARENT , CHILD !
    /// </param>
    /// <param name="input">Object describing values associated with a particular uuid. !</param>
    [EmitterInfo("Operation", "Post")]
    [EmitterInfo("Href", "/api/resources/{resourceId}/relationships/{relationshipType}")]
    public void AddRelationship(string relationshipType, Uuidvalues input) {
      // relationshipType must be non-empty because it forms part of the path.
      if (string.IsNullOrEmpty(relationshipType))
        throw new ArgumentException("Parameter cannot be null or empty.","relationshipType");
      var templateArguments = new Params();
      AddTemplateArgument(templateArguments, "resourceId", Identifier);
      AddTemplateArgument(templateArguments, "relationshipType", relationshipType);
      // This is a POST to the same path that SetRelationship sends its PUT to.
      Exchange("./api/resources/{resourceId}/relationships/{relationshipType}", HttpMethod.POST, ToSchemaObject<uuidvalues>(input), templateArguments);
      return ;
    }
    
    /// <summary>
    /// Add or Update one or more Relationship(s). E.g. those that are configured
    /// with external type will be ignored and not added or updaterd.
    /// </summary>
    /// <param name="relationshipType"> Relationship type. Accepted values PARENT , CHILD !
    /// </param>
    /// <param name="input">Object describing values associated with a particular uuid. !</param>
    [EmitterInfo("Href", "/api/resources/{resourceId}/relationships/{relationshipType}")]
    [EmitterInfo("Operation", "Post")]
    public async Task AddRelationshipAsync(CancellationToken cancellationToken, string relationshipType, Uuidvalues input) {
      // Same guard as AddRelationship. It throws before anything is awaited.
      if (string.IsNullOrEmpty(relationshipType))
        throw new ArgumentException("Parameter cannot be null or empty.","relationshipType");
      // Same request as AddRelationship, with the token passed through.
      var templateArguments = new Params();
      AddTemplateArgument(templateArguments, "resourceId", Identifier);
      AddTemplateArgument(templateArguments, "relationshipType", relationshipType);
      await 
     ExchangeAsync("./api/resources/{resourceId}/relationships/{relationshipType}", HttpMethod.POST, (object)ToSchemaObject<uuidvalues>(input), templateArguments, cancellationToken).ConfigureAwait(false);
      return  ;
    }
    
    /// <summary>
    /// Add or Update one or more Relationship(s). E.g. those that are configured
    /// with external type will be ignored and not added or updaterd.
    /// </summary>
    /// <param name="relationshipType"> Relationship type. Accepted values PARENT , CHILD !
    /// </param>
    /// <param name="input">Object describing values associated with a particular uuid. !</param>
    [EmitterInfo("Href", "/api/resources/{resourceId}/relationships/{relationshipType}")]
    [EmitterInfo("Operation", "Post")]
    public async Task AddRelationshipAsync(string relationshipType, Uuidvalues input) {
      // Same guard and request as AddRelationship, with no token.
      if (string.IsNullOrEmpty(relationshipType))
        throw new ArgumentException("Parameter cannot be null or empty.","relationshipType");
      var templateArguments = new Params();
      AddTemplateArgument(templateArguments, "resourceId", Identifier);
      AddTemplateArgument(templateArguments, "relationshipType", relationshipType);
      await 
     ExchangeAsync("./api/resources/{resourceId}/relationships/{relationshipType}", HttpMethod.POST, (object)ToSchemaObject<uuidvalues>(input), templateArguments).ConfigureAwait(false);
      return  ;
    }
    
    /// <summary>
    /// Get object relation(s) of a known resource
    /// </summary>
    /// <param name="relationshipType">Relationship  Type . Accepted values PARENT , CHILD !
    /// !</param>
    /// <param name="page">Result page number (0-base), i.e. page for the set of resources if
    /// resultCount/maxSamples specified. If not specified, defaulted to 0.</param>
    /// <param name="pageSize">Maximum number of entries to be returned within result page, i.e.
    /// maxSamples for the set of resources if resultCount/maxSamples specified.
    /// If not specified, backend service default page size shall apply.</param>
    [EmitterInfo("Operation", "Get")]
    [EmitterInfo("Href", "/api/resources/{resourceId}/relationships/{relationshipType}")]
    public ResourceRelationDto GetRelationship(string relationshipType, int? page=null, int? pageSize=null) {
      // Unlike GetRelationships, the type here is a required path segment, so an empty value is
      // rejected.
      if (string.IsNullOrEmpty(relationshipType))
        throw new ArgumentException("Parameter cannot be null or empty.","relationshipType");
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "page", ConvertToString(page));
      AddQueryArgument(queryArguments, "pageSize", ConvertToString(pageSize));
      // The paging arguments and both placeholders share one Params object.
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "resourceId", Identifier);
      AddTemplateArgument(templateArguments, "relationshipType", relationshipType);
      return FromSchemaObject<ResourceRelationDto>(Client, ExchangeForMessage<resourceRelationDto>("./api/resources/{resourceId}/relationships/{relationshipType}", HttpMethod.GET, null, templateArguments));
    }

    /// <summary>
    /// Get object relation(s) of a known resource
    /// </summary>
    /// <param name="relationshipType">Relationship  Type . Accepted values PARENT , CHILD !
    /// !</param>
    /// <param name="page">Result page number (0-base), i.e. page for the set of resources if
    /// resultCount/maxSamples specified. If not specified, defaulted to 0.</param>
    /// <param name="pageSize">Maximum number of entries to be returned within result page, i.e.
    /// maxSamples for the set of resources if resultCount/maxSamples specified.
    /// If not specified, backend service default page size shall apply.</param>
    [EmitterInfo("Href", "/api/resources/{resourceId}/relationships/{relationshipType}")]
    [EmitterInfo("Operation", "Get")]
    public async Task<ResourceRelationDto> GetRelationshipAsync(CancellationToken cancellationToken, string relationshipType, int? page=null, int? pageSize=null) {
      // Same guard as GetRelationship. It throws before anything is awaited.
      if (string.IsNullOrEmpty(relationshipType))
        throw new ArgumentException("Parameter cannot be null or empty.","relationshipType");
      // Same query as GetRelationship, with the token passed through.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "page", ConvertToString(page));
      AddQueryArgument(queryArguments, "pageSize", ConvertToString(pageSize));
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "resourceId", Identifier);
      AddTemplateArgument(templateArguments, "relationshipType", relationshipType);
      var result = await 
     ExchangeForMessageAsync<resourceRelationDto>("./api/resources/{resourceId}/relationships/{relationshipType}", HttpMethod.GET, null, templateArguments, cancellationToken).ConfigureAwait(false);
      return  FromSchemaObject<ResourceRelationDto>(Client, result);
    }
    
    /// <summary>
    /// Get object relation(s) of a known resource
    /// </summary>
    /// <param name="relationshipType">Relationship  Type . Accepted values PARENT , CHILD !
    /// !</param>
    /// <param name="page">Result page number (0-base), i.e. page for the set of resources if
    /// resultCount/maxSamples specified. If not specified, defaulted to 0.</param>
    /// <param name="pageSize">Maximum number of entries to be returned within result page, i.e.
    /// maxSamples for the set of resources if resultCount/maxSamples specified.
    /// If not specified, backend service default page size shall apply.</param>
    [EmitterInfo("Href", "/api/resources/{resourceId}/relationships/{relationshipType}")]
    [EmitterInfo("Operation", "Get")]
    public async Task<ResourceRelationDto> GetRelationshipAsync(string relationshipType, int? page=null, int? pageSize=null) {
      // Same guard and query as GetRelationship, with no token.
      if (string.IsNullOrEmpty(relationshipType))
        throw new ArgumentException("Parameter cannot be null or empty.","relationshipType");
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "page", ConvertToString(page));
      AddQueryArgument(queryArguments, "pageSize", ConvertToString(pageSize));
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "resourceId", Identifier);
      AddTemplateArgument(templateArguments, "relationshipType", relationshipType);
      var result = await 
     ExchangeForMessageAsync<resourceRelationDto>("./api/resources/{resourceId}/relationships/{relationshipType}", HttpMethod.GET, null, templateArguments).ConfigureAwait(false);
      return  FromSchemaObject<ResourceRelationDto>(Client, result);
    }
    
    /// <summary>
    /// Mark one Resource as being maintained
    /// </summary>
    /// <param name="duration">Duration in minutes for which the resource will be marked as being
    /// maintained.</param>
    [EmitterInfo("Href", "/api/resources/{id}/maintained")]
    [EmitterInfo("Operation", "Put")]
    public void MarkResourceAsBeingMaintained(int? duration=null) {
      // duration is optional. It is passed in minutes, according to the parameter description.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "duration", ConvertToString(duration));
      // The query and path arguments share one Params object.
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      // No body is sent. The duration travels only in the arguments.
      Exchange("./api/resources/{id}/maintained", HttpMethod.PUT, null, templateArguments);
      return ;
    }
    
    /// <summary>
    /// Mark one Resource as being maintained
    /// </summary>
    /// <param name="duration">Duration in minutes for which the resource will be marked as being
    /// maintained.</param>
    [EmitterInfo("Href", "/api/resources/{id}/maintained")]
    [EmitterInfo("Operation", "Put")]
    public async Task MarkResourceAsBeingMaintainedAsync(CancellationToken cancellationToken, int? duration=null) {
      // Same request as MarkResourceAsBeingMaintained, with the token passed through.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "duration", ConvertToString(duration));
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      await 
    ExchangeAsync("./api/resources/{id}/maintained", HttpMethod.PUT, (object)null, templateArguments, cancellationToken).ConfigureAwait(false);
      return  ;
    }
    
    /// <summary>
    /// Mark one Resource as being maintained
    /// </summary>
    /// <param name="duration">Duration in minutes for which the resource will be marked as being
    /// maintained.</param>
    [EmitterInfo("Href", "/api/resources/{id}/maintained")]
    [EmitterInfo("Operation", "Put")]
    public async Task MarkResourceAsBeingMaintainedAsync(int? duration=null) {
      // Same request as MarkResourceAsBeingMaintained, with no token.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "duration", ConvertToString(duration));
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      await 
    ExchangeAsync("./api/resources/{id}/maintained", HttpMethod.PUT, (object)null, templateArguments).ConfigureAwait(false);
      return  ;
    }
    
    /// <summary>
    /// Unmark one Resource as being maintained
    /// </summary>
    [EmitterInfo("Operation", "Delete")]
    [EmitterInfo("Href", "/api/resources/{id}/maintained")]
    public void UnmarkResourceAsBeingMaintained() {
      // This is a DELETE on the same path that MarkResourceAsBeingMaintained sends its PUT to.
      var templateArguments = new Params();
      AddTemplateArgument(templateArguments, "id", Identifier);
      Exchange("./api/resources/{id}/maintained", HttpMethod.DELETE, null, templateArguments);
      return ;
    }
    
    /// <summary>
    /// Unmark one Resource as being maintained
    /// </summary>
    [EmitterInfo("Href", "/api/resources/{id}/maintained")]
    [EmitterInfo("Operation", "Delete")]
    public async Task UnmarkResourceAsBeingMaintainedAsync(CancellationToken cancellationToken) {
      // Same request as UnmarkResourceAsBeingMaintained, with the token passed through.
      var templateArguments = new Params();
      AddTemplateArgument(templateArguments, "id", Identifier);
      await 
    ExchangeAsync("./api/resources/{id}/maintained", HttpMethod.DELETE, (object)null, templateArguments, cancellationToken).ConfigureAwait(false);
      return  ;
    }
    
    /// <summary>
    /// Unmark one Resource as being maintained
    /// </summary>
    [EmitterInfo("Href", "/api/resources/{id}/maintained")]
    [EmitterInfo("Operation", "Delete")]
    public async Task UnmarkResourceAsBeingMaintainedAsync() {
      // Same request as UnmarkResourceAsBeingMaintained, with no token.
      var templateArguments = new Params();
      AddTemplateArgument(templateArguments, "id", Identifier);
      await 
    ExchangeAsync("./api/resources/{id}/maintained", HttpMethod.DELETE, (object)null, templateArguments).ConfigureAwait(false);
      return  ;
    }
    
    /// <summary>
    /// Stop monitoring one resource based on the input resource ID list
    /// </summary>
    /// <param name="adapterId">Collect Adapter ids</param>
    [EmitterInfo("Href", "/api/resources/{id}/monitoringstate/stop")]
    [EmitterInfo("Operation", "Put")]
    public void StopMonitoringResource(string[] adapterId=null) {
      // adapterId is optional. The array is flattened into one query value.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "adapterId", ConvertArrayToString<string>(adapterId));
      // The query and path arguments share one Params object.
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      // This is a PUT to monitoringstate/stop. It is otherwise the same request as
      // StartMonitoringResource.
      Exchange("./api/resources/{id}/monitoringstate/stop", HttpMethod.PUT, null, templateArguments);
      return ;
    }

    /// <summary>
    /// Stop monitoring one resource based on the input resource ID list
    /// </summary>
    /// <param name="adapterId">Collect Adapter ids</param>
    [EmitterInfo("Href", "/api/resources/{id}/monitoringstate/stop")]
    [EmitterInfo("Operation", "Put")]
    public async Task StopMonitoringResourceAsync(CancellationToken cancellationToken, string[] adapterId=null) {
      // Same request as StopMonitoringResource, with the token passed through.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "adapterId", ConvertArrayToString<string>(adapterId));
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      await 
    ExchangeAsync("./api/resources/{id}/monitoringstate/stop", HttpMethod.PUT, (object)null, templateArguments, cancellationToken).ConfigureAwait(false);
      return  ;
    }
    
    /// <summary>
    /// Stop monitoring one resource based on the input resource ID list
    /// </summary>
    /// <param name="adapterId">Collect Adapter ids</param>
    [EmitterInfo("Href", "/api/resources/{id}/monitoringstate/stop")]
    [EmitterInfo("Operation", "Put")]
    public async Task StopMonitoringResourceAsync(string[] adapterId=null) {
      // Same request as StopMonitoringResource, with no token.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "adapterId", ConvertArrayToString<string>(adapterId));
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      await 
    ExchangeAsync("./api/resources/{id}/monitoringstate/stop", HttpMethod.PUT, (object)null, templateArguments).ConfigureAwait(false);
      return  ;
    }
    
    /// <summary>
    /// Start monitoring one resource based on the input resource ID list
    /// </summary>
    /// <param name="adapterId">Collect Adapter ids</param>
    [EmitterInfo("Href", "/api/resources/{id}/monitoringstate/start")]
    [EmitterInfo("Operation", "Put")]
    public void StartMonitoringResource(string[] adapterId=null) {
      // adapterId is optional and is flattened in the same way as in StopMonitoringResource.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "adapterId", ConvertArrayToString<string>(adapterId));
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      // Only the final path segment, start instead of stop, separates this call from
      // StopMonitoringResource.
      Exchange("./api/resources/{id}/monitoringstate/start", HttpMethod.PUT, null, templateArguments);
      return ;
    }

    /// <summary>
    /// Start monitoring one resource based on the input resource ID list
    /// </summary>
    /// <param name="adapterId">Collect Adapter ids</param>
    [EmitterInfo("Href", "/api/resources/{id}/monitoringstate/start")]
    [EmitterInfo("Operation", "Put")]
    public async Task StartMonitoringResourceAsync(CancellationToken cancellationToken, string[] adapterId=null) {
      // Same request as StartMonitoringResource, with the token passed through.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "adapterId", ConvertArrayToString<string>(adapterId));
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      await 
    ExchangeAsync("./api/resources/{id}/monitoringstate/start", HttpMethod.PUT, (object)null, templateArguments, cancellationToken).ConfigureAwait(false);
      return  ;
    }
    
    /// <summary>
    /// Start monitoring one resource based on the input resource ID list
    /// </summary>
    /// <param name="adapterId">Collect Adapter ids</param>
    [EmitterInfo("Href", "/api/resources/{id}/monitoringstate/start")]
    [EmitterInfo("Operation", "Put")]
    public async Task StartMonitoringResourceAsync(string[] adapterId=null) {
      // Same request as StartMonitoringResource, with no token.
      var queryArguments = new Params();
      AddQueryArgument(queryArguments, "adapterId", ConvertArrayToString<string>(adapterId));
      var templateArguments = queryArguments;
      AddTemplateArgument(templateArguments, "id", Identifier);
      await 
    ExchangeAsync("./api/resources/{id}/monitoringstate/start", HttpMethod.PUT, (object)null, templateArguments).ConfigureAwait(false);
      return  ;
    }
    
    /// <summary>
    /// Fetches list of known properties of one resource
    /// </summary>
    [EmitterInfo("Operation", "Get")]
    [EmitterInfo("Href", "/api/resources/{resourceId}/properties")]
    public ResourceProperties GetResourceProperties() {
      // The {resourceId} placeholder on this path is filled from Identifier.
      var templateArguments = new Params();
      AddTemplateArgument(templateArguments, "resourceId", Identifier);
      // This is a GET on the same path that AddProperties POSTs to. It reads the properties back
      // as resourceProperties.
      return FromSchemaObject<ResourceProperties>(Client, ExchangeForMessage<resourceProperties>("./api/resources/{resourceId}/properties", HttpMethod.GET, null, templateArguments));
    }

    /// <summary>
    /// Fetches list of known properties of one resource
    /// </summary>
    [EmitterInfo("Href", "/api/resources/{resourceId}/properties")]
    [EmitterInfo("Operation", "Get")]
    public async Task<ResourceProperties> GetResourcePropertiesAsync(CancellationToken cancellationToken) {
      // Same request as GetResourceProperties, with the token passed through.
      var templateArguments = new Params();
      AddTemplateArgument(templateArguments, "resourceId", Identifier);
      var result = await 
     ExchangeForMessageAsync<resourceProperties>("./api/resources/{resourceId}/properties", HttpMethod.GET, null, templateArguments, cancellationToken).ConfigureAwait(false);
      return  FromSchemaObject<ResourceProperties>(Client, result);
    }
    
    /// <summary>
    /// Fetches list of known properties of one resource
    /// </summary>
    [EmitterInfo("Href", "/api/resources/{resourceId}/properties")]
    [EmitterInfo("Operation", "Get")]
    public async Task<ResourceProperties> GetResourcePropertiesAsync() {
      // Same request as GetResourceProperties, with no token.
      var templateArguments = new Params();
      AddTemplateArgument(templateArguments, "resourceId", Identifier);
      var result = await 
     ExchangeForMessageAsync<resourceProperties>("./api/resources/{resourceId}/properties", HttpMethod.GET, null, templateArguments).ConfigureAwait(false);
      return  FromSchemaObject<ResourceProperties>(Client, result);
    }
    
    /// <summary>
    /// Delete a specific relationship of a given Resource.
    /// </summary>
    /// <param name="relationshipType">Relationship Type</param>
    /// <param name="relatedId">UUID of the related resource.</param>
    [EmitterInfo("Operation", "Delete")]
    [EmitterInfo("Href", "/api/resources/{resourceId}/relationships/{relationshipType}/{relatedId}")]
    public void DeleteRelationship(string relationshipType, string relatedId) {
      // Both relationshipType and relatedId are path segments, so each is checked before the
      // request is built.
      if (string.IsNullOrEmpty(relationshipType))
        throw new ArgumentException("Parameter cannot be null or empty.","relationshipType");
      // relatedId forms the last path segment. An empty value is rejected here.
      if (string.IsNullOrEmpty(relatedId))
        throw new ArgumentException("Parameter cannot be null or empty.","relatedId");
      var templateArguments = new Params();
      AddTemplateArgument(templateArguments, "resourceId", Identifier);
      AddTemplateArgument(templateArguments, "relationshipType", relationshipType);
      AddTemplateArgument(templateArguments, "relatedId", relatedId);
      // This deletes one related entry only, not every relationship of the given type.
      Exchange("./api/resources/{resourceId}/relationships/{relationshipType}/{relatedId}", HttpMethod.DELETE, null, templateArguments);
      return ;
    }

    /// <summary>
    /// Delete a specific relationship of a given Resource.
    /// </summary>
    /// <param name="relationshipType">Relationship Type</param>
    /// <param name="relatedId">UUID of the related resource.</param>
    [EmitterInfo("Href", "/api/resources/{resourceId}/relationships/{relationshipType}/{relatedId}")]
    [EmitterInfo("Operation", "Delete")]
    public async Task DeleteRelationshipAsync(CancellationToken cancellationToken, string relationshipType, string relatedId) {
      // Same guards as DeleteRelationship. They throw before anything is awaited.
      if (string.IsNullOrEmpty(relationshipType))
        throw new ArgumentException("Parameter cannot be null or empty.","relationshipType");
      if (string.IsNullOrEmpty(relatedId))
        throw new ArgumentException("Parameter cannot be null or empty.","relatedId");
      // Same request as DeleteRelationship, with the token passed through.
      var templateArguments = new Params();
      AddTemplateArgument(templateArguments, "resourceId", Identifier);
      AddTemplateArgument(templateArguments, "relationshipType", relationshipType);
      AddTemplateArgument(templateArguments, "relatedId", relatedId);
      await 
    ExchangeAsync("./api/resources/{resourceId}/relationships/{relationshipType}/{relatedId}", HttpMethod.DELETE, (object)null, templateArguments, cancellationToken).ConfigureAwait(false);
      return  ;
    }
    
    /// <summary>
    /// Delete a specific relationship of a given Resource.
    /// </summary>
    /// <param name="relationshipType">Relationship Type</param>
    /// <param name="relatedId">UUID of the related resource.</param>
    [EmitterInfo("Href", "/api/resources/{resourceId}/relationships/{relationshipType}/{relatedId}")]
    [EmitterInfo("Operation", "Delete")]
    public async Task DeleteRelationshipAsync(string relationshipType, string relatedId) {
      // Same guards and request as DeleteRelationship, with no token.
      if (string.IsNullOrEmpty(relationshipType))
        throw new ArgumentException("Parameter cannot be null or empty.","relationshipType");
      if (string.IsNullOrEmpty(relatedId))
        throw new ArgumentException("Parameter cannot be null or empty.","relatedId");
      var templateArguments = new Params();
      AddTemplateArgument(templateArguments, "resourceId", Identifier);
      AddTemplateArgument(templateArguments, "relationshipType", relationshipType);
      AddTemplateArgument(templateArguments, "relatedId", relatedId);
      await 
    ExchangeAsync("./api/resources/{resourceId}/relationships/{relationshipType}/{relatedId}", HttpMethod.DELETE, (object)null, templateArguments).ConfigureAwait(false);
      return  ;
    }
    
    /// <summary>
    /// Queries stat keys of one Resource
    /// </summary>
    [EmitterInfo("Href", "/api/resources/{resourceId}/statkeys")]
    [EmitterInfo("Operation", "Get")]
    public StatKeyList GetStatKeys() {
      // The {resourceId} placeholder is filled from Identifier. No other arguments are sent.
      var templateArguments = new Params();
      AddTemplateArgument(templateArguments, "resourceId", Identifier);
      // The reply is read as statKeyList and wrapped with this instance's Client.
      return FromSchemaObject<StatKeyList>(Client, ExchangeForMessage<statKeyList>("./api/resources/{resourceId}/statkeys", HttpMethod.GET, null, templateArguments));
    }

    /// <summary>
    /// Queries stat keys of one Resource
    /// </summary>
    [EmitterInfo("Href", "/api/resources/{resourceId}/statkeys")]
    [EmitterInfo("Operation", "Get")]
    public async Task<StatKeyList> GetStatKeysAsync(CancellationToken cancellationToken) {
      // Same request as GetStatKeys, with the token passed through.
      var templateArguments = new Params();
      AddTemplateArgument(templateArguments, "resourceId", Identifier);
      var result = await 
     ExchangeForMessageAsync<statKeyList>("./api/resources/{resourceId}/statkeys", HttpMethod.GET, null, templateArguments, cancellationToken).ConfigureAwait(false);
      return  FromSchemaObject<StatKeyList>(Client, result);
    }
    
    /// <summary>
    /// Queries stat keys of one Resource
    /// </summary>
    [EmitterInfo("Href", "/api/resources/{resourceId}/statkeys")]
    [EmitterInfo("Operation", "Get")]
    public async Task<StatKeyList> GetStatKeysAsync() {
      // Same request as GetStatKeys, with no token.
      var templateArguments = new Params();
      AddTemplateArgument(templateArguments, "resourceId", Identifier);
      var result = await 
     ExchangeForMessageAsync<statKeyList>("./api/resources/{resourceId}/statkeys", HttpMethod.GET, null, templateArguments).ConfigureAwait(false);
      return  FromSchemaObject<StatKeyList>(Client, result);
    }
  }
}
