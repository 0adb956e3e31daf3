/*
 * Wraps a REST server's resource statistics, maintenance, monitoring-state, alert plugin and
 * notification rule endpoints as methods on ServerApi. Each method builds its own ViewBase.Params
 * and fills it with query or path template arguments. It then passes the relative path, HTTP verb,
 * optional body and Params to one of the Exchange or ExchangeForMessage helpers inherited from
 * ViewBase. When a reply carries data, the helper yields an object of a VMw schema type, and
 * FromSchemaObject turns that object, together with this.Client, into the view type the caller
 * receives. Most endpoints come in three forms: a blocking call, an async call whose first
 * parameter is a CancellationToken, and an async call without a token.
 */
namespace EvteTo.VimAutomation.VROps.Views
{
    using System;

    using System.Threading.Tasks;
    using System.Threading;

    using VMw = EvteTo.VimAutomation.VROps.Schema;
    using RestClient = Spring.Rest.Client.RestTemplate;
    using Spring.Http;
    using EvteTo.VimAutomation.VROps.Views;




    public partial class ServerApi : ViewBase
    {
        /// <summary>
        /// Fetches the latest samples for the given resources and stat keys without blocking, and
        /// all three filters are optional. The conversion to ResourcesStats runs in a ContinueWith
        /// continuation. If the exchange task faults, reading x.Result inside the continuation
        /// throws an AggregateException, so the returned task faults with that AggregateException
        /// wrapped a second time.
        /// </summary>
        [EmitterInfo("Href", "/api/resources/stats/latest")]
        [EmitterInfo("Operation", "Get")]
        public Task<ResourcesStats> GetLatestStatsOfResourcesCSVAsync(int? maxSamples = null, string[] resourceId = null, string[] statKey = null)
        {
            // Each call creates its own Params, so concurrent calls on the same ServerApi never
            // share an argument set.
            var p = new ViewBase.Params();
            
            // maxSamples is an int?, so it goes through ConvertToString to become the string that
            // AddQueryArgument takes.
            ViewBase.AddQueryArgument(p, "maxSamples", ViewBase.ConvertToString(maxSamples));
            // ConvertArrayToString flattens the whole array into one string, so several ids travel
            // as a single value under the one resourceId key.
            ViewBase.AddQueryArgument(p, "resourceId", ViewBase.ConvertArrayToString(resourceId));
            ViewBase.AddQueryArgument(p, "statKey", ViewBase.ConvertArrayToString(statKey));
            // Nothing here can cancel the request, so a caller can only stop waiting on the
            // returned task.
            return this.ExchangeForMessageAsync<VMw.resourcesStats>("./api/resources/stats/latest", HttpMethod.GET, null, p).ContinueWith<ResourcesStats>((x) => FromSchemaObject<ResourcesStats>(this.Client, x.Result));
        }
		/// <summary>
		/// Blocking form of the top-N statistics query. All twelve filters are optional, and the
		/// method returns only after ExchangeForMessage has produced a resourceStatGroupList and
		/// FromSchemaObject has converted it.
		/// </summary>
		[EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/resources/stats/topn")]
        public ResourceStatGroupList GetTopNStatsOfResources(long? begin = null, bool? dt = null, long? end = null, string groupBy = null, int? intervalQuantifier = null, string intervalType = null, int? latestMaxSamples = null, string[] resourceId = null, string rollUpType = null, string sortOrder = null, string[] statKey = null, int? topN = null)
        {
            var p = new ViewBase.Params();

            // begin and end are sent as given, with no check here that begin comes before end.
            ViewBase.AddQueryArgument(p, "begin", ViewBase.ConvertToString(begin));
            ViewBase.AddQueryArgument(p, "dt", ViewBase.ConvertToString(dt));
            ViewBase.AddQueryArgument(p, "end", ViewBase.ConvertToString(end));
            // groupBy, intervalType, rollUpType and sortOrder are already strings, so they skip
            // conversion and are not checked against any set of allowed values.
            ViewBase.AddQueryArgument(p, "groupBy", groupBy);
            ViewBase.AddQueryArgument(p, "intervalQuantifier", ViewBase.ConvertToString(intervalQuantifier));
            ViewBase.AddQueryArgument(p, "intervalType", intervalType);
            ViewBase.AddQueryArgument(p, "latestMaxSamples", ViewBase.ConvertToString(latestMaxSamples));
            // resourceId and statKey are arrays, so each is flattened by ConvertArrayToString into
            // one query value.
            ViewBase.AddQueryArgument(p, "resourceId", ViewBase.ConvertArrayToString(resourceId));
            ViewBase.AddQueryArgument(p, "rollUpType", rollUpType);
            ViewBase.AddQueryArgument(p, "sortOrder", sortOrder);
            ViewBase.AddQueryArgument(p, "statKey", ViewBase.ConvertArrayToString(statKey));
            ViewBase.AddQueryArgument(p, "topN", ViewBase.ConvertToString(topN));
            // ExchangeForMessage runs first as the inner argument, and FromSchemaObject then
            // receives its schema object along with this.Client.
            return ViewBase.FromSchemaObject<ResourceStatGroupList>(this.Client, this.ExchangeForMessage<VMw.resourceStatGroupList>("./api/resources/stats/topn", HttpMethod.GET, null, p));
        }
        
        /// <summary>
        /// Sends the same twelve query arguments as the blocking form. The token reaches only
        /// ExchangeForMessageAsync, because ContinueWith is given none. If the exchange task ends
        /// Canceled, the continuation still runs and x.Result throws an AggregateException holding
        /// a TaskCanceledException. The returned task therefore ends Faulted rather than Canceled.
        /// </summary>
        [EmitterInfo("Href", "/api/resources/stats/topn")]
        [EmitterInfo("Operation", "Get")]
        public Task<ResourceStatGroupList> GetTopNStatsOfResourcesAsync(CancellationToken cancellationToken, long? begin = null, bool? dt = null, long? end = null, string groupBy = null, int? intervalQuantifier = null, string intervalType = null, int? latestMaxSamples = null, string[] resourceId = null, string rollUpType = null, string sortOrder = null, string[] statKey = null, int? topN = null)
        {
            // This Params is built separately from the ones in the other two top-N methods, so any
            // change to keys or their order must be made in all three.
            var p = new ViewBase.Params();
            
            ViewBase.AddQueryArgument(p, "begin", ViewBase.ConvertToString(begin));
            ViewBase.AddQueryArgument(p, "dt", ViewBase.ConvertToString(dt));
            ViewBase.AddQueryArgument(p, "end", ViewBase.ConvertToString(end));
            ViewBase.AddQueryArgument(p, "groupBy", groupBy);
            ViewBase.AddQueryArgument(p, "intervalQuantifier", ViewBase.ConvertToString(intervalQuantifier));
            ViewBase.AddQueryArgument(p, "intervalType", intervalType);
            ViewBase.AddQueryArgument(p, "latestMaxSamples", ViewBase.ConvertToString(latestMaxSamples));
            ViewBase.AddQueryArgument(p, "resourceId", ViewBase.ConvertArrayToString(resourceId));
            ViewBase.AddQueryArgument(p, "rollUpType", rollUpType);
            ViewBase.AddQueryArgument(p, "sortOrder", sortOrder);
            ViewBase.AddQueryArgument(p, "statKey", ViewBase.ConvertArrayToString(statKey));
            ViewBase.AddQueryArgument(p, "topN", ViewBase.ConvertToString(topN));
            // Without a TaskContinuationOptions argument, ContinueWith runs the conversion
            // whatever the exchange task's final state.
            return this.ExchangeForMessageAsync<VMw.resourceStatGroupList>("./api/resources/stats/topn", HttpMethod.GET, null, p, cancellationToken).ContinueWith<ResourceStatGroupList>((x) => FromSchemaObject<ResourceStatGroupList>(this.Client, x.Result));
        }
        
        /// <summary>
        /// Same request as the token overload, but it cannot be cancelled. The other overload
        /// requires a CancellationToken as its first parameter, so a call like
        /// GetTopNStatsOfResourcesAsync(topN: 10) with only named arguments binds to this one.
        /// </summary>
        [EmitterInfo("Href", "/api/resources/stats/topn")]
        [EmitterInfo("Operation", "Get")]
        public Task<ResourceStatGroupList> GetTopNStatsOfResourcesAsync(long? begin = null, bool? dt = null, long? end = null, string groupBy = null, int? intervalQuantifier = null, string intervalType = null, int? latestMaxSamples = null, string[] resourceId = null, string rollUpType = null, string sortOrder = null, string[] statKey = null, int? topN = null)
        {
            var p = new ViewBase.Params();
            
            ViewBase.AddQueryArgument(p, "begin", ViewBase.ConvertToString(begin));
            ViewBase.AddQueryArgument(p, "dt", ViewBase.ConvertToString(dt));
            ViewBase.AddQueryArgument(p, "end", ViewBase.ConvertToString(end));
            ViewBase.AddQueryArgument(p, "groupBy", groupBy);
            ViewBase.AddQueryArgument(p, "intervalQuantifier", ViewBase.ConvertToString(intervalQuantifier));
            ViewBase.AddQueryArgument(p, "intervalType", intervalType);
            ViewBase.AddQueryArgument(p, "latestMaxSamples", ViewBase.ConvertToString(latestMaxSamples));
            ViewBase.AddQueryArgument(p, "resourceId", ViewBase.ConvertArrayToString(resourceId));
            ViewBase.AddQueryArgument(p, "rollUpType", rollUpType);
            ViewBase.AddQueryArgument(p, "sortOrder", sortOrder);
            ViewBase.AddQueryArgument(p, "statKey", ViewBase.ConvertArrayToString(statKey));
            ViewBase.AddQueryArgument(p, "topN", ViewBase.ConvertToString(topN));
            // When awaited, a faulted exchange surfaces as the AggregateException raised by
            // x.Result, not as the exchange's own exception.
            return this.ExchangeForMessageAsync<VMw.resourceStatGroupList>("./api/resources/stats/topn", HttpMethod.GET, null, p).ContinueWith<ResourceStatGroupList>((x) => FromSchemaObject<ResourceStatGroupList>(this.Client, x.Result));
        }
        
        /// <summary>
        /// Fetches one resource by its id. The id is checked before any Params is built, so
        /// GetResource("") or GetResource(null) throws ArgumentException naming resourceId and
        /// never reaches ExchangeForMessage.
        /// </summary>
        [EmitterInfo("Href", "/api/resources/{resourceId}")]
        [EmitterInfo("Operation", "Get")]
        public ResourceDto GetResource(string resourceId)
        {
            
            if (string.IsNullOrEmpty(resourceId)) {
                throw new ArgumentException("Parameter cannot be null or empty.", "resourceId");
            }
            
            var p = new ViewBase.Params();
            
            // The key matches the {resourceId} placeholder in the relative path, so the id is
            // supplied as a path value rather than as a query argument.
            ViewBase.AddTemplateArgument(p, "resourceId", resourceId);
            return ViewBase.FromSchemaObject<ResourceDto>(this.Client, this.ExchangeForMessage<VMw.resourceDto>("./api/resources/{resourceId}", HttpMethod.GET, null, p));
        }
        
        /// <summary>
        /// Cancellable lookup of one resource, with the id supplied as a template argument. The
        /// resourceDto reply is converted to ResourceDto in the continuation, so a failed exchange
        /// shows up only when the returned task is observed.
        /// </summary>
        [EmitterInfo("Href", "/api/resources/{resourceId}")]
        [EmitterInfo("Operation", "Get")]
        public Task<ResourceDto> GetResourceAsync(CancellationToken cancellationToken, string resourceId)
        {
            
            var p = new ViewBase.Params();
            
            ViewBase.AddTemplateArgument(p, "resourceId", resourceId);
            return this.ExchangeForMessageAsync<VMw.resourceDto>("./api/resources/{resourceId}", HttpMethod.GET, null, p, cancellationToken).ContinueWith<ResourceDto>((x) => FromSchemaObject<ResourceDto>(this.Client, x.Result));
        }
        
        /// <summary>
        /// Non-cancellable counterpart of the overload above. Awaiting it yields the ResourceDto,
        /// or rethrows the AggregateException that x.Result raises when the exchange faulted.
        /// </summary>
        [EmitterInfo("Href", "/api/resources/{resourceId}")]
        [EmitterInfo("Operation", "Get")]
        public Task<ResourceDto> GetResourceAsync(string resourceId)
        {
            
            var p = new ViewBase.Params();
            
            ViewBase.AddTemplateArgument(p, "resourceId", resourceId);
            return this.ExchangeForMessageAsync<VMw.resourceDto>("./api/resources/{resourceId}", HttpMethod.GET, null, p).ContinueWith<ResourceDto>((x) => FromSchemaObject<ResourceDto>(this.Client, x.Result));
        }
        
        /// <summary>
        /// Lists stat keys, optionally for one resource and narrowed by searchstring. Unlike the
        /// statistics queries, resourceId here is a single string, so it is added without
        /// ConvertArrayToString.
        /// </summary>
        [EmitterInfo("Href", "/api/resources/statkeys")]
        [EmitterInfo("Operation", "Get")]
        public StatKeyList GetStatKeysOfResources(string resourceId = null, string searchstring = null)
        {
            var p = new ViewBase.Params();
            
            ViewBase.AddQueryArgument(p, "resourceId", resourceId);
            ViewBase.AddQueryArgument(p, "searchstring", searchstring);
            return ViewBase.FromSchemaObject<StatKeyList>(this.Client, this.ExchangeForMessage<VMw.statKeyList>("./api/resources/statkeys", HttpMethod.GET, null, p));
        }
		/// <summary>
		/// Cancellable form of the stat key listing, with the same two query arguments. The token
		/// reaches only the exchange and not the continuation.
		/// </summary>
		[EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/resources/statkeys")]
        public Task<StatKeyList> GetStatKeysOfResourcesAsync(CancellationToken cancellationToken, string resourceId = null, string searchstring = null)
        {
            var p = new ViewBase.Params();
            
            ViewBase.AddQueryArgument(p, "resourceId", resourceId);
            ViewBase.AddQueryArgument(p, "searchstring", searchstring);
            return this.ExchangeForMessageAsync<VMw.statKeyList>("./api/resources/statkeys", HttpMethod.GET, null, p, cancellationToken).ContinueWith<StatKeyList>((x) => FromSchemaObject<StatKeyList>(this.Client, x.Result));
        }
        
        /// <summary>
        /// Non-cancellable form of the stat key listing, which converts the statKeyList reply in a
        /// continuation.
        /// </summary>
        [EmitterInfo("Href", "/api/resources/statkeys")]
        [EmitterInfo("Operation", "Get")]
        public Task<StatKeyList> GetStatKeysOfResourcesAsync(string resourceId = null, string searchstring = null)
        {
            var p = new ViewBase.Params();
            
            ViewBase.AddQueryArgument(p, "resourceId", resourceId);
            ViewBase.AddQueryArgument(p, "searchstring", searchstring);
            return this.ExchangeForMessageAsync<VMw.statKeyList>("./api/resources/statkeys", HttpMethod.GET, null, p).ContinueWith<StatKeyList>((x) => FromSchemaObject<StatKeyList>(this.Client, x.Result));
        }
        
        /// <summary>
        /// Reads properties for the listed resources. The whole array is flattened into a single
        /// resourceId query value, so one request covers every id passed.
        /// </summary>
        [EmitterInfo("Href", "/api/resources/properties")]
        [EmitterInfo("Operation", "Get")]
        public ResourcePropertiesList GetResourcePropertiesList(string[] resourceId = null)
        {
            var p = new ViewBase.Params();
            
            ViewBase.AddQueryArgument(p, "resourceId", ViewBase.ConvertArrayToString(resourceId));
            return ViewBase.FromSchemaObject<ResourcePropertiesList>(this.Client, this.ExchangeForMessage<VMw.resourcePropertiesList>("./api/resources/properties", HttpMethod.GET, null, p));
        }
        
        /// <summary>
        /// Cancellable form of the properties query. The resourcePropertiesList reply is converted
        /// to ResourcePropertiesList once the exchange task completes.
        /// </summary>
        [EmitterInfo("Href", "/api/resources/properties")]
        [EmitterInfo("Operation", "Get")]
        public Task<ResourcePropertiesList> GetResourcePropertiesListAsync(CancellationToken cancellationToken, string[] resourceId = null)
        {
            var p = new ViewBase.Params();
            
            ViewBase.AddQueryArgument(p, "resourceId", ViewBase.ConvertArrayToString(resourceId));
            return this.ExchangeForMessageAsync<VMw.resourcePropertiesList>("./api/resources/properties", HttpMethod.GET, null, p, cancellationToken).ContinueWith<ResourcePropertiesList>((x) => FromSchemaObject<ResourcePropertiesList>(this.Client, x.Result));
        }
        
        /// <summary>
        /// Non-cancellable form of the properties query, built in the same way as the two forms
        /// above.
        /// </summary>
        [EmitterInfo("Href", "/api/resources/properties")]
        [EmitterInfo("Operation", "Get")]
        public Task<ResourcePropertiesList> GetResourcePropertiesListAsync(string[] resourceId = null)
        {
            var p = new ViewBase.Params();
            
            ViewBase.AddQueryArgument(p, "resourceId", ViewBase.ConvertArrayToString(resourceId));
            return this.ExchangeForMessageAsync<VMw.resourcePropertiesList>("./api/resources/properties", HttpMethod.GET, null, p).ContinueWith<ResourcePropertiesList>((x) => FromSchemaObject<ResourcePropertiesList>(this.Client, x.Result));
        }
        
        /// <summary>
        /// Marks the listed resources as maintained with a bodyless PUT, sending the ids and the
        /// duration as query arguments. Exchange is used instead of ExchangeForMessage because no
        /// reply object is read, so nothing from the response reaches the caller.
        /// </summary>
        [EmitterInfo("Href", "/api/resources/maintained")]
        [EmitterInfo("Operation", "Put")]
        public void MarkResourcesAsBeingMaintained(string[] id = null, int? duration = null)
        {
            var p = new ViewBase.Params();
            
            ViewBase.AddQueryArgument(p, "id", ViewBase.ConvertArrayToString(id));
            // Only one duration value is sent, and it goes in the same request as the whole id
            // array.
            ViewBase.AddQueryArgument(p, "duration", ViewBase.ConvertToString(duration));
            this.Exchange("./api/resources/maintained", HttpMethod.PUT, null, p);
        }

		/// <summary>
		/// Returns the task from ExchangeAsync as it is, with no continuation. Its final state,
		/// including Canceled, therefore reaches the caller unchanged.
		/// </summary>
		[EmitterInfo("Href", "/api/resources/maintained")]
		[EmitterInfo("Operation", "Put")]
		public Task MarkResourcesAsBeingMaintainedAsync(CancellationToken cancellationToken, string[] id = null, int? duration = null)
		{
			var p = new ViewBase.Params();
			
			ViewBase.AddQueryArgument(p, "id", ViewBase.ConvertArrayToString(id));
			ViewBase.AddQueryArgument(p, "duration", ViewBase.ConvertToString(duration));
			return this.ExchangeAsync("./api/resources/maintained", HttpMethod.PUT, null, p, cancellationToken);
		}
		/// <summary>
		/// Non-cancellable form of the maintenance PUT. Like the token overload, it returns the
		/// ExchangeAsync task directly.
		/// </summary>
		[EmitterInfo("Operation", "Put")]
        [EmitterInfo("Href", "/api/resources/maintained")]
        public Task MarkResourcesAsBeingMaintainedAsync(string[] id = null, int? duration = null)
        {
            var p = new ViewBase.Params();
            
            ViewBase.AddQueryArgument(p, "id", ViewBase.ConvertArrayToString(id));
            ViewBase.AddQueryArgument(p, "duration", ViewBase.ConvertToString(duration));
            return this.ExchangeAsync("./api/resources/maintained", HttpMethod.PUT, null, p);
        }
        
        /// <summary>
        /// Uses the same path as MarkResourcesAsBeingMaintained but with DELETE instead of PUT, and
        /// sends only the ids, with no duration.
        /// </summary>
        [EmitterInfo("Href", "/api/resources/maintained")]
        [EmitterInfo("Operation", "Delete")]
        public void UnmarkResourcesAsBeingMaintained(string[] id = null)
        {
            var p = new ViewBase.Params();
            
            ViewBase.AddQueryArgument(p, "id", ViewBase.ConvertArrayToString(id));
            this.Exchange("./api/resources/maintained", HttpMethod.DELETE, null, p);
        }
        
        /// <summary>
        /// Cancellable DELETE on the maintained path. The ExchangeAsync task is returned unwrapped,
        /// so a cancellation keeps its Canceled state.
        /// </summary>
        [EmitterInfo("Href", "/api/resources/maintained")]
        [EmitterInfo("Operation", "Delete")]
        public Task UnmarkResourcesAsBeingMaintainedAsync(CancellationToken cancellationToken, string[] id = null)
        {
            var p = new ViewBase.Params();
            
            ViewBase.AddQueryArgument(p, "id", ViewBase.ConvertArrayToString(id));
            return this.ExchangeAsync("./api/resources/maintained", HttpMethod.DELETE, null, p, cancellationToken);
        }
        
        /// <summary>
        /// Non-cancellable DELETE on the maintained path, returning the ExchangeAsync task
        /// directly.
        /// </summary>
        [EmitterInfo("Href", "/api/resources/maintained")]
        [EmitterInfo("Operation", "Delete")]
        public Task UnmarkResourcesAsBeingMaintainedAsync(string[] id = null)
        {
            var p = new ViewBase.Params();
            
            ViewBase.AddQueryArgument(p, "id", ViewBase.ConvertArrayToString(id));
            return this.ExchangeAsync("./api/resources/maintained", HttpMethod.DELETE, null, p);
        }
        
        /// <summary>
        /// Sends a bodyless PUT to the stop path with two optional arrays. The code does not pair
        /// ids with adapter ids: each array is flattened into its own query value.
        /// </summary>
        [EmitterInfo("Href", "/api/resources/monitoringstate/stop")]
        [EmitterInfo("Operation", "Put")]
        public void StopMonitoringResources(string[] id = null, string[] adapterId = null)
        {
            var p = new ViewBase.Params();
            
            ViewBase.AddQueryArgument(p, "id", ViewBase.ConvertArrayToString(id));
            ViewBase.AddQueryArgument(p, "adapterId", ViewBase.ConvertArrayToString(adapterId));
            this.Exchange("./api/resources/monitoringstate/stop", HttpMethod.PUT, null, p);
        }
        
        /// <summary>
        /// Cancellable form of the stop request. The ExchangeAsync task is returned without a
        /// continuation, so no result conversion takes place.
        /// </summary>
        [EmitterInfo("Href", "/api/resources/monitoringstate/stop")]
        [EmitterInfo("Operation", "Put")]
        public Task StopMonitoringResourcesAsync(CancellationToken cancellationToken, string[] id = null, string[] adapterId = null)
        {
            var p = new ViewBase.Params();
            
            ViewBase.AddQueryArgument(p, "id", ViewBase.ConvertArrayToString(id));
            ViewBase.AddQueryArgument(p, "adapterId", ViewBase.ConvertArrayToString(adapterId));
            return this.ExchangeAsync("./api/resources/monitoringstate/stop", HttpMethod.PUT, null, p, cancellationToken);
        }
        
        /// <summary>
        /// Non-cancellable form of the stop request, with the same two query arguments in the same
        /// order.
        /// </summary>
        [EmitterInfo("Href", "/api/resources/monitoringstate/stop")]
        [EmitterInfo("Operation", "Put")]
        public Task StopMonitoringResourcesAsync(string[] id = null, string[] adapterId = null)
        {
            var p = new ViewBase.Params();
            
            ViewBase.AddQueryArgument(p, "id", ViewBase.ConvertArrayToString(id));
            ViewBase.AddQueryArgument(p, "adapterId", ViewBase.ConvertArrayToString(adapterId));
            return this.ExchangeAsync("./api/resources/monitoringstate/stop", HttpMethod.PUT, null, p);
        }
        
        /// <summary>
        /// Mirrors StopMonitoringResources, differing only in the start segment of the path.
        /// </summary>
        [EmitterInfo("Href", "/api/resources/monitoringstate/start")]
        [EmitterInfo("Operation", "Put")]
        public void StartMonitoringResources(string[] id = null, string[] adapterId = null)
        {
            var p = new ViewBase.Params();
            
            ViewBase.AddQueryArgument(p, "id", ViewBase.ConvertArrayToString(id));
            ViewBase.AddQueryArgument(p, "adapterId", ViewBase.ConvertArrayToString(adapterId));
            this.Exchange("./api/resources/monitoringstate/start", HttpMethod.PUT, null, p);
        }
        
        /// <summary>
        /// Cancellable form of the start request. The task is returned straight from ExchangeAsync.
        /// </summary>
        [EmitterInfo("Href", "/api/resources/monitoringstate/start")]
        [EmitterInfo("Operation", "Put")]
        public Task StartMonitoringResourcesAsync(CancellationToken cancellationToken, string[] id = null, string[] adapterId = null)
        {
            var p = new ViewBase.Params();
            
            ViewBase.AddQueryArgument(p, "id", ViewBase.ConvertArrayToString(id));
            ViewBase.AddQueryArgument(p, "adapterId", ViewBase.ConvertArrayToString(adapterId));
            return this.ExchangeAsync("./api/resources/monitoringstate/start", HttpMethod.PUT, null, p, cancellationToken);
        }
        
        /// <summary>
        /// Non-cancellable form of the start request. Keep its arguments in step with the other two
        /// start methods.
        /// </summary>
        [EmitterInfo("Href", "/api/resources/monitoringstate/start")]
        [EmitterInfo("Operation", "Put")]
        public Task StartMonitoringResourcesAsync(string[] id = null, string[] adapterId = null)
        {
            var p = new ViewBase.Params();
            
            ViewBase.AddQueryArgument(p, "id", ViewBase.ConvertArrayToString(id));
            ViewBase.AddQueryArgument(p, "adapterId", ViewBase.ConvertArrayToString(adapterId));
            return this.ExchangeAsync("./api/resources/monitoringstate/start", HttpMethod.PUT, null, p);
        }
        
        /// <summary>
        /// Lists alert plugin instances, optionally filtered by pluginTypeId. That filter is a
        /// plain string and is added without conversion.
        /// </summary>
        [EmitterInfo("Href", "/api/alertplugins")]
        [EmitterInfo("Operation", "Get")]
        public NotificationPluginInstances GetAlertPluginsOfType(string pluginTypeId = null)
        {
            var p = new ViewBase.Params();
            
            ViewBase.AddQueryArgument(p, "pluginTypeId", pluginTypeId);
            return ViewBase.FromSchemaObject<NotificationPluginInstances>(this.Client, this.ExchangeForMessage<VMw.notificationPluginInstances>("./api/alertplugins", HttpMethod.GET, null, p));
        }
        
        /// <summary>
        /// Cancellable form of the plugin listing. The notificationPluginInstances reply is
        /// converted in the continuation.
        /// </summary>
        [EmitterInfo("Href", "/api/alertplugins")]
        [EmitterInfo("Operation", "Get")]
        public Task<NotificationPluginInstances> GetAlertPluginsOfTypeAsync(CancellationToken cancellationToken, string pluginTypeId = null)
        {
            var p = new ViewBase.Params();
            
            ViewBase.AddQueryArgument(p, "pluginTypeId", pluginTypeId);
            return this.ExchangeForMessageAsync<VMw.notificationPluginInstances>("./api/alertplugins", HttpMethod.GET, null, p, cancellationToken).ContinueWith<NotificationPluginInstances>((x) => FromSchemaObject<NotificationPluginInstances>(this.Client, x.Result));
        }
        
        /// <summary>
        /// Non-cancellable form of the plugin listing, built the same way as the two forms above.
        /// </summary>
        [EmitterInfo("Href", "/api/alertplugins")]
        [EmitterInfo("Operation", "Get")]
        public Task<NotificationPluginInstances> GetAlertPluginsOfTypeAsync(string pluginTypeId = null)
        {
            var p = new ViewBase.Params();
            
            ViewBase.AddQueryArgument(p, "pluginTypeId", pluginTypeId);
            return this.ExchangeForMessageAsync<VMw.notificationPluginInstances>("./api/alertplugins", HttpMethod.GET, null, p).ContinueWith<NotificationPluginInstances>((x) => FromSchemaObject<NotificationPluginInstances>(this.Client, x.Result));
        }
        
        /// <summary>
        /// Creates a plugin with a POST. ToSchemaObject turns input into the VMw schema type used
        /// as the body, and the returned NotificationPluginInstance is built from the server's
        /// reply, not from the object passed in.
        /// </summary>
        [EmitterInfo("Href", "/api/alertplugins")]
        [EmitterInfo("Operation", "Post")]
        public NotificationPluginInstance CreateAlertPlugin(NotificationPluginInstance input)
        {
            // The Params stays empty, but it is still passed because every exchange call in this
            // class takes one.
            var p = new ViewBase.Params();
            
            return ViewBase.FromSchemaObject<NotificationPluginInstance>(this.Client, this.ExchangeForMessage<VMw.notificationPluginInstance>("./api/alertplugins", HttpMethod.POST, ViewBase.ToSchemaObject<VMw.notificationPluginInstance>(input), p));
        }
        
        /// <summary>
        /// ToSchemaObject is evaluated on the calling thread before ExchangeForMessageAsync starts.
        /// An error while converting input therefore throws from this method directly instead of
        /// faulting the returned task.
        /// </summary>
        [EmitterInfo("Href", "/api/alertplugins")]
        [EmitterInfo("Operation", "Post")]
        public Task<NotificationPluginInstance> CreateAlertPluginAsync(CancellationToken cancellationToken, NotificationPluginInstance input)
        {
            var p = new ViewBase.Params();
            
            return this.ExchangeForMessageAsync<VMw.notificationPluginInstance>("./api/alertplugins", HttpMethod.POST, ViewBase.ToSchemaObject<VMw.notificationPluginInstance>(input), p, cancellationToken).ContinueWith<NotificationPluginInstance>((x) => FromSchemaObject<NotificationPluginInstance>(this.Client, x.Result));
        }
        
        /// <summary>
        /// Non-cancellable POST that behaves like the token overload: input is converted
        /// synchronously and the reply in a continuation.
        /// </summary>
        [EmitterInfo("Href", "/api/alertplugins")]
        [EmitterInfo("Operation", "Post")]
        public Task<NotificationPluginInstance> CreateAlertPluginAsync(NotificationPluginInstance input)
        {
            var p = new ViewBase.Params();
            
            return this.ExchangeForMessageAsync<VMw.notificationPluginInstance>("./api/alertplugins", HttpMethod.POST, ViewBase.ToSchemaObject<VMw.notificationPluginInstance>(input), p).ContinueWith<NotificationPluginInstance>((x) => FromSchemaObject<NotificationPluginInstance>(this.Client, x.Result));
        }
        
        /// <summary>
        /// Fetches one plugin instance. As in GetResource, a null or empty pluginId throws
        /// ArgumentException before any request is built.
        /// </summary>
        [EmitterInfo("Href", "/api/alertplugins/{pluginId}")]
        [EmitterInfo("Operation", "Get")]
        public NotificationPluginInstance GetAlertPluginInstance(string pluginId)
        {
            
            if (string.IsNullOrEmpty(pluginId)) {
                throw new ArgumentException("Parameter cannot be null or empty.", "pluginId");
            }
            
            var p = new ViewBase.Params();
            
            // The key matches the {pluginId} placeholder in the path below, so the id becomes part
            // of the path.
            ViewBase.AddTemplateArgument(p, "pluginId", pluginId);
            return ViewBase.FromSchemaObject<NotificationPluginInstance>(this.Client, this.ExchangeForMessage<VMw.notificationPluginInstance>("./api/alertplugins/{pluginId}", HttpMethod.GET, null, p));
        }
        
        /// <summary>
        /// Cancellable lookup of one plugin instance, with pluginId supplied as a template
        /// argument.
        /// </summary>
        [EmitterInfo("Href", "/api/alertplugins/{pluginId}")]
        [EmitterInfo("Operation", "Get")]
        public Task<NotificationPluginInstance> GetAlertPluginInstanceAsync(CancellationToken cancellationToken, string pluginId)
        {
            
            var p = new ViewBase.Params();
            
            ViewBase.AddTemplateArgument(p, "pluginId", pluginId);
            return this.ExchangeForMessageAsync<VMw.notificationPluginInstance>("./api/alertplugins/{pluginId}", HttpMethod.GET, null, p, cancellationToken).ContinueWith<NotificationPluginInstance>((x) => FromSchemaObject<NotificationPluginInstance>(this.Client, x.Result));
        }
        
        /// <summary>
        /// Non-cancellable lookup of one plugin instance. The reply is converted to
        /// NotificationPluginInstance in the continuation.
        /// </summary>
        [EmitterInfo("Href", "/api/alertplugins/{pluginId}")]
        [EmitterInfo("Operation", "Get")]
        public Task<NotificationPluginInstance> GetAlertPluginInstanceAsync(string pluginId)
        {
            
            var p = new ViewBase.Params();
            
            ViewBase.AddTemplateArgument(p, "pluginId", pluginId);
            return this.ExchangeForMessageAsync<VMw.notificationPluginInstance>("./api/alertplugins/{pluginId}", HttpMethod.GET, null, p).ContinueWith<NotificationPluginInstance>((x) => FromSchemaObject<NotificationPluginInstance>(this.Client, x.Result));
        }
        
        /// <summary>
        /// Reads every notification rule with a GET that has no query arguments, so the empty
        /// Params is passed only to satisfy ExchangeForMessage.
        /// </summary>
        [EmitterInfo("Href", "/api/notifications/rules")]
        [EmitterInfo("Operation", "Get")]
        public NotificationRules GetAllNotificationRules()
        {
            var p = new ViewBase.Params();
            
            return ViewBase.FromSchemaObject<NotificationRules>(this.Client, this.ExchangeForMessage<VMw.notificationRules>("./api/notifications/rules", HttpMethod.GET, null, p));
        }
        
        /// <summary>
        /// Cancellable form of the rule listing. The token reaches the exchange but not the
        /// conversion continuation.
        /// </summary>
        [EmitterInfo("Href", "/api/notifications/rules")]
        [EmitterInfo("Operation", "Get")]
        public Task<NotificationRules> GetAllNotificationRulesAsync(CancellationToken cancellationToken)
        {
            var p = new ViewBase.Params();
            
            return this.ExchangeForMessageAsync<VMw.notificationRules>("./api/notifications/rules", HttpMethod.GET, null, p, cancellationToken).ContinueWith<NotificationRules>((x) => FromSchemaObject<NotificationRules>(this.Client, x.Result));
        }
        
        /// <summary>
        /// Non-cancellable form of the rule listing, converting the notificationRules reply once
        /// the exchange completes.
        /// </summary>
        [EmitterInfo("Href", "/api/notifications/rules")]
        [EmitterInfo("Operation", "Get")]
        public Task<NotificationRules> GetAllNotificationRulesAsync()
        {
            var p = new ViewBase.Params();
            
            return this.ExchangeForMessageAsync<VMw.notificationRules>("./api/notifications/rules", HttpMethod.GET, null, p).ContinueWith<NotificationRules>((x) => FromSchemaObject<NotificationRules>(this.Client, x.Result));
        }
    }
}
