namespace EvteTo.VimAutomation.VROps.Views {
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Runtime.CompilerServices;
    using Spring.Http;
    using Spring.Http.Converters;
    using Spring.Rest.Client;

    public partial class ServerApi : ViewBase
    {

        /// <summary>
        /// <para>Returns information about the specified user group.</para>
        /// </summary>
        /// <param name="id"><para>The ID of the resource.</para></param>
        /// <para>Produces: application/json, application/vnd.evteto.v-ops+json, application/xml</para>
        public async Task<Usergroup> GetUserGroupById(string id)
        {
            // Checked before any request is built: a null or empty id would leave the {id}
            // placeholder blank and address the user group collection rather than one group. The
            // check runs when the method is first called, before any await.
            if (String.IsNullOrEmpty(id))
            {
                throw new ArgumentException("Parameter cannot be null or empty.", "id");
            }

            Params uriParams = new Params();
            // The name "id" must match the {id} placeholder in the path below; a mismatch leaves
            // the template unfilled.
            AddTemplateArgument(uriParams, "id", id);
            // The response is read as the schema usergroup type and then turned into the Usergroup
            // view, which is tied to this.Client.
            return FromSchemaObject<Usergroup>(this.Client, await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.usergroup>("./api/auth/usergroups/{id}", HttpMethod.GET, null, uriParams));
        }

        /// <summary>
        /// <para>Returns a list of available security source types for authentication.</para>
        /// </summary>
        /// <para>Produces: application/json, application/vnd.evteto.v-ops+json</para>
        public async Task<AuthSourceTypes> GetSourceTypes()
        {
            // Empty Params is still passed because the exchange call takes a parameter set even
            // when the path has no placeholders.
            Params uriParams = new Params();
            return FromSchemaObject<AuthSourceTypes>(this.Client, await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.authSourceTypes>("./api/auth/sourcetypes", HttpMethod.GET, null, uriParams));
        }

        /// <summary>
        /// <para>Returns a list of available security source types for authentication.</para>
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <para>Produces: application/json, application/vnd.evteto.v-ops+json</para>
        public async Task<AuthSourceTypes> GetSourceTypesAsync(CancellationToken cancellationToken)
        {
            Params uriParams = new Params();
            // Identical to GetSourceTypes except that the token goes to the exchange, so only the
            // request itself can be cancelled, not the conversion afterwards.
            return FromSchemaObject<AuthSourceTypes>(this.Client, await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.authSourceTypes>("./api/auth/sourcetypes", HttpMethod.GET, null, uriParams, cancellationToken));
        }

        /// <summary>
        /// <para>
        ///                        Returns information about an external authentication
        ///                        source type.
        ///                    </para>
        /// </summary>
        /// <param name="sourceId"><para>The authentication source type identifier.</para></param>
        /// <para>Produces: application/json, application/vnd.evteto.v-ops+json</para>
        public async Task<AuthSourceType> GetSourceType(string sourceId)
        {
            // A null or empty sourceId is rejected here so the call never reaches
            // ./api/auth/sourcetypes/ with an empty segment, which would hit the list endpoint and
            // fail to read as a single type.
            if (String.IsNullOrEmpty(sourceId))
            {
                throw new ArgumentException("Parameter cannot be null or empty.", "sourceId");
            }

            Params uriParams = new Params();
            // "sourceId" must match the {sourceId} placeholder in the path below.
            AddTemplateArgument(uriParams, "sourceId", sourceId);
            return FromSchemaObject<AuthSourceType>(this.Client, await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.authSourceType>("./api/auth/sourcetypes/{sourceId}", HttpMethod.GET, null, uriParams));
        }

        /// <summary>
        /// <para>
        ///                        Returns information about an external authentication
        ///                        source type.
        ///                    </para>
        /// </summary>
        /// <param name="sourceId"><para>The authentication source type identifier.</para></param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <para>Produces: application/json, application/vnd.evteto.v-ops+json</para>
        public async Task<AuthSourceType> GetSourceTypeAsync(string sourceId, CancellationToken cancellationToken)
        {
            // Same guard as GetSourceType; it throws synchronously even if the token is already
            // cancelled, since the token is only looked at by the exchange.
            if (String.IsNullOrEmpty(sourceId))
            {
                throw new ArgumentException("Parameter cannot be null or empty.", "sourceId");
            }

            Params uriParams = new Params();
            AddTemplateArgument(uriParams, "sourceId", sourceId);
            // The token is passed last; the other arguments match GetSourceType so both overloads
            // produce the same request.
            return FromSchemaObject<AuthSourceType>(this.Client, await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.authSourceType>("./api/auth/sourcetypes/{sourceId}", HttpMethod.GET, null, uriParams, cancellationToken));
        }

        /// <summary>
        /// <para>
        ///                        Returns a list of privilege groups. You can use "filter"
        ///                        query parameters as documented in "Requests" section
        ///                        on the landing page to restrict the list of privilege
        ///                        groups to the ones matching set of conditions.<br />
        ///                        Currently only "key" filter is supported. To filter through
        ///                        "key", use "GET /alert/privilegegroups?key=storage|string|applies_to|unknown"
        ///                            <a href="https://localhost/suite-api/docs/rest/operations/GET_api_auth_privilegegroups_key.html">GET /api/auth/privilegegroups?key=storage|string|applies_to|unknown</a>
        /// </para>
        /// </summary>
        /// <param name="key"><para>
        ///                        Privilege group keys. This follows the format domain|name.<br />
        ///                        e.g. operationType.key=storage|string|applies_to|unknown
        ///                            <p>
        /// </para></param>
        /// <para>Produces: application/json, application/vnd.evteto.v-ops+json</para>
        public async Task<PrivilegeGroups> GetPrivilegeGroups(string[] key)
        {
            Params queryParams = new Params();
            // The whole key array goes out as one "key" query value; how it is joined, and what a
            // null or empty array yields, is left to ConvertArrayToString. No check runs on key,
            // unlike the identifier-taking methods.
            AddQueryArgument(queryParams, "key", ConvertArrayToString(key));
            // The Params built here carries query arguments, not template arguments, so the path
            // has no placeholder to fill and the key filter rides on the query string.
            return FromSchemaObject<PrivilegeGroups>(this.Client, await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.privilegeGroups>("./api/auth/privilegegroups", HttpMethod.GET, null, queryParams));
        }

        /// <summary>
        /// <para>
        ///                        Returns a list of privilege groups. You can use "filter"
        ///                        query parameters as documented in "Requests" section
        ///                        on the landing page to restrict the list of privilege
        ///                        groups to the ones matching set of conditions.<br />
        ///                        Currently only "key" filter is supported. To filter through
        ///                        "key", use "GET /alert/privilegegroups?key=storage|string|applies_to|unknown"
        ///                            <a href="https://localhost/suite-api/docs/rest/operations/GET_api_auth_privilegegroups_key.html">GET /api/auth/privilegegroups?key=storage|string|applies_to|unknown</a>
        /// </para>
        /// </summary>
        /// <param name="key"><para>
        ///                        Privilege group keys. This follows the format domain|name.<br />
        ///                        e.g. operationType.key=storage|string|applies_to|unknown
        ///                            <p>
        /// </para></param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <para>Produces: application/json, application/vnd.evteto.v-ops+json</para>
        public async Task<PrivilegeGroups> GetPrivilegeGroupsAsync(string[] key, CancellationToken cancellationToken)
        {
            Params queryParams = new Params();
            // Same single "key" query value as the overload without a token, so both send the same
            // request for the same keys and differ only in cancellation.
            AddQueryArgument(queryParams, "key", ConvertArrayToString(key));
            return FromSchemaObject<PrivilegeGroups>(this.Client, await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.privilegeGroups>("./api/auth/privilegegroups", HttpMethod.GET, null, queryParams, cancellationToken));
        }

        /// <summary>
        /// <para>Returns a list of available authentication sources.</para>
        /// </summary>
        /// <para>Produces: application/json, application/vnd.evteto.v-ops+json</para>
        public async Task<AuthSources> GetSources()
        {
            // No parameters are needed; the empty set only fills the exchange signature.
            Params uriParams = new Params();
            return FromSchemaObject<AuthSources>(this.Client, await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.authSources>("./api/auth/sources", HttpMethod.GET, null, uriParams));
        }

        /// <summary>
        /// <para>Returns a list of available authentication sources.</para>
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <para>Produces: application/json, application/vnd.evteto.v-ops+json</para>
        public async Task<AuthSources> GetSourcesAsync(CancellationToken cancellationToken)
        {
            Params uriParams = new Params();
            // Same request as GetSources, cancellable through the token.
            return FromSchemaObject<AuthSources>(this.Client, await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.authSources>("./api/auth/sources", HttpMethod.GET, null, uriParams, cancellationToken));
        }

        /// <summary>
        /// <para>
        ///                        Returns information about an external authentication
        ///                        source.
        ///                    </para>
        /// </summary>
        /// <param name="sourceId"><para>The security authentication source ID.<br />
        ///                        You can use "GET /alert/auth/sources /{sourceId}" operation
        ///                        to retrieve the specified authentication sources with
        ///                        details.<br /><a href="https://localhost/suite-api/docs/rest/operations/GET_api_auth_sources.html">GET /api/auth/sources/{sourceId}</a>
        ///                            </para></param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <para>Produces: application/json, application/vnd.evteto.v-ops+json</para>
        public async Task<AuthSource> GetSourceAsync(string sourceId, CancellationToken cancellationToken)
        {
            // The guard keeps a blank sourceId from turning the path into ./api/auth/sources/,
            // which lists every source instead of returning one.
            if (String.IsNullOrEmpty(sourceId))
            {
                throw new ArgumentException("Parameter cannot be null or empty.", "sourceId");
            }

            Params uriParams = new Params();
            // The placeholder name must match {sourceId} in the path. The value is handed to
            // AddTemplateArgument as given.
            AddTemplateArgument(uriParams, "sourceId", sourceId);
            // Only a token-taking form exists for a single source; callers without a token can
            // pass CancellationToken.None.
            return FromSchemaObject<AuthSource>(this.Client, await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.authSource>("./api/auth/sources/{sourceId}", HttpMethod.GET, null, uriParams, cancellationToken));
        }
    }

}
