/*
 * Wraps REST calls under ./api/resources for reading one resource, its stat keys and its
 * properties, and for turning maintenance mode and monitoring on or off. Every method fills a
 * fresh Params with template or query arguments and passes it, with a relative URL and an HTTP
 * verb, to ExchangeForMessageAsync or ExchangeAsync. The reading methods get back a
 * lowercase-named type, then hand it with this.Client to FromSchemaObject to build the value they
 * return. The writing methods send no body and return nothing. Each operation except
 * getResourceByIdAsync has a twin that differs only by taking a CancellationToken, and every await
 * uses ConfigureAwait(false).
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EvteTo.VimAutomation.VROps.Schema;
using EvteTo.VimAutomation.VROps;
using EvteTo.VimAutomation.VROps.Views;
using Spring.Http;
using Spring.Rest.Client;
using Spring.Http.Converters;

namespace EvteTo.VimAutomation.VROps.Views
{
    public partial class ServerApi : ViewBase
    {
        /// <summary>
        /// Of the methods here, only this one checks its argument: a null or empty id throws
        /// ArgumentException before any request is built. It has no CancellationToken overload.
        /// </summary>
        async public Task<ResourceDto> getResourceByIdAsync(string resourceId)
        {
            if (String.IsNullOrEmpty(resourceId))
            {
                throw new ArgumentException("Parameter cannot be null or empty.", "resourceId");
            }
            Params parameters = new Params();
            // A template argument fills the {resourceId} placeholder in the path rather than
            // adding a query string, so "abc" yields ./api/resources/abc.
            AddTemplateArgument(parameters, @"resourceId", resourceId);
            // The client is read before the await so the same instance is passed to
            // FromSchemaObject along with the response.
            IRestOperations client = this.Client;
            var response = await ExchangeForMessageAsync<resourceDto>("./api/resources/{resourceId}", HttpMethod.GET, null, parameters).ConfigureAwait(false);
            return FromSchemaObject<ResourceDto>(client, response);
        }
        /// <summary>
        /// Both values go out as query arguments without local checks, so how a null or empty
        /// searchstring is sent depends on AddQueryArgument.
        /// </summary>
        async public Task<StatKeyList> getStatKeysOfResourceAsync( string resourceId, string searchstring, CancellationToken cancellationToken  )
        {
            Params parameters = new Params();
            AddQueryArgument(parameters, (@"resourceId"), resourceId);
            AddQueryArgument(parameters, (@"searchstring"), searchstring);
            IRestOperations client = this.Client;
            var response = await ExchangeForMessageAsync<statKeyList>("./api/resources/statkeys", HttpMethod.GET, null, parameters, cancellationToken).ConfigureAwait(false);
            return FromSchemaObject<StatKeyList>(client, response);
        }
        /// <summary>
        /// Same request as the overload above, with no way to cancel it.
        /// </summary>
        async public Task<StatKeyList> getStatKeysOfResourceAsync( string resourceId, string searchstring )
        {
            Params parameters = new Params();
            AddQueryArgument(parameters, (@"resourceId"), resourceId);
            AddQueryArgument(parameters, (@"searchstring"), searchstring);
            IRestOperations client = this.Client;
            var response = await ExchangeForMessageAsync<statKeyList>("./api/resources/statkeys", HttpMethod.GET, null, parameters).ConfigureAwait(false);
            return FromSchemaObject<StatKeyList>(client, response);
        }
        /// <summary>
        /// The token comes first because a params array must be the last parameter, which allows
        /// calls like getProperties(token, "a", "b").
        /// </summary>
        async public Task<ResourcePropertiesList> getProperties(CancellationToken cancellationToken,params string[] resourceId)
        {
            Params parameters = new Params();
            // All ids are merged into a single resourceId query value by ConvertArrayToString, not
            // sent as repeated keys by this method.
            AddQueryArgument(parameters, "resourceId", ConvertArrayToString(resourceId));
            IRestOperations client = this.Client;
            var response = await ExchangeForMessageAsync<resourcePropertiesList>("./api/resources/properties", HttpMethod.GET, null, parameters, cancellationToken).ConfigureAwait(false);
            return FromSchemaObject<ResourcePropertiesList>(client, response);
        }
        async public Task<ResourcePropertiesList> getProperties(params string[] resourceId)
        {
            Params parameters = new Params();
            AddQueryArgument(parameters, "resourceId", ConvertArrayToString(resourceId));
            IRestOperations client = this.Client;
            var response = await ExchangeForMessageAsync<resourcePropertiesList>("./api/resources/properties", HttpMethod.GET, null, parameters).ConfigureAwait(false);
            return FromSchemaObject<ResourcePropertiesList>(client, response);
        }
        /// <summary>
        /// PUT on the maintained path starts maintenance for the given ids, and the nullable
        /// duration is turned into a query value by ConvertToString.
        /// </summary>
        async public Task startMaintenanceMode(CancellationToken cancellationToken, string[] id, int? duration)
        {
            Params parameters = new Params();
            AddQueryArgument(parameters, "id", ConvertArrayToString(id));
            AddQueryArgument(parameters, "duration", ConvertToString(duration));
            await ExchangeAsync(@"./api/resources/maintained", HttpMethod.PUT, null, parameters, cancellationToken).ConfigureAwait(false);
        }
        /// <summary>
        /// Same PUT as above without a cancellation token.
        /// </summary>
        async public Task startMaintenanceMode(string[] id, int? duration)
        {
            Params parameters = new Params();
            AddQueryArgument(parameters, "id", ConvertArrayToString(id));
            AddQueryArgument(parameters, "duration", ConvertToString(duration));
            await ExchangeAsync(@"./api/resources/maintained", HttpMethod.PUT, null, parameters).ConfigureAwait(false);
        }
        /// <summary>
        /// Sends DELETE to the same path that startMaintenanceMode sends PUT to, so only the verb
        /// selects stopping over starting.
        /// </summary>
        async public Task stopMaintenanceMode(CancellationToken cancellationToken, string[] id)
        {
            Params parameters = new Params();
            AddQueryArgument(parameters, "id", ConvertArrayToString(id));
            await ExchangeAsync(@"./api/resources/maintained", HttpMethod.DELETE, null, parameters, cancellationToken).ConfigureAwait(false);
        }
        /// <summary>
        /// Same DELETE as above with no token.
        /// </summary>
        async public Task stopMaintenanceMode(string[] id)
        {
            Params parameters = new Params();
            AddQueryArgument(parameters, "id", ConvertArrayToString(id));
            await ExchangeAsync(@"./api/resources/maintained", HttpMethod.DELETE, null, parameters).ConfigureAwait(false);
        }
        /// <summary>
        /// Resource ids and adapter ids go as two separate query values; this and startMonitoring
        /// differ only in the final path segment.
        /// </summary>
        async public Task stopMonitoring(CancellationToken cancellationToken, string[] id, string[] adapterId)
        {
            Params parameters = new Params();
            AddQueryArgument(parameters, "id", ConvertArrayToString(id));
            AddQueryArgument(parameters, "adapterId", ConvertArrayToString(adapterId));
            await ExchangeAsync(@"./api/resources/monitoringstate/stop", HttpMethod.PUT, null, parameters, cancellationToken).ConfigureAwait(false);
        }
        /// <summary>
        /// Same as the cancellable stopMonitoring overload above.
        /// </summary>
        async public Task stopMonitoring(string[] id, string[] adapterId)
        {
            Params parameters = new Params();
            AddQueryArgument(parameters, "id", ConvertArrayToString(id));
            AddQueryArgument(parameters, "adapterId", ConvertArrayToString(adapterId));
            await ExchangeAsync(@"./api/resources/monitoringstate/stop", HttpMethod.PUT, null, parameters).ConfigureAwait(false);
        }
        /// <summary>
        /// Mirrors stopMonitoring but targets the start segment with the same PUT and parameters.
        /// </summary>
        async public Task startMonitoring(CancellationToken cancellationToken, string[] id, string[] adapterId)
        {
            Params parameters = new Params();
            AddQueryArgument(parameters, "id", ConvertArrayToString(id));
            AddQueryArgument(parameters, "adapterId", ConvertArrayToString(adapterId));
            await ExchangeAsync(@"./api/resources/monitoringstate/start", HttpMethod.PUT, null, parameters, cancellationToken).ConfigureAwait(false);
        }
        /// <summary>
        /// Same as the cancellable startMonitoring overload above.
        /// </summary>
        async public Task startMonitoring(string[] id, string[] adapterId)
        {
            Params parameters = new Params();
            AddQueryArgument(parameters, "id", ConvertArrayToString(id));
            AddQueryArgument(parameters, "adapterId", ConvertArrayToString(adapterId));
            await ExchangeAsync(@"./api/resources/monitoringstate/start", HttpMethod.PUT, null, parameters).ConfigureAwait(false);
        }
    }
}
