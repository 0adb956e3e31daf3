/*
 * Async wrappers for the resource statistics and single-resource GET endpoints of the REST service
 * this view talks to. Each method builds its own Params, fills it from the arguments, and sends a
 * body-less GET to a relative path through the ViewBase exchange helper. It then turns the schema
 * object it gets back into the matching view type, tied to Client. Calls share no state besides
 * what the base class holds. The stats/latest, stats/topn and single-resource methods come in
 * pairs that differ only in whether a CancellationToken reaches the exchange.
 */
namespace EvteTo.VimAutomation.VROps.Views
{
    using System;
    using Spring.Http;
    using Spring.Http.Converters;
    using Schema = EvteTo.VimAutomation.VROps.Schema;
    using Spring.Rest.Client;
    using System.Threading.Tasks;
    using System.Threading;
    
    /// <summary>
    /// ServerApi view.
    /// </summary>
    /// <remarks>
    /// Automatically generated.
    /// </remarks>
    public partial class ServerApi : ViewBase
    {
        #region Async

        /// <summary>
        /// ./api/resources/stats
        /// </summary>
        public async Task<EvteTo.VimAutomation.VROps.Views.ResourcesStats> ResourcesStatsGetAsync(System.Nullable<long> begin = null, System.Nullable<bool> dt = null, System.Nullable<long> end = null, System.Nullable<int> intervalQuantifier = null, string intervalType = null, System.Nullable<int> latestMaxSamples = null, string[] resourceId = null, string rollUpType = null, string[] statKey = null)
        {
            // A new Params is built per call, so arguments from one request never carry into
            // another, even when calls run at the same time.
            Params __params__ = new Params();
            // Nullable numbers and flags go through ConvertToString before being added as query
            // arguments; string arguments such as intervalType are passed through as they are.
            AddQueryArgument(__params__, "begin", ConvertToString(begin));
            AddQueryArgument(__params__, "dt", ConvertToString(dt));
            AddQueryArgument(__params__, "end", ConvertToString(end));
            AddQueryArgument(__params__, "intervalQuantifier", ConvertToString(intervalQuantifier));
            AddQueryArgument(__params__, "intervalType", intervalType);
            AddQueryArgument(__params__, "latestMaxSamples", ConvertToString(latestMaxSamples));
            // Array arguments such as resourceId and statKey go through ConvertArrayToString, so
            // several ids or keys can be sent under one query name.
            AddQueryArgument(__params__, "resourceId", ConvertArrayToString(resourceId));
            AddQueryArgument(__params__, "rollUpType", rollUpType);
            AddQueryArgument(__params__, "statKey", ConvertArrayToString(statKey));
            // The GET carries no body (null), and the reply is read as Schema.resourcesStats.
            // ConfigureAwait(false) lets the continuation run without returning to the caller's
            // synchronization context.
            var __result__ = await ExchangeForMessageAsync<Schema.resourcesStats>("./api/resources/stats", HttpMethod.GET, null, __params__).ConfigureAwait(false);
            // The raw schema result is wrapped as the view type, with Client passed along to the
            // new object.
            return FromSchemaObject<EvteTo.VimAutomation.VROps.Views.ResourcesStats>(Client, __result__);
        }

        /// <summary>
        /// ./api/resources/stats/latest
        /// </summary>
        public async Task<EvteTo.VimAutomation.VROps.Views.ResourcesStats> ResourcesStatsLatestGetAsync(System.Nullable<int> maxSamples = null, string[] resourceId = null, string[] statKey = null)
        {
            // This overload takes no token. When a caller leaves out the token, C# overload
            // resolution prefers it over the token overload below, because this one needs no
            // default filled in for a missing parameter.
            Params __params__ = new Params();
            AddQueryArgument(__params__, "maxSamples", ConvertToString(maxSamples));
            AddQueryArgument(__params__, "resourceId", ConvertArrayToString(resourceId));
            AddQueryArgument(__params__, "statKey", ConvertArrayToString(statKey));
            // Same response shape as the stats query above, but against the latest path, and only
            // maxSamples, resourceId and statKey are sent.
            var __result__ = await ExchangeForMessageAsync<Schema.resourcesStats>("./api/resources/stats/latest", HttpMethod.GET, null, __params__).ConfigureAwait(false);
            return FromSchemaObject<EvteTo.VimAutomation.VROps.Views.ResourcesStats>(Client, __result__);
        }

        /// <summary>
        /// ./api/resources/stats/latest
        /// </summary>
        public async Task<EvteTo.VimAutomation.VROps.Views.ResourcesStats> ResourcesStatsLatestGetAsync(System.Nullable<int> maxSamples = null, string[] resourceId = null, string[] statKey = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            Params __params__ = new Params();
            AddQueryArgument(__params__, "maxSamples", ConvertToString(maxSamples));
            AddQueryArgument(__params__, "resourceId", ConvertArrayToString(resourceId));
            AddQueryArgument(__params__, "statKey", ConvertArrayToString(statKey));
            // Identical to the token-free overload apart from forwarding cancellationToken to the
            // exchange, so a cancelled token can end the request.
            var __result__ = await ExchangeForMessageAsync<Schema.resourcesStats>("./api/resources/stats/latest", HttpMethod.GET, null, __params__, cancellationToken).ConfigureAwait(false);
            return FromSchemaObject<EvteTo.VimAutomation.VROps.Views.ResourcesStats>(Client, __result__);
        }

        /// <summary>
        /// ./api/resources/stats/topn
        /// </summary>
        public async Task<EvteTo.VimAutomation.VROps.Views.ResourceStatGroupList> ResourcesStatsTopNGetAsync(System.Nullable<long> begin = null, System.Nullable<bool> dt = null, System.Nullable<long> end = null, string groupBy = null, System.Nullable<int> intervalQuantifier = null, string intervalType = null, System.Nullable<int> latestMaxSamples = null, string[] resourceId = null, string rollUpType = null, string sortOrder = null, string[] statKey = null, System.Nullable<int> topN = null)
        {
            // The top-N query sends the same time-window and roll-up arguments as the stats query,
            // plus groupBy, sortOrder and topN.
            Params __params__ = new Params();
            AddQueryArgument(__params__, "begin", ConvertToString(begin));
            AddQueryArgument(__params__, "dt", ConvertToString(dt));
            AddQueryArgument(__params__, "end", ConvertToString(end));
            AddQueryArgument(__params__, "groupBy", groupBy);
            AddQueryArgument(__params__, "intervalQuantifier", ConvertToString(intervalQuantifier));
            AddQueryArgument(__params__, "intervalType", intervalType);
            AddQueryArgument(__params__, "latestMaxSamples", ConvertToString(latestMaxSamples));
            AddQueryArgument(__params__, "resourceId", ConvertArrayToString(resourceId));
            AddQueryArgument(__params__, "rollUpType", rollUpType);
            AddQueryArgument(__params__, "sortOrder", sortOrder);
            AddQueryArgument(__params__, "statKey", ConvertArrayToString(statKey));
            AddQueryArgument(__params__, "topN", ConvertToString(topN));
            // Here the reply is read as Schema.resourceStatGroupList rather than resourcesStats,
            // and it is mapped to ResourceStatGroupList.
            var __result__ = await ExchangeForMessageAsync<Schema.resourceStatGroupList>("./api/resources/stats/topn", HttpMethod.GET, null, __params__).ConfigureAwait(false);
            return FromSchemaObject<EvteTo.VimAutomation.VROps.Views.ResourceStatGroupList>(Client, __result__);
        }

        /// <summary>
        /// ./api/resources/stats/topn
        /// </summary>
        public async Task<EvteTo.VimAutomation.VROps.Views.ResourceStatGroupList> ResourcesStatsTopNGetAsync(System.Nullable<long> begin = null, System.Nullable<bool> dt = null, System.Nullable<long> end = null, string groupBy = null, System.Nullable<int> intervalQuantifier = null, string intervalType = null, System.Nullable<int> latestMaxSamples = null, string[] resourceId = null, string rollUpType = null, string sortOrder = null, string[] statKey = null, System.Nullable<int> topN = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Token overload of the top-N query; its argument list must stay in step with the
            // overload above when either is changed.
            Params __params__ = new Params();
            AddQueryArgument(__params__, "begin", ConvertToString(begin));
            AddQueryArgument(__params__, "dt", ConvertToString(dt));
            AddQueryArgument(__params__, "end", ConvertToString(end));
            AddQueryArgument(__params__, "groupBy", groupBy);
            AddQueryArgument(__params__, "intervalQuantifier", ConvertToString(intervalQuantifier));
            AddQueryArgument(__params__, "intervalType", intervalType);
            AddQueryArgument(__params__, "latestMaxSamples", ConvertToString(latestMaxSamples));
            AddQueryArgument(__params__, "resourceId", ConvertArrayToString(resourceId));
            AddQueryArgument(__params__, "rollUpType", rollUpType);
            AddQueryArgument(__params__, "sortOrder", sortOrder);
            AddQueryArgument(__params__, "statKey", ConvertArrayToString(statKey));
            AddQueryArgument(__params__, "topN", ConvertToString(topN));
            // cancellationToken is the only difference from the token-free top-N call.
            var __result__ = await ExchangeForMessageAsync<Schema.resourceStatGroupList>("./api/resources/stats/topn", HttpMethod.GET, null, __params__, cancellationToken).ConfigureAwait(false);
            return FromSchemaObject<EvteTo.VimAutomation.VROps.Views.ResourceStatGroupList>(Client, __result__);
        }

        /// <summary>
        /// ./api/resources/{resourceId}
        /// </summary>
        public async Task<EvteTo.VimAutomation.VROps.Views.ResourceDto> ResourceGetAsync(string resourceId)
        {
            // The check runs before any request is built, so a null or empty id fails at once with
            // an ArgumentException naming resourceId, and nothing is sent.
            if (string.IsNullOrEmpty(resourceId)) 
                throw new ArgumentException("Parameter cannot be null or empty.", "resourceId");

            Params __params__ = new Params();
            // The id is added as a template argument, matching the {resourceId} placeholder in the
            // path below, rather than as a query argument.
            AddTemplateArgument(__params__, "resourceId", resourceId);
            // The reply is read as Schema.resourceDto and then mapped to ResourceDto on the next
            // line.
            var __result__ = await ExchangeForMessageAsync<Schema.resourceDto>("./api/resources/{resourceId}", HttpMethod.GET, null, __params__).ConfigureAwait(false);
            return FromSchemaObject<EvteTo.VimAutomation.VROps.Views.ResourceDto>(Client, __result__);
        }

        /// <summary>
        /// ./api/resources/{resourceId}
        /// </summary>
        public async Task<EvteTo.VimAutomation.VROps.Views.ResourceDto> ResourceGetAsync(string resourceId, CancellationToken cancellationToken)
        {
            // Same guard as the token-free overload: a null or empty id throws before the token is
            // ever used.
            if (string.IsNullOrEmpty(resourceId)) 
                throw new ArgumentException("Parameter cannot be null or empty.", "resourceId");

            Params __params__ = new Params();
            AddTemplateArgument(__params__, "resourceId", resourceId);
            // Forwards cancellationToken; otherwise this matches the token-free single-resource
            // fetch step for step.
            var __result__ = await ExchangeForMessageAsync<Schema.resourceDto>("./api/resources/{resourceId}", HttpMethod.GET, null, __params__, cancellationToken).ConfigureAwait(false);
            return FromSchemaObject<EvteTo.VimAutomation.VROps.Views.ResourceDto>(Client, __result__);
        }


        #endregion
    }
}
