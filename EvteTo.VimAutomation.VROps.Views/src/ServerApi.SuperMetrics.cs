using System;
using Spring.Http;
using Spring.Rest.Client;
using System.Threading.Tasks;
using System.Threading;

namespace EvteTo.VimAutomation.VROps.Views
{
    public partial class ServerApi : ViewBase
    {
        /// <summary>
        /// Gets super metrics
        /// </summary>
        /// <param name="id">Filter by ID of a super metric.</param>
        /// <param name="name">Filter by name of a super metric</param>
        /// <param name="page">Index of page in resulting paginated response.<br/> If specified, must be a positive number.<br/> In this case 'pageSize' also must be a number greater than 0.<br/> If not specified then server returns page 0.</param>
        /// <param name="pageSize">Size of result set per page.<br/> If specified, must be a positive number.<br/> In this case 'page' also must be a number greater than or equal to 0.<br/> If not specified then server returns up to 1000 items per page.</param>
        /// <returns><see cref="SuperMetrics"/></returns>
        public async Task<SuperMetrics> GetGetSuperMetricsAsync(string[] id, string[] name, int? page, int? pageSize)
        {
            Params urlParams = new Params();
            // Each filter is added even when the caller passes null, so a missing filter relies on
            // the converter and AddQueryArgument to leave the query clean; both overloads must
            // build the same argument list so that cancellable and non-cancellable calls send
            // identical requests.
            AddQueryArgument(urlParams, "id", ConvertArrayToString(id));
            AddQueryArgument(urlParams, "name", ConvertArrayToString(name));
            // Page and pageSize are nullable so an omitted value lets the server apply its
            // defaults, page 0 and up to 1000 items; per the parameter docs they must be given
            // together, for example page 2 with pageSize 50 returns items 100 to 149.
            AddQueryArgument(urlParams, "page", ConvertToString(page));
            AddQueryArgument(urlParams, "pageSize", ConvertToString(pageSize));
            IRestOperations tempClient = Client;

            // The response is read into the wire schema type first and only then converted, so
            // field names and shapes follow the server's format until FromSchemaObject maps them.
            EvteTo.VimAutomation.VROps.Schema.superMetrics tempOutputObject = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.superMetrics>(
              "./api/supermetrics",
              HttpMethod.GET,
              null,
              urlParams);

            // The client is captured into tempClient before the await and that same instance is
            // handed to the converter, so the returned object is bound to the client in effect
            // when the request started, even if Client is reassigned while the call is in flight.
            return FromSchemaObject<SuperMetrics>(tempClient, tempOutputObject);
        }

        /// <summary>
        /// Gets super metrics
        /// </summary>
        /// <param name="id">Filter by ID of a super metric.</param>
        /// <param name="name">Filter by name of a super metric</param>
        /// <param name="page">Index of page in resulting paginated response.<br/> If specified, must be a positive number.<br/> In this case 'pageSize' also must be a number greater than 0.<br/> If not specified then server returns page 0.</param>
        /// <param name="pageSize">Size of result set per page.<br/> If specified, must be a positive number.<br/> In this case 'page' also must be a number greater than or equal to 0.<br/> If not specified then server returns up to 1000 items per page.</param>
        /// <param name="cancellationToken">The token to monitor for cancellation requests.</param>
        /// <returns><see cref="SuperMetrics"/></returns>
        public async Task<SuperMetrics> GetGetSuperMetricsAsync(string[] id, string[] name, int? page, int? pageSize, CancellationToken cancellationToken)
        {
            Params urlParams = new Params();
            // This overload differs from the one above only in passing the cancellation token to
            // the exchange; keep the query arguments in step with it.
            AddQueryArgument(urlParams, "id", ConvertArrayToString(id));
            AddQueryArgument(urlParams, "name", ConvertArrayToString(name));
            AddQueryArgument(urlParams, "page", ConvertToString(page));
            AddQueryArgument(urlParams, "pageSize", ConvertToString(pageSize));
            IRestOperations tempClient = Client;

            EvteTo.VimAutomation.VROps.Schema.superMetrics tempOutputObject = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.superMetrics>(
              "./api/supermetrics",
              HttpMethod.GET,
              null,
              urlParams,
              cancellationToken);

            return FromSchemaObject<SuperMetrics>(tempClient, tempOutputObject);
        }

        /// <summary>
        /// Creates a new super metric
        /// </summary>
        /// <param name="input">supermetric JSON object</param>
        /// <returns><see cref="SuperMetric"/></returns>
        public async Task<SuperMetric> PostCreateSuperMetricAsync(SuperMetric input)
        {
            Params urlParams = new Params();
            IRestOperations tempClient = Client;

            // The input is converted to the wire schema type inside the call, so the body sent is
            // the schema object, not the library object itself; the server's reply is converted
            // back, so the returned metric can differ from the input, for example by carrying a
            // server-assigned ID.
            EvteTo.VimAutomation.VROps.Schema.superMetric tempOutputObject = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.superMetric>(
              "./api/supermetrics",
              HttpMethod.POST,
              ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.superMetric>(input),
              urlParams);

            return FromSchemaObject<SuperMetric>(tempClient, tempOutputObject);
        }

        /// <summary>
        /// Creates a new super metric
        /// </summary>
        /// <param name="input">supermetric JSON object</param>
        /// <param name="cancellationToken">The token to monitor for cancellation requests.</param>
        /// <returns><see cref="SuperMetric"/></returns>
        public async Task<SuperMetric> PostCreateSuperMetricAsync(SuperMetric input, CancellationToken cancellationToken)
        {
            Params urlParams = new Params();
            IRestOperations tempClient = Client;

            // Same request as the overload above, with cancellation passed through to the
            // exchange.
            EvteTo.VimAutomation.VROps.Schema.superMetric tempOutputObject = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.superMetric>(
              "./api/supermetrics",
              HttpMethod.POST,
              ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.superMetric>(input),
              urlParams,
              cancellationToken);

            return FromSchemaObject<SuperMetric>(tempClient, tempOutputObject);
        }

        /// <summary>
        /// Gets super metric by ID
        /// </summary>
        /// <param name="id">super metric ID</param>
        /// <returns><see cref="SuperMetric"/></returns>
        public async Task<SuperMetric> GetGetSuperMetricAsync(string id)
        {
            // An empty id would collapse the template to "./api/supermetrics/", which is the list
            // endpoint rather than a single item, so both null and empty are rejected before any
            // request is built.
            if (String.IsNullOrEmpty(id))
            {
                throw new ArgumentException("Parameter cannot be null or empty.", "id");
            }
            Params urlParams = new Params();
            // This fills the {id} placeholder in the path template rather than adding a query
            // argument; the path below must keep the exact name "id" for the substitution to
            // match.
            AddTemplateArgument(urlParams, "id", id);
            IRestOperations tempClient = Client;

            EvteTo.VimAutomation.VROps.Schema.superMetric tempOutputObject = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.superMetric>(
              "./api/supermetrics/{id}",
              HttpMethod.GET,
              null,
              urlParams);

            return FromSchemaObject<SuperMetric>(tempClient, tempOutputObject);
        }

        /// <summary>
        /// Gets super metric by ID
        /// </summary>
        /// <param name="id">super metric ID</param>
        /// <param name="cancellationToken">The token to monitor for cancellation requests.</param>
        /// <returns><see cref="SuperMetric"/></returns>
        public async Task<SuperMetric> GetGetSuperMetricAsync(string id, CancellationToken cancellationToken)
        {
            // Checked before any parameter is built, so an invalid id throws synchronously inside
            // the task without contacting the server.
            if (String.IsNullOrEmpty(id))
            {
                throw new ArgumentException("Parameter cannot be null or empty.", "id");
            }
            Params urlParams = new Params();
            AddTemplateArgument(urlParams, "id", id);
            IRestOperations tempClient = Client;

            EvteTo.VimAutomation.VROps.Schema.superMetric tempOutputObject = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.superMetric>(
              "./api/supermetrics/{id}",
              HttpMethod.GET,
              null,
              urlParams,
              cancellationToken);

            return FromSchemaObject<SuperMetric>(tempClient, tempOutputObject);
        }

        /// <summary>
        /// Gets credential instances
        /// </summary>
        /// <param name="id">ID of a credential instance, specified multiple times to query multiple credentials</param>
        /// <param name="adapterKind">Adapter kind of a credential instance, specified multiple times to query multiple credentials</param>
        /// <returns><see cref="CredentialInstances"/></returns>
        public async Task<CredentialInstances> GetGetCredentialInstancesAsync(string[] id, string[] adapterKind)
        {
            Params urlParams = new Params();
            // The id and adapterKind filters are both optional and can be combined; each array is
            // turned into a single string by ConvertArrayToString before it becomes a query
            // argument.
            AddQueryArgument(urlParams, "id", ConvertArrayToString(id));
            AddQueryArgument(urlParams, "adapterKind", ConvertArrayToString(adapterKind));
            IRestOperations tempClient = Client;

            EvteTo.VimAutomation.VROps.Schema.credentialInstances tempOutputObject = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.credentialInstances>(
              "./api/credentials",
              HttpMethod.GET,
              null,
              urlParams);

            return FromSchemaObject<CredentialInstances>(tempClient, tempOutputObject);
        }

        /// <summary>
        /// Gets credential instances
        /// </summary>
        /// <param name="id">ID of a credential instance, specified multiple times to query multiple credentials</param>
        /// <param name="adapterKind">Adapter kind of a credential instance, specified multiple times to query multiple credentials</param>
        /// <param name="cancellationToken">The token to monitor for cancellation requests.</param>
        /// <returns><see cref="CredentialInstances"/></returns>
        public async Task<CredentialInstances> GetGetCredentialInstancesAsync(string[] id, string[] adapterKind, CancellationToken cancellationToken)
        {
            Params urlParams = new Params();
            AddQueryArgument(urlParams, "id", ConvertArrayToString(id));
            AddQueryArgument(urlParams, "adapterKind", ConvertArrayToString(adapterKind));
            IRestOperations tempClient = Client;

            EvteTo.VimAutomation.VROps.Schema.credentialInstances tempOutputObject = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.credentialInstances>(
              "./api/credentials",
              HttpMethod.GET,
              null,
              urlParams,
              cancellationToken);

            return FromSchemaObject<CredentialInstances>(tempClient, tempOutputObject);
        }

        /// <summary>
        /// Creates a new credential instance
        /// </summary>
        /// <param name="input">credential instance JSON object</param>
        /// <returns><see cref="CredentialInstance"/></returns>
        public async Task<CredentialInstance> PostCreateCredentialInstanceAsync(CredentialInstance input)
        {
            Params urlParams = new Params();
            IRestOperations tempClient = Client;

            // Credential objects go through the same schema conversion as super metrics, so the
            // body is the credentialInstance wire type and the result is mapped back with the
            // client captured above.
            EvteTo.VimAutomation.VROps.Schema.credentialInstance tempOutputObject = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.credentialInstance>(
              "./api/credentials",
              HttpMethod.POST,
              ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.credentialInstance>(input),
              urlParams);

            return FromSchemaObject<CredentialInstance>(tempClient, tempOutputObject);
        }

        /// <summary>
        /// Creates a new credential instance
        /// </summary>
        /// <param name="input">credential instance JSON object</param>
        /// <param name="cancellationToken">The token to monitor for cancellation requests.</param>
        /// <returns><see cref="CredentialInstance"/></returns>
        public async Task<CredentialInstance> PostCreateCredentialInstanceAsync(CredentialInstance input, CancellationToken cancellationToken)
        {
            Params urlParams = new Params();
            IRestOperations tempClient = Client;

            // Same request as the overload above, with cancellation passed through to the
            // exchange.
            EvteTo.VimAutomation.VROps.Schema.credentialInstance tempOutputObject = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.credentialInstance>(
              "./api/credentials",
              HttpMethod.POST,
              ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.credentialInstance>(input),
              urlParams,
              cancellationToken);

            return FromSchemaObject<CredentialInstance>(tempClient, tempOutputObject);
        }

    }
}
