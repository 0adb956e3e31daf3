/*
 * Wraps the resource-listing, resource-creation and resource-statistics endpoints of a REST server
 * behind typed C# methods, using the IRestOperations client handed to ViewBase. Every request
 * method follows one path: it fills a new Params with query arguments and, where the path has a
 * placeholder, a template argument. It then passes the Params, a relative path and an HTTP verb to
 * ExchangeForMessage or ExchangeForMessageAsync, typed with a lower-case schema class. The reply
 * goes with Client to FromSchemaObject, which yields the matching capitalised view class. Each
 * endpoint comes as a blocking method, an async overload taking a CancellationToken first, and an
 * async overload without one that passes CancellationToken.None. The POST methods also convert
 * their ResourceDto input into a resourceDto schema object that is sent as the request body.
 */
namespace EvteTo.VimAutomation.VROps.Views
{
    using EvteTo.VimAutomation.VROps.Schema;
    using System.IO;

    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Spring.Rest.Client;
    

    public partial class ServerApi : ViewBase
    {
        /// <summary>
        /// Only hands the REST client to ViewBase. This part of the class declares no fields, so
        /// every request method below works from a fresh local Params plus whatever the base set
        /// up.
        /// </summary>
        public ServerApi(IRestOperations client) : base(client)
        {         }
        
        /// <summary>
        /// Overrides the parameterless conversion so that asking this view for a schema form of
        /// itself always throws InvalidDataException with the type name ServerApi, so the view
        /// itself is never turned into a request body. The generic
        /// ToSchemaObject&lt;resourceDto&gt;(input) used by the POST methods is a different
        /// overload and is not affected by this override.
        /// </summary>
        protected override object ToSchemaObject()
        {
            throw new InvalidDataException(string.Format("Cannot serialize an object of type {0}.", "ServerApi"));
        }
        
        /// <summary>
        /// Lists resources matching any combination of 23 optional filters, all defaulting to null,
        /// and returns one page as ResourceDtoList. The C# parameters adapterKindKey and
        /// resourceKindKey are sent under the query names adapterKind and resourceKind. The async
        /// overloads name those parameters adapterKind and resourceKind, so callers using named
        /// arguments must use different names for the blocking and the async forms.
        /// </summary>
        [EmitterInfo("Href", "/api/resources")]
        [EmitterInfo("Operation", "Get")]
        public ResourceDtoList GetResources(string[] name = default(string[]), string[] regex = default(string[]), string[] adapterKindKey = default(string[]), string[] resourceKindKey = default(string[]), string[] collectorName = default(string[]), int[] collectorId = default(int[]), string[] maintenanceScheduleId = default(string[]), string[] adapterInstanceId = default(string[]), long? recentlyAdded = default(long?), string[] resourceState = default(string[]), string[] resourceStatus = default(string[]), string[] resourceHealth = default(string[]), string[] parentId = default(string[]), string[] credentialId = default(string[]), string[] resourceId = default(string[]), string propertyName = default(string), string propertyValue = default(string), string statKey = default(string), double? statKeyLowerBound = default(double?), double? statKeyUpperBound = default(double?), bool? statKeyInclusive = default(bool?), int? page = default(int?), int? pageSize = default(int?))
        {
            // A new Params is built per call and holds every argument for this one request, so
            // concurrent calls on the same view never mix their filters.
            Params curParams = new Params();
            
            // Array filters go through ConvertArrayToString and then a single AddQueryArgument
            // call. For example, name = {"a", "b"} produces one "name" argument built from both
            // strings, not two separate arguments.
            AddQueryArgument(curParams, "name", ConvertArrayToString(name));
            AddQueryArgument(curParams, "regex", ConvertArrayToString(regex));
            // The parameter adapterKindKey is sent under the query name adapterKind; renaming the
            // string literal changes what the server receives, while renaming the parameter only
            // affects callers.
            AddQueryArgument(curParams, "adapterKind", ConvertArrayToString(adapterKindKey));
            AddQueryArgument(curParams, "resourceKind", ConvertArrayToString(resourceKindKey));
            AddQueryArgument(curParams, "collectorName", ConvertArrayToString(collectorName));
            // collectorId is the only int[] filter, yet it uses the same ConvertArrayToString
            // helper as the string arrays, so that helper has to accept int arrays as well.
            AddQueryArgument(curParams, "collectorId", ConvertArrayToString(collectorId));
            AddQueryArgument(curParams, "maintenanceScheduleId", ConvertArrayToString(maintenanceScheduleId));
            AddQueryArgument(curParams, "adapterInstanceId", ConvertArrayToString(adapterInstanceId));
            // Nullable scalars such as the long? recentlyAdded go through ConvertToString instead
            // of the array helper. The same holds for both stat bounds, statKeyInclusive, page and
            // pageSize.
            AddQueryArgument(curParams, "recentlyAdded", ConvertToString(recentlyAdded));
            AddQueryArgument(curParams, "resourceState", ConvertArrayToString(resourceState));
            AddQueryArgument(curParams, "resourceStatus", ConvertArrayToString(resourceStatus));
            AddQueryArgument(curParams, "resourceHealth", ConvertArrayToString(resourceHealth));
            AddQueryArgument(curParams, "parentId", ConvertArrayToString(parentId));
            AddQueryArgument(curParams, "credentialId", ConvertArrayToString(credentialId));
            AddQueryArgument(curParams, "resourceId", ConvertArrayToString(resourceId));
            // propertyName, propertyValue and statKey are plain strings and are passed to
            // AddQueryArgument without any conversion step.
            AddQueryArgument(curParams, "propertyName", propertyName);
            AddQueryArgument(curParams, "propertyValue", propertyValue);
            AddQueryArgument(curParams, "statKey", statKey);
            // The double? bounds and the bool? statKeyInclusive are sent as three independent
            // arguments. Nothing here checks that the lower bound is below the upper one or that
            // statKey is supplied with them; for example, lower 10 and upper 5 are both sent
            // unchanged.
            AddQueryArgument(curParams, "statKeyLowerBound", ConvertToString(statKeyLowerBound));
            AddQueryArgument(curParams, "statKeyUpperBound", ConvertToString(statKeyUpperBound));
            AddQueryArgument(curParams, "statKeyInclusive", ConvertToString(statKeyInclusive));
            // Paging values are forwarded as given, with no default and no range check here. For
            // example, page -1 is converted and added like any other int.
            AddQueryArgument(curParams, "page", ConvertToString(page));
            AddQueryArgument(curParams, "pageSize", ConvertToString(pageSize));

            // Sends GET to ./api/resources with a null body and reads the reply as the schema type
            // resourceDtoList. FromSchemaObject then builds the ResourceDtoList view from it using
            // Client. The path string is the Href attribute value with a leading dot.
            return FromSchemaObject<ResourceDtoList>(Client, ExchangeForMessage<resourceDtoList>("./api/resources", Spring.Http.HttpMethod.GET, null, curParams));
        }
        
        /// <summary>
        /// Same request as GetResources, but awaited and cancellable. cancellationToken must come
        /// first because C# requires required parameters before optional ones, which keeps the
        /// optional filters usable positionally after it.
        /// </summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/resources")]
        public async Task<ResourceDtoList> GetResourcesAsync(CancellationToken cancellationToken, string[] name = default(string[]), string[] regex = default(string[]), string[] adapterKind = default(string[]), string[] resourceKind = default(string[]), string[] collectorName = default(string[]), int[] collectorId = default(int[]), string[] maintenanceScheduleId = default(string[]), string[] adapterInstanceId = default(string[]), long? recentlyAdded = default(long?), string[] resourceState = default(string[]), string[] resourceStatus = default(string[]), string[] resourceHealth = default(string[]), string[] parentId = default(string[]), string[] credentialId = default(string[]), string[] resourceId = default(string[]), string propertyName = default(string), string propertyValue = default(string), string statKey = default(string), double? statKeyLowerBound = default(double?), double? statKeyUpperBound = default(double?), bool? statKeyInclusive = default(bool?), int? page = default(int?), int? pageSize = default(int?))
        {
            // Each of the three GetResources overloads builds its query list separately, so adding
            // or renaming a filter means editing all three.
            Params curParams = new Params();
            
            AddQueryArgument(curParams, "name", ConvertArrayToString(name));
            AddQueryArgument(curParams, "regex", ConvertArrayToString(regex));
            // Here the parameter is already named adapterKind, unlike the blocking method, but the
            // query name sent is the same.
            AddQueryArgument(curParams, "adapterKind", ConvertArrayToString(adapterKind));
            AddQueryArgument(curParams, "resourceKind", ConvertArrayToString(resourceKind));
            AddQueryArgument(curParams, "collectorName", ConvertArrayToString(collectorName));
            AddQueryArgument(curParams, "collectorId", ConvertArrayToString(collectorId));
            AddQueryArgument(curParams, "maintenanceScheduleId", ConvertArrayToString(maintenanceScheduleId));
            AddQueryArgument(curParams, "adapterInstanceId", ConvertArrayToString(adapterInstanceId));
            AddQueryArgument(curParams, "recentlyAdded", ConvertToString(recentlyAdded));
            AddQueryArgument(curParams, "resourceState", ConvertArrayToString(resourceState));
            AddQueryArgument(curParams, "resourceStatus", ConvertArrayToString(resourceStatus));
            AddQueryArgument(curParams, "resourceHealth", ConvertArrayToString(resourceHealth));
            AddQueryArgument(curParams, "parentId", ConvertArrayToString(parentId));
            AddQueryArgument(curParams, "credentialId", ConvertArrayToString(credentialId));
            AddQueryArgument(curParams, "resourceId", ConvertArrayToString(resourceId));
            AddQueryArgument(curParams, "propertyName", propertyName);
            AddQueryArgument(curParams, "propertyValue", propertyValue);
            AddQueryArgument(curParams, "statKey", statKey);
            AddQueryArgument(curParams, "statKeyLowerBound", ConvertToString(statKeyLowerBound));
            AddQueryArgument(curParams, "statKeyUpperBound", ConvertToString(statKeyUpperBound));
            AddQueryArgument(curParams, "statKeyInclusive", ConvertToString(statKeyInclusive));
            AddQueryArgument(curParams, "page", ConvertToString(page));
            AddQueryArgument(curParams, "pageSize", ConvertToString(pageSize));

            // FromSchemaObject runs only after the awaited exchange completes. Any exception from
            // the exchange propagates from this await and skips the conversion.
            return FromSchemaObject<ResourceDtoList>(Client, await ExchangeForMessageAsync<resourceDtoList>(cancellationToken, "./api/resources", Spring.Http.HttpMethod.GET, null, curParams));
        }
        
        /// <summary>
        /// Token-less async form; it repeats the full query building instead of delegating to the
        /// token overload.
        /// </summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/resources")]
        public async Task<ResourceDtoList> GetResourcesAsync(string[] name = default(string[]), string[] regex = default(string[]), string[] adapterKind = default(string[]), string[] resourceKind = default(string[]), string[] collectorName = default(string[]), int[] collectorId = default(int[]), string[] maintenanceScheduleId = default(string[]), string[] adapterInstanceId = default(string[]), long? recentlyAdded = default(long?), string[] resourceState = default(string[]), string[] resourceStatus = default(string[]), string[] resourceHealth = default(string[]), string[] parentId = default(string[]), string[] credentialId = default(string[]), string[] resourceId = default(string[]), string propertyName = default(string), string propertyValue = default(string), string statKey = default(string), double? statKeyLowerBound = default(double?), double? statKeyUpperBound = default(double?), bool? statKeyInclusive = default(bool?), int? page = default(int?), int? pageSize = default(int?))
        {
            Params curParams = new Params();
            
            AddQueryArgument(curParams, "name", ConvertArrayToString(name));
            AddQueryArgument(curParams, "regex", ConvertArrayToString(regex));
            AddQueryArgument(curParams, "adapterKind", ConvertArrayToString(adapterKind));
            AddQueryArgument(curParams, "resourceKind", ConvertArrayToString(resourceKind));
            AddQueryArgument(curParams, "collectorName", ConvertArrayToString(collectorName));
            AddQueryArgument(curParams, "collectorId", ConvertArrayToString(collectorId));
            AddQueryArgument(curParams, "maintenanceScheduleId", ConvertArrayToString(maintenanceScheduleId));
            AddQueryArgument(curParams, "adapterInstanceId", ConvertArrayToString(adapterInstanceId));
            AddQueryArgument(curParams, "recentlyAdded", ConvertToString(recentlyAdded));
            AddQueryArgument(curParams, "resourceState", ConvertArrayToString(resourceState));
            AddQueryArgument(curParams, "resourceStatus", ConvertArrayToString(resourceStatus));
            AddQueryArgument(curParams, "resourceHealth", ConvertArrayToString(resourceHealth));
            AddQueryArgument(curParams, "parentId", ConvertArrayToString(parentId));
            AddQueryArgument(curParams, "credentialId", ConvertArrayToString(credentialId));
            AddQueryArgument(curParams, "resourceId", ConvertArrayToString(resourceId));
            AddQueryArgument(curParams, "propertyName", propertyName);
            AddQueryArgument(curParams, "propertyValue", propertyValue);
            AddQueryArgument(curParams, "statKey", statKey);
            AddQueryArgument(curParams, "statKeyLowerBound", ConvertToString(statKeyLowerBound));
            AddQueryArgument(curParams, "statKeyUpperBound", ConvertToString(statKeyUpperBound));
            AddQueryArgument(curParams, "statKeyInclusive", ConvertToString(statKeyInclusive));
            AddQueryArgument(curParams, "page", ConvertToString(page));
            AddQueryArgument(curParams, "pageSize", ConvertToString(pageSize));

            // Passing CancellationToken.None means this request cannot be cancelled by the caller;
            // the overload taking a token is the cancellable one.
            return FromSchemaObject<ResourceDtoList>(Client, await ExchangeForMessageAsync<resourceDtoList>(CancellationToken.None, "./api/resources", Spring.Http.HttpMethod.GET, null, curParams));
        }
        
        /// <summary>
        /// Lists resources of one adapter kind. The kind goes into the URL path rather than the
        /// query, so only the two paging values become query arguments.
        /// </summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/adapterkinds/{adapterKindKey}/resources")]
        public ResourceDtoList GetResourcesWithAdapterKind(string adapterKindKey, int? page = default(int?), int? pageSize = default(int?))
        {
            // Null and "" throw ArgumentException naming adapterKindKey before any Params is
            // built, so no request is sent. A whitespace-only key such as " " passes IsNullOrEmpty
            // and is passed on unchanged.
            if (string.IsNullOrEmpty(adapterKindKey)) {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "adapterKindKey");
            }
            
            Params curParams = new Params();
            
            AddQueryArgument(curParams, "page", ConvertToString(page));
            AddQueryArgument(curParams, "pageSize", ConvertToString(pageSize));
            
            // Binds the key to the {adapterKindKey} placeholder in the path string below; the name
            // given here is the placeholder's name. For example, a key "KindA" is meant to fill
            // that path segment.
            AddTemplateArgument(curParams, "adapterKindKey", adapterKindKey);

            // GET with a null body; the resourceDtoList reply is mapped to ResourceDtoList exactly
            // as in GetResources.
            return FromSchemaObject<ResourceDtoList>(Client, ExchangeForMessage<resourceDtoList>("./api/adapterkinds/{adapterKindKey}/resources", Spring.Http.HttpMethod.GET, null, curParams));
        }
        
        /// <summary>
        /// Cancellable async form; the paging and template arguments are built as in the blocking
        /// method and the caller's token goes to the exchange.
        /// </summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/adapterkinds/{adapterKindKey}/resources")]
        public async Task<ResourceDtoList> GetResourcesWithAdapterKindAsync(CancellationToken cancellationToken, string adapterKindKey, int? page = default(int?), int? pageSize = default(int?))
        {
            Params curParams = new Params();
            
            AddQueryArgument(curParams, "page", ConvertToString(page));
            AddQueryArgument(curParams, "pageSize", ConvertToString(pageSize));
            
            AddTemplateArgument(curParams, "adapterKindKey", adapterKindKey);

            return FromSchemaObject<ResourceDtoList>(Client, await ExchangeForMessageAsync<resourceDtoList>(cancellationToken, "./api/adapterkinds/{adapterKindKey}/resources", Spring.Http.HttpMethod.GET, null, curParams));
        }
        
        /// <summary>
        /// Token-less async form; it applies the same null-or-empty check on adapterKindKey as the
        /// blocking method before building Params.
        /// </summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/adapterkinds/{adapterKindKey}/resources")]
        public async Task<ResourceDtoList> GetResourcesWithAdapterKindAsync(string adapterKindKey, int? page = default(int?), int? pageSize = default(int?))
        {
            if (string.IsNullOrEmpty(adapterKindKey)) {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "adapterKindKey");
            }
            
            Params curParams = new Params();
            
            AddQueryArgument(curParams, "page", ConvertToString(page));
            AddQueryArgument(curParams, "pageSize", ConvertToString(pageSize));
            
            AddTemplateArgument(curParams, "adapterKindKey", adapterKindKey);

            // With CancellationToken.None, this request runs until the exchange itself finishes or
            // fails.
            return FromSchemaObject<ResourceDtoList>(Client, await ExchangeForMessageAsync<resourceDtoList>(CancellationToken.None, "./api/adapterkinds/{adapterKindKey}/resources", Spring.Http.HttpMethod.GET, null, curParams));
        }
        
        /// <summary>
        /// Creates a resource under the adapter kind named in the path by POSTing input as the
        /// body. The server's reply is returned as a ResourceDto view.
        /// </summary>
        [EmitterInfo("Operation", "Post")]
        [EmitterInfo("Href", "/api/resources/adapterkinds/{adapterKindKey}")]
        public ResourceDto CreateResourceUsingAdapterKind(string adapterKindKey, ResourceDto input)
        {
            // Only the key is checked; input is not inspected here and goes straight to
            // ToSchemaObject<resourceDto>.
            if (string.IsNullOrEmpty(adapterKindKey)) {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "adapterKindKey");
            }
            
            Params curParams = new Params();
            
            // This POST sends only a template argument and no query arguments.
            AddTemplateArgument(curParams, "adapterKindKey", adapterKindKey);

            // The body is the generic ToSchemaObject<resourceDto>(input), which converts the view
            // to its schema form before sending. The reply travels the opposite way, so the
            // returned ResourceDto is built from the server's answer.
            return FromSchemaObject<ResourceDto>(Client, ExchangeForMessage<resourceDto>("./api/resources/adapterkinds/{adapterKindKey}", Spring.Http.HttpMethod.POST, ToSchemaObject<resourceDto>(input), curParams));
        }
        
        /// <summary>
        /// Cancellable async form; the path, template argument and body are built as in the
        /// blocking method.
        /// </summary>
        [EmitterInfo("Operation", "Post")]
        [EmitterInfo("Href", "/api/resources/adapterkinds/{adapterKindKey}")]
        public async Task<ResourceDto> CreateResourceUsingAdapterKindAsync(CancellationToken cancellationToken, string adapterKindKey, ResourceDto input)
        {
            Params curParams = new Params();
            
            AddTemplateArgument(curParams, "adapterKindKey", adapterKindKey);

            // The body conversion is evaluated as an argument, so it runs before
            // ExchangeForMessageAsync is called. If the conversion throws, no request is made.
            return FromSchemaObject<ResourceDto>(Client, await ExchangeForMessageAsync<resourceDto>(cancellationToken, "./api/resources/adapterkinds/{adapterKindKey}", Spring.Http.HttpMethod.POST, ToSchemaObject<resourceDto>(input), curParams));
        }
        
        /// <summary>
        /// Token-less async form with the same adapterKindKey check as the blocking method.
        /// </summary>
        [EmitterInfo("Operation", "Post")]
        [EmitterInfo("Href", "/api/resources/adapterkinds/{adapterKindKey}")]
        public async Task<ResourceDto> CreateResourceUsingAdapterKindAsync(string adapterKindKey, ResourceDto input)
        {
            if (string.IsNullOrEmpty(adapterKindKey)) {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "adapterKindKey");
            }
            
            Params curParams = new Params();
            
            AddTemplateArgument(curParams, "adapterKindKey", adapterKindKey);

            return FromSchemaObject<ResourceDto>(Client, await ExchangeForMessageAsync<resourceDto>(CancellationToken.None, "./api/resources/adapterkinds/{adapterKindKey}", Spring.Http.HttpMethod.POST, ToSchemaObject<resourceDto>(input), curParams));
        }
        
        /// <summary>
        /// Works like CreateResourceUsingAdapterKind, but the target is one adapter instance. The
        /// id fills {adapterInstanceId} in a different path, and the check names adapterInstanceId
        /// in its exception.
        /// </summary>
        [EmitterInfo("Operation", "Post")]
        [EmitterInfo("Href", "/api/resources/adapters/{adapterInstanceId}")]
        public ResourceDto CreateResourceUsingAdapterInstance(string adapterInstanceId, ResourceDto input)
        {
            // Null or "" throws before Params or the body are built. For example, a null
            // adapterInstanceId never reaches ToSchemaObject, and no POST is sent.
            if (string.IsNullOrEmpty(adapterInstanceId)) {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "adapterInstanceId");
            }
            
            Params curParams = new Params();
            
            AddTemplateArgument(curParams, "adapterInstanceId", adapterInstanceId);

            // POST to ./api/resources/adapters/{adapterInstanceId} with the converted input as the
            // body; the resourceDto reply is turned into a ResourceDto.
            return FromSchemaObject<ResourceDto>(Client, ExchangeForMessage<resourceDto>("./api/resources/adapters/{adapterInstanceId}", Spring.Http.HttpMethod.POST, ToSchemaObject<resourceDto>(input), curParams));
        }
        
        /// <summary>
        /// Cancellable async form of the adapter-instance create, building its path and body in the
        /// same way.
        /// </summary>
        [EmitterInfo("Operation", "Post")]
        [EmitterInfo("Href", "/api/resources/adapters/{adapterInstanceId}")]
        public async Task<ResourceDto> CreateResourceUsingAdapterInstanceAsync(CancellationToken cancellationToken, string adapterInstanceId, ResourceDto input)
        {
            Params curParams = new Params();
            
            AddTemplateArgument(curParams, "adapterInstanceId", adapterInstanceId);

            return FromSchemaObject<ResourceDto>(Client, await ExchangeForMessageAsync<resourceDto>(cancellationToken, "./api/resources/adapters/{adapterInstanceId}", Spring.Http.HttpMethod.POST, ToSchemaObject<resourceDto>(input), curParams));
        }
        
        /// <summary>
        /// Token-less async form; it checks adapterInstanceId like the blocking method.
        /// </summary>
        [EmitterInfo("Operation", "Post")]
        [EmitterInfo("Href", "/api/resources/adapters/{adapterInstanceId}")]
        public async Task<ResourceDto> CreateResourceUsingAdapterInstanceAsync(string adapterInstanceId, ResourceDto input)
        {
            if (string.IsNullOrEmpty(adapterInstanceId)) {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "adapterInstanceId");
            }
            
            Params curParams = new Params();
            
            AddTemplateArgument(curParams, "adapterInstanceId", adapterInstanceId);

            // CancellationToken.None, so the caller cannot cancel this POST once it starts.
            return FromSchemaObject<ResourceDto>(Client, await ExchangeForMessageAsync<resourceDto>(CancellationToken.None, "./api/resources/adapters/{adapterInstanceId}", Spring.Http.HttpMethod.POST, ToSchemaObject<resourceDto>(input), curParams));
        }
        
        /// <summary>
        /// Fetches statistics for a set of resources over a time range and returns them as
        /// ResourcesStats. All nine arguments are optional query arguments. Nothing here checks
        /// that begin precedes end or that the interval fields are given together.
        /// </summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/resources/stats")]
        public ResourcesStats GetStatsOfResources(long? begin = default(long?), bool? dt = default(bool?), long? end = default(long?), int? intervalQuantifier = default(int?), string intervalType = default(string), int? latestMaxSamples = default(int?), string[] resourceId = default(string[]), string rollUpType = default(string), string[] statKey = default(string[]))
        {
            Params curParams = new Params();
            
            // begin and end are long? values, sent through ConvertToString exactly as given, with
            // no unit or time-zone conversion applied in this method.
            AddQueryArgument(curParams, "begin", ConvertToString(begin));
            // dt is a bool? that is converted like the other scalars; null and false are passed to
            // ConvertToString as distinct values.
            AddQueryArgument(curParams, "dt", ConvertToString(dt));
            AddQueryArgument(curParams, "end", ConvertToString(end));
            AddQueryArgument(curParams, "intervalQuantifier", ConvertToString(intervalQuantifier));
            // intervalType and rollUpType are free strings passed unconverted. No enum restricts
            // them here, so any spelling reaches the query.
            AddQueryArgument(curParams, "intervalType", intervalType);
            AddQueryArgument(curParams, "latestMaxSamples", ConvertToString(latestMaxSamples));
            // Each array becomes one query argument. For example, two resource ids and three stat
            // keys lead to two AddQueryArgument calls, not five.
            AddQueryArgument(curParams, "resourceId", ConvertArrayToString(resourceId));
            AddQueryArgument(curParams, "rollUpType", rollUpType);
            AddQueryArgument(curParams, "statKey", ConvertArrayToString(statKey));

            // GET to ./api/resources/stats with a null body; the reply is read as resourcesStats
            // and mapped to ResourcesStats.
            return FromSchemaObject<ResourcesStats>(Client, ExchangeForMessage<resourcesStats>("./api/resources/stats", Spring.Http.HttpMethod.GET, null, curParams));
        }
        
        /// <summary>
        /// Cancellable async form; its query building is a separate copy of the blocking method's
        /// nine steps.
        /// </summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/resources/stats")]
        public async Task<ResourcesStats> GetStatsOfResourcesAsync(CancellationToken cancellationToken, long? begin = default(long?), bool? dt = default(bool?), long? end = default(long?), int? intervalQuantifier = default(int?), string intervalType = default(string), int? latestMaxSamples = default(int?), string[] resourceId = default(string[]), string rollUpType = default(string), string[] statKey = default(string[]))
        {
            Params curParams = new Params();
            
            AddQueryArgument(curParams, "begin", ConvertToString(begin));
            AddQueryArgument(curParams, "dt", ConvertToString(dt));
            AddQueryArgument(curParams, "end", ConvertToString(end));
            AddQueryArgument(curParams, "intervalQuantifier", ConvertToString(intervalQuantifier));
            AddQueryArgument(curParams, "intervalType", intervalType);
            AddQueryArgument(curParams, "latestMaxSamples", ConvertToString(latestMaxSamples));
            AddQueryArgument(curParams, "resourceId", ConvertArrayToString(resourceId));
            AddQueryArgument(curParams, "rollUpType", rollUpType);
            AddQueryArgument(curParams, "statKey", ConvertArrayToString(statKey));

            return FromSchemaObject<ResourcesStats>(Client, await ExchangeForMessageAsync<resourcesStats>(cancellationToken, "./api/resources/stats", Spring.Http.HttpMethod.GET, null, curParams));
        }
        
        /// <summary>
        /// Token-less async form that passes CancellationToken.None to the exchange.
        /// </summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/resources/stats")]
        public async Task<ResourcesStats> GetStatsOfResourcesAsync(long? begin = default(long?), bool? dt = default(bool?), long? end = default(long?), int? intervalQuantifier = default(int?), string intervalType = default(string), int? latestMaxSamples = default(int?), string[] resourceId = default(string[]), string rollUpType = default(string), string[] statKey = default(string[]))
        {
            Params curParams = new Params();
            
            AddQueryArgument(curParams, "begin", ConvertToString(begin));
            AddQueryArgument(curParams, "dt", ConvertToString(dt));
            AddQueryArgument(curParams, "end", ConvertToString(end));
            AddQueryArgument(curParams, "intervalQuantifier", ConvertToString(intervalQuantifier));
            AddQueryArgument(curParams, "intervalType", intervalType);
            AddQueryArgument(curParams, "latestMaxSamples", ConvertToString(latestMaxSamples));
            AddQueryArgument(curParams, "resourceId", ConvertArrayToString(resourceId));
            AddQueryArgument(curParams, "rollUpType", rollUpType);
            AddQueryArgument(curParams, "statKey", ConvertArrayToString(statKey));

            return FromSchemaObject<ResourcesStats>(Client, await ExchangeForMessageAsync<resourcesStats>(CancellationToken.None, "./api/resources/stats", Spring.Http.HttpMethod.GET, null, curParams));
        }
        
        /// <summary>
        /// Builds the same nine query arguments in the same order as GetStatsOfResources. It sends
        /// them with GET to the same path and converts the reply to ResourcesStats the same way. A
        /// change made to one of these two methods is not picked up by the other.
        /// </summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/resources/stats")]
        public ResourcesStats GetStatsOfResourcesCSV(long? begin = default(long?), bool? dt = default(bool?), long? end = default(long?), int? intervalQuantifier = default(int?), string intervalType = default(string), int? latestMaxSamples = default(int?), string[] resourceId = default(string[]), string rollUpType = default(string), string[] statKey = default(string[]))
        {
            Params curParams = new Params();
            
            AddQueryArgument(curParams, "begin", ConvertToString(begin));
            AddQueryArgument(curParams, "dt", ConvertToString(dt));
            AddQueryArgument(curParams, "end", ConvertToString(end));
            AddQueryArgument(curParams, "intervalQuantifier", ConvertToString(intervalQuantifier));
            AddQueryArgument(curParams, "intervalType", intervalType);
            AddQueryArgument(curParams, "latestMaxSamples", ConvertToString(latestMaxSamples));
            AddQueryArgument(curParams, "resourceId", ConvertArrayToString(resourceId));
            AddQueryArgument(curParams, "rollUpType", rollUpType);
            AddQueryArgument(curParams, "statKey", ConvertArrayToString(statKey));

            // The reply is read as resourcesStats, just as in the range query above.
            return FromSchemaObject<ResourcesStats>(Client, ExchangeForMessage<resourcesStats>("./api/resources/stats", Spring.Http.HttpMethod.GET, null, curParams));
        }
        
        /// <summary>
        /// Cancellable async counterpart of GetStatsOfResourcesCSV, with the caller's token passed
        /// to the exchange.
        /// </summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/resources/stats")]
        public async Task<ResourcesStats> GetStatsOfResourcesCSVAsync(CancellationToken cancellationToken, long? begin = default(long?), bool? dt = default(bool?), long? end = default(long?), int? intervalQuantifier = default(int?), string intervalType = default(string), int? latestMaxSamples = default(int?), string[] resourceId = default(string[]), string rollUpType = default(string), string[] statKey = default(string[]))
        {
            Params curParams = new Params();
            
            AddQueryArgument(curParams, "begin", ConvertToString(begin));
            AddQueryArgument(curParams, "dt", ConvertToString(dt));
            AddQueryArgument(curParams, "end", ConvertToString(end));
            AddQueryArgument(curParams, "intervalQuantifier", ConvertToString(intervalQuantifier));
            AddQueryArgument(curParams, "intervalType", intervalType);
            AddQueryArgument(curParams, "latestMaxSamples", ConvertToString(latestMaxSamples));
            AddQueryArgument(curParams, "resourceId", ConvertArrayToString(resourceId));
            AddQueryArgument(curParams, "rollUpType", rollUpType);
            AddQueryArgument(curParams, "statKey", ConvertArrayToString(statKey));

            return FromSchemaObject<ResourcesStats>(Client, await ExchangeForMessageAsync<resourcesStats>(cancellationToken, "./api/resources/stats", Spring.Http.HttpMethod.GET, null, curParams));
        }
        
        /// <summary>
        /// Token-less async counterpart, passing CancellationToken.None.
        /// </summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/resources/stats")]
        public async Task<ResourcesStats> GetStatsOfResourcesCSVAsync(long? begin = default(long?), bool? dt = default(bool?), long? end = default(long?), int? intervalQuantifier = default(int?), string intervalType = default(string), int? latestMaxSamples = default(int?), string[] resourceId = default(string[]), string rollUpType = default(string), string[] statKey = default(string[]))
        {
            Params curParams = new Params();
            
            AddQueryArgument(curParams, "begin", ConvertToString(begin));
            AddQueryArgument(curParams, "dt", ConvertToString(dt));
            AddQueryArgument(curParams, "end", ConvertToString(end));
            AddQueryArgument(curParams, "intervalQuantifier", ConvertToString(intervalQuantifier));
            AddQueryArgument(curParams, "intervalType", intervalType);
            AddQueryArgument(curParams, "latestMaxSamples", ConvertToString(latestMaxSamples));
            AddQueryArgument(curParams, "resourceId", ConvertArrayToString(resourceId));
            AddQueryArgument(curParams, "rollUpType", rollUpType);
            AddQueryArgument(curParams, "statKey", ConvertArrayToString(statKey));

            return FromSchemaObject<ResourcesStats>(Client, await ExchangeForMessageAsync<resourcesStats>(CancellationToken.None, "./api/resources/stats", Spring.Http.HttpMethod.GET, null, curParams));
        }
        
        /// <summary>
        /// Fetches the most recent samples of the given stat keys for the given resources. This
        /// method neither limits nor checks maxSamples; for example, 0 or -1 is converted and sent
        /// as is.
        /// </summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/resources/stats/latest")]
        public ResourcesStats GetLatestStatsOfResources(int? maxSamples = default(int?), string[] resourceId = default(string[]), string[] statKey = default(string[]))
        {
            Params curParams = new Params();
            
            AddQueryArgument(curParams, "maxSamples", ConvertToString(maxSamples));
            // resourceId and statKey each become a single query argument through
            // ConvertArrayToString, just as in the range query.
            AddQueryArgument(curParams, "resourceId", ConvertArrayToString(resourceId));
            AddQueryArgument(curParams, "statKey", ConvertArrayToString(statKey));

            // GET to ./api/resources/stats/latest with a null body, using the same reply and view
            // types as the range query.
            return FromSchemaObject<ResourcesStats>(Client, ExchangeForMessage<resourcesStats>("./api/resources/stats/latest", Spring.Http.HttpMethod.GET, null, curParams));
        }
        
        /// <summary>
        /// Cancellable async form; the three query arguments are built as in the blocking method.
        /// </summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/resources/stats/latest")]
        public async Task<ResourcesStats> GetLatestStatsOfResourcesAsync(CancellationToken cancellationToken, int? maxSamples = default(int?), string[] resourceId = default(string[]), string[] statKey = default(string[]))
        {
            Params curParams = new Params();
            
            AddQueryArgument(curParams, "maxSamples", ConvertToString(maxSamples));
            AddQueryArgument(curParams, "resourceId", ConvertArrayToString(resourceId));
            AddQueryArgument(curParams, "statKey", ConvertArrayToString(statKey));

            return FromSchemaObject<ResourcesStats>(Client, await ExchangeForMessageAsync<resourcesStats>(cancellationToken, "./api/resources/stats/latest", Spring.Http.HttpMethod.GET, null, curParams));
        }
        
        /// <summary>
        /// Token-less async form, passing CancellationToken.None.
        /// </summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/resources/stats/latest")]
        public async Task<ResourcesStats> GetLatestStatsOfResourcesAsync(int? maxSamples = default(int?), string[] resourceId = default(string[]), string[] statKey = default(string[]))
        {
            Params curParams = new Params();
            
            AddQueryArgument(curParams, "maxSamples", ConvertToString(maxSamples));
            AddQueryArgument(curParams, "resourceId", ConvertArrayToString(resourceId));
            AddQueryArgument(curParams, "statKey", ConvertArrayToString(statKey));

            return FromSchemaObject<ResourcesStats>(Client, await ExchangeForMessageAsync<resourcesStats>(CancellationToken.None, "./api/resources/stats/latest", Spring.Http.HttpMethod.GET, null, curParams));
        }
        
        /// <summary>
        /// Uses the same query, path and reply type as GetLatestStatsOfResources, so the two
        /// methods have to be kept in step by hand.
        /// </summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/resources/stats/latest")]
        public ResourcesStats GetLatestStatsOfResourcesCSV(int? maxSamples = default(int?), string[] resourceId = default(string[]), string[] statKey = default(string[]))
        {
            Params curParams = new Params();
            
            AddQueryArgument(curParams, "maxSamples", ConvertToString(maxSamples));
            AddQueryArgument(curParams, "resourceId", ConvertArrayToString(resourceId));
            AddQueryArgument(curParams, "statKey", ConvertArrayToString(statKey));

            return FromSchemaObject<ResourcesStats>(Client, ExchangeForMessage<resourcesStats>("./api/resources/stats/latest", Spring.Http.HttpMethod.GET, null, curParams));
        }
        
        /// <summary>
        /// Cancellable async counterpart of GetLatestStatsOfResourcesCSV.
        /// </summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/resources/stats/latest")]
        public async Task<ResourcesStats> GetLatestStatsOfResourcesCSVAsync(CancellationToken cancellationToken, int? maxSamples = default(int?), string[] resourceId = default(string[]), string[] statKey = default(string[]))
        {
            Params curParams = new Params();
            
            AddQueryArgument(curParams, "maxSamples", ConvertToString(maxSamples));
            AddQueryArgument(curParams, "resourceId", ConvertArrayToString(resourceId));
            AddQueryArgument(curParams, "statKey", ConvertArrayToString(statKey));

            // Awaits with the caller's token; FromSchemaObject runs only once the exchange has
            // completed.
            return FromSchemaObject<ResourcesStats>(Client, await ExchangeForMessageAsync<resourcesStats>(cancellationToken, "./api/resources/stats/latest", Spring.Http.HttpMethod.GET, null, curParams));
        }
    }


}
