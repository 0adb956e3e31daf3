/*
 * Exposes, as async methods on the partial ServerApi class, REST calls for resources tied to an
 * adapter kind or an adapter instance, plus a bulk statistics query. Each method first checks its
 * required path key, then gathers query and path-template arguments in a new Params object. It
 * calls ExchangeForMessageAsync with a relative URL, an HTTP verb, an optional body and those
 * arguments, then maps the schema-typed reply to a public type with FromSchemaObject. The only
 * state it shares is the inherited Client, which each call reads once. The overloads that take a
 * CancellationToken repeat the same steps and pass the token on to the exchange.
 */
using Spring.Rest.Client;
using Spring.Http;
using EvteTo.VimAutomation.VROps.Schema;
using System.Threading.Tasks;
namespace EvteTo.VimAutomation.VROps.Views
{
    using System;
    using System.Threading;

    
    public partial class ServerApi : ViewBase 
    {
        
        
        /// <summary>
        ///No documentation.
        /// </summary>
        public async Task<ResourceDtoList> GetResourcesByAdapterKindAsync(
                 string adapterKindKey,
                 Nullable<System.Int32> page,
                 Nullable<System.Int32> pageSize
            ) {
            
            // Both null and empty keys are rejected here, before any Params is built, so a bad key
            // never reaches the network.
            if (String.IsNullOrEmpty(adapterKindKey)) {
                // The second argument names the offending parameter, so callers can see which
                // input failed.
                throw new ArgumentException("Parameter cannot be null or empty.", "adapterKindKey" );
            }
            
            // A new Params is made for each call, so arguments from one request never carry over
            // to the next.
            Params _params_ = new Params();
            // page and pageSize are nullable and go through ConvertToString whether or not they
            // hold a value; what a null becomes is decided there.
            AddQueryArgument(_params_, "page", ConvertToString(page) );
            AddQueryArgument(_params_, "pageSize", ConvertToString(pageSize) );
            // The argument name matches the {adapterKindKey} placeholder in the path passed to the
            // exchange below, so renaming only one side would leave them out of step.
            AddTemplateArgument(_params_, "adapterKindKey", adapterKindKey );
            // Client is read once, before the await, and that same instance is given to
            // FromSchemaObject, so the reply is mapped with the client that was current when the
            // request began.
            var _client_ = Client;
            // This is a GET with a null body, and the reply is read as the lowercase schema type
            // resourceDtoList rather than the public ResourceDtoList this method returns.
            var _result_ = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.resourceDtoList>("./api/adapterkinds/{adapterKindKey}/resources",HttpMethod.GET, null, _params_  );
            // FromSchemaObject turns the schema reply into the public ResourceDtoList handed back
            // to the caller.
            return FromSchemaObject<ResourceDtoList>(_client_, _result_ );
        }
        
        
        /// <summary>
        ///No documentation.
        /// </summary>
        public async Task<ResourceDto> AddResourceWithAdapterKindAsync(
                            
                 string adapterKindKey, 
                 ResourceDto input
                            ) {
            
            // The same null-or-empty guard as the GET above runs before the input is converted or
            // sent.
            if (String.IsNullOrEmpty(adapterKindKey)) {
                throw new ArgumentException("Parameter cannot be null or empty.", "adapterKindKey" );
            }
            
            Params _params_ = new Params();
            AddTemplateArgument(_params_, "adapterKindKey", adapterKindKey );
            var _client_ = Client;
            // ToSchemaObject converts the public input into the schema resourceDto that is sent as
            // the POST body; this path puts resources before adapterkinds, the reverse of the GET
            // path.
            var _result_ = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.resourceDto>("./api/resources/adapterkinds/{adapterKindKey}",HttpMethod.POST, ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.resourceDto>(input ), _params_ );
            // The created resource comes back as a schema resourceDto and is mapped to a public
            // ResourceDto.
            return FromSchemaObject<ResourceDto>(_client_, _result_ );
        }

            
        /// <summary>
        ///No documentation.
        /// </summary>
        public async Task<ResourceDto> AddResourceWithAdapterKindAsync(
                            
                 string adapterKindKey, 
                 ResourceDto input
                            , CancellationToken cancellationToken) {
            
            if (String.IsNullOrEmpty(adapterKindKey)) {
                throw new ArgumentException("Parameter cannot be null or empty.", "adapterKindKey" );
            }
            
            Params _params_ = new Params();
            AddTemplateArgument(_params_, "adapterKindKey", adapterKindKey );
            var _client_ = Client;
            // This is the same exchange as in the overload above, with the token passed as the
            // last argument so that cancelling it can end the request.
            var _result_ = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.resourceDto>("./api/resources/adapterkinds/{adapterKindKey}",HttpMethod.POST, ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.resourceDto>(input ), _params_ , cancellationToken);
            return FromSchemaObject<ResourceDto>(_client_, _result_ );
        }

        
        /// <summary>
        ///No documentation.
        /// </summary>
        public async Task<ResourceDto> AddResourceOfAdapterKindOfAdapterInstanceAsync(
                            
                 string adapterInstanceId, 
                 ResourceDto input
                            ) {
            
            // Here the required key is the adapter instance id rather than an adapter kind key.
            if (String.IsNullOrEmpty(adapterInstanceId)) {
                throw new ArgumentException("Parameter cannot be null or empty.", "adapterInstanceId" );
            }
            
            Params _params_ = new Params();
            AddTemplateArgument(_params_, "adapterInstanceId", adapterInstanceId );
            var _client_ = Client;
            // This posts to the adapter-instance path instead of the adapter-kind path, while the
            // body and reply use the same resourceDto types as AddResourceWithAdapterKindAsync.
            var _result_ = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.resourceDto>("./api/resources/adapters/{adapterInstanceId}",HttpMethod.POST, ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.resourceDto>(input ), _params_ );
            return FromSchemaObject<ResourceDto>(_client_, _result_ );
        }

            
        /// <summary>
        ///No documentation.
        /// </summary>
        public async Task<ResourceDto> AddResourceOfAdapterKindOfAdapterInstanceAsync(
                            
                 string adapterInstanceId, 
                 ResourceDto input
                            , CancellationToken cancellationToken) {
            
            if (String.IsNullOrEmpty(adapterInstanceId)) {
                throw new ArgumentException("Parameter cannot be null or empty.", "adapterInstanceId" );
            }
            
            Params _params_ = new Params();
            AddTemplateArgument(_params_, "adapterInstanceId", adapterInstanceId );
            var _client_ = Client;
            // This matches the overload without a token except that cancellationToken is passed on
            // to the exchange.
            var _result_ = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.resourceDto>("./api/resources/adapters/{adapterInstanceId}",HttpMethod.POST, ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.resourceDto>(input ), _params_ , cancellationToken);
            return FromSchemaObject<ResourceDto>(_client_, _result_ );
        }

        
        /// <summary>
        ///No documentation.
        /// </summary>
        public async Task<ResourcesStats> GetStatsForResourcesAsync(
                 Nullable<System.Int64> begin,
                 Nullable<System.Boolean> dt,
                 Nullable<System.Int64> end,
                 Nullable<System.Int32> intervalQuantifier,
                 string intervalType,
                 Nullable<System.Int32> latestMaxSamples,
                 string[] resourceId,
                 string rollUpType,
                 string[] statKey
            ) {
            
            // No argument is checked here, because every filter is optional and all nine are added
            // as query arguments.
            Params _params_ = new Params();
            // The nullable scalars begin, dt, end, intervalQuantifier and latestMaxSamples each go
            // through ConvertToString first.
            AddQueryArgument(_params_, "begin", ConvertToString(begin) );
            AddQueryArgument(_params_, "dt", ConvertToString(dt) );
            AddQueryArgument(_params_, "end", ConvertToString(end) );
            AddQueryArgument(_params_, "intervalQuantifier", ConvertToString(intervalQuantifier) );
            // intervalType and rollUpType are already strings, so they are added without any
            // conversion.
            AddQueryArgument(_params_, "intervalType", intervalType );
            AddQueryArgument(_params_, "latestMaxSamples", ConvertToString(latestMaxSamples) );
            // ConvertArrayToString collapses the resourceId array into the single value passed to
            // AddQueryArgument, and the statKey array is handled the same way two lines below.
            AddQueryArgument(_params_, "resourceId", ConvertArrayToString(resourceId)  );
            AddQueryArgument(_params_, "rollUpType", rollUpType );
            AddQueryArgument(_params_, "statKey", ConvertArrayToString(statKey)  );
            var _client_ = Client;
            // This is a GET with no body, and the reply is read as the schema type resourcesStats
            // before being mapped.
            var _result_ = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.resourcesStats>("./api/resources/stats",HttpMethod.GET, null, _params_  );
            return FromSchemaObject<ResourcesStats>(_client_, _result_ );
        }

            
        /// <summary>
        ///No documentation.
        /// </summary>
        public async Task<ResourcesStats> GetStatsForResourcesAsync(
                 Nullable<System.Int64> begin,
                 Nullable<System.Boolean> dt,
                 Nullable<System.Int64> end,
                 Nullable<System.Int32> intervalQuantifier,
                 string intervalType,
                 Nullable<System.Int32> latestMaxSamples,
                 string[] resourceId,
                 string rollUpType,
                 string[] statKey
                            , CancellationToken cancellationToken) {
            
            // The nine arguments are added in the same order as in the overload without a token,
            // so the two build the same query.
            Params _params_ = new Params();
            AddQueryArgument(_params_, "begin", ConvertToString(begin) );
            AddQueryArgument(_params_, "dt", ConvertToString(dt) );
            AddQueryArgument(_params_, "end", ConvertToString(end) );
            AddQueryArgument(_params_, "intervalQuantifier", ConvertToString(intervalQuantifier) );
            AddQueryArgument(_params_, "intervalType", intervalType );
            AddQueryArgument(_params_, "latestMaxSamples", ConvertToString(latestMaxSamples) );
            AddQueryArgument(_params_, "resourceId", ConvertArrayToString(resourceId)  );
            AddQueryArgument(_params_, "rollUpType", rollUpType );
            AddQueryArgument(_params_, "statKey", ConvertArrayToString(statKey)  );
            var _client_ = Client;
            // The only difference from the other overload is that cancellationToken is passed on
            // to the exchange.
            var _result_ = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.resourcesStats>("./api/resources/stats",HttpMethod.GET, null, _params_ , cancellationToken);
            return FromSchemaObject<ResourcesStats>(_client_, _result_ );
        }
    }
}
