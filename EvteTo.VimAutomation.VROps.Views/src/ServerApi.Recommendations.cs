/*
 * Wraps REST endpoints for credentials, recommendations and credential kinds as async methods on
 * the view's server API. Every method follows the same pipeline: build a Params set, add
 * path-template or query arguments, and await ExchangeForMessageAsync with a relative path, an
 * HTTP verb and an optional body. The response arrives as a lowercase schema type and is mapped by
 * FromSchemaObject, together with the Client, into the matching public view type. Each endpoint
 * has a pair of overloads that differ only in whether a CancellationToken is forwarded to the
 * exchange.
 */
namespace EvteTo.VimAutomation.VROps.Views
{
    using Spring.Http;
    using Spring.Rest.Client;
    using EvteTo.VimAutomation.VROps.Schema;

    public partial class ServerApi : ViewBase
    {
        /// <summary>
        /// Gets credentials
        /// </summary>
        /// <param name="id">The credential id</param>
        /// <returns>The credential</returns>
        /// <exception cref="System.ArgumentException">id is null</exception> 
        public async System.Threading.Tasks.Task<CredentialInstance> getCredentialAsync(string id)
        {
            // IsNullOrEmpty rejects both null and "" before any request is built, so the {id}
            // placeholder in the path is never filled with an empty segment; whitespace-only ids
            // still pass.
            if (string.IsNullOrEmpty(id))
            {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "id");
            }
            Params urlVariables = new Params();
            // A template argument replaces the {id} placeholder inside the path rather than being
            // appended as a query parameter.
            AddTemplateArgument(urlVariables, "id", id);

            // The client is read once, before the await, and that same instance is later handed to
            // FromSchemaObject along with the response.
            IRestOperations httpClient = Client;
            // The body is null for this GET. ConfigureAwait(false) lets the continuation resume
            // without the caller's synchronization context.
            var result = await ExchangeForMessageAsync<credentialInstance>("./api/credentials/{id}", HttpMethod.GET, null, urlVariables).ConfigureAwait(false);
            // FromSchemaObject turns the wire-level credentialInstance into the CredentialInstance
            // view type returned to callers.
            return FromSchemaObject<CredentialInstance>(httpClient, result);
        }

        /// <summary>
        /// Gets credentials
        /// </summary>
        /// <param name="id">The credential id</param>
        /// <returns>The credential</returns>
        /// <exception cref="System.ArgumentException">id is null</exception> 
        public async System.Threading.Tasks.Task<CredentialInstance> getCredentialAsync(string id, System.Threading.CancellationToken cancellationToken)
        {
            if (string.IsNullOrEmpty(id))
            {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "id");
            }
            Params urlVariables = new Params();
            AddTemplateArgument(urlVariables, "id", id);

            IRestOperations httpClient = Client;
            // Identical to the token-less overload except that the token is passed to the
            // exchange, so cancelling it can end the pending request.
            var result = await ExchangeForMessageAsync<credentialInstance>("./api/credentials/{id}", HttpMethod.GET, null, urlVariables, cancellationToken).ConfigureAwait(false);
            return FromSchemaObject<CredentialInstance>(httpClient, result);
        }
        /// <summary>
        /// Gets the list of recommendations
        /// </summary>
        public async System.Threading.Tasks.Task<Recommendations> getRecommendationsAsync(string[] id, string targetAdapterKind, string targetResourceKind)
        {
            Params urlVariables = new Params();
            // The whole id array is collapsed by ConvertArrayToString into a single value under
            // one "id" query key, not one key per element.
            AddQueryArgument(urlVariables, "id", ConvertArrayToString<string>(id));
            // The adapter kind and resource kind filters travel as separate query arguments
            // alongside the id value.
            AddQueryArgument(urlVariables, "targetAdapterKind", targetAdapterKind);
            AddQueryArgument(urlVariables, "targetResourceKind", targetResourceKind);

            IRestOperations httpClient = Client;
            // This list call and the POST below share the "./api/recommendations" path and differ
            // only in HTTP method.
            var result = await ExchangeForMessageAsync<recommendations>("./api/recommendations", HttpMethod.GET, null, urlVariables).ConfigureAwait(false);
            return FromSchemaObject<Recommendations>(httpClient, result);
        }
        /// <summary>
        /// Gets the list of recommendations
        /// </summary>
        public async System.Threading.Tasks.Task<Recommendations> getRecommendationsAsync(string[] id, string targetAdapterKind, string targetResourceKind, System.Threading.CancellationToken cancellationToken)
        {
            Params urlVariables = new Params();
            AddQueryArgument(urlVariables, "id", ConvertArrayToString<string>(id));
            AddQueryArgument(urlVariables, "targetAdapterKind", targetAdapterKind);
            AddQueryArgument(urlVariables, "targetResourceKind", targetResourceKind);

            IRestOperations httpClient = Client;
            var result = await ExchangeForMessageAsync<recommendations>("./api/recommendations", HttpMethod.GET, null, urlVariables, cancellationToken).ConfigureAwait(false);
            return FromSchemaObject<Recommendations>(httpClient, result);
        }
        /// <summary>
        /// Creates a recommendation from input and returns the server's response converted back to
        /// the view type; input is not checked here before conversion.
        /// </summary>
        public async System.Threading.Tasks.Task<Recommendation> postRecommendationsAsync(Recommendation input)
        {
            Params urlVariables = new Params();

            IRestOperations httpClient = Client;
            // ToSchemaObject maps the view object to the schema type used as the POST body.
            // urlVariables stays empty because this path has no placeholders or query.
            var result = await ExchangeForMessageAsync<recommendation>("./api/recommendations", HttpMethod.POST, ToSchemaObject<recommendation>(input), urlVariables).ConfigureAwait(false);
            return FromSchemaObject<Recommendation>(httpClient, result);
        }
        public async System.Threading.Tasks.Task<Recommendation> postRecommendationsAsync(Recommendation input, System.Threading.CancellationToken cancellationToken)
        {
            Params urlVariables = new Params();

            IRestOperations httpClient = Client;
            // Same POST as the overload above, with the token also forwarded to the exchange.
            var result = await ExchangeForMessageAsync<recommendation>("./api/recommendations", HttpMethod.POST, ToSchemaObject<recommendation>(input), urlVariables, cancellationToken).ConfigureAwait(false);
            return FromSchemaObject<Recommendation>(httpClient, result);
        }
        /// <exception cref="System.ArgumentException">id is null</exception> 
        public async System.Threading.Tasks.Task<Recommendation> getRecommendationAsync(string id)
        {
            // Uses the same null-or-empty guard as getCredentialAsync, so an empty id fails before
            // any network call.
            if (string.IsNullOrEmpty(id))
            {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "id");
            }
            Params urlVariables = new Params();
            AddTemplateArgument(urlVariables, "id", id);

            IRestOperations httpClient = Client;
            // The {id} segment selects a single recommendation, while the same path without it is
            // used for the list and create calls.
            var result = await ExchangeForMessageAsync<recommendation>("./api/recommendations/{id}", HttpMethod.GET, null, urlVariables).ConfigureAwait(false);
            return FromSchemaObject<Recommendation>(httpClient, result);
        }
        /// <exception cref="System.ArgumentException">id is null</exception> 
        public async System.Threading.Tasks.Task<Recommendation> getRecommendationAsync(string id, System.Threading.CancellationToken cancellationToken)
        {
            if (string.IsNullOrEmpty(id))
            {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "id");
            }
            Params urlVariables = new Params();
            AddTemplateArgument(urlVariables, "id", id);

            IRestOperations httpClient = Client;
            // Same single-item fetch as the overload above, with the token also forwarded to the
            // exchange.
            var result = await ExchangeForMessageAsync<recommendation>("./api/recommendations/{id}", HttpMethod.GET, null, urlVariables, cancellationToken).ConfigureAwait(false);
            return FromSchemaObject<Recommendation>(httpClient, result);
        }
        /// <summary>
        /// Fetches credential kinds, passing the adapterKind array as one query argument.
        /// </summary>
        public async System.Threading.Tasks.Task<CredentialTypes> getCredentialKindsAsync(string[] adapterKind)
        {
            Params urlVariables = new Params();
            // As with recommendation ids, the array becomes one query value through
            // ConvertArrayToString.
            AddQueryArgument(urlVariables, "adapterKind", ConvertArrayToString<string>(adapterKind));

            IRestOperations httpClient = Client;
            var result = await ExchangeForMessageAsync<credentialTypes>("./api/credentialkinds", HttpMethod.GET, null, urlVariables).ConfigureAwait(false);
            return FromSchemaObject<CredentialTypes>(httpClient, result);
        }
        public async System.Threading.Tasks.Task<CredentialTypes> getCredentialKindsAsync(string[] adapterKind, System.Threading.CancellationToken cancellationToken)
        {
            Params urlVariables = new Params();
            AddQueryArgument(urlVariables, "adapterKind", ConvertArrayToString<string>(adapterKind));

            IRestOperations httpClient = Client;
            var result = await ExchangeForMessageAsync<credentialTypes>("./api/credentialkinds", HttpMethod.GET, null, urlVariables, cancellationToken).ConfigureAwait(false);
            // The response is mapped into CredentialTypes in the same way as the token-less
            // overload.
            return FromSchemaObject<CredentialTypes>(httpClient, result);
        }

    }
}
