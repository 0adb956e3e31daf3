/*
 * Wraps a set of authentication and resource GET endpoints of a REST API as methods on the partial
 * ServerApi class. Each method builds a fresh Params bag and adds path-template arguments for
 * placeholders in the relative URL and query arguments for filters. It then sends a GET with a
 * null body through ExchangeForMessage or ExchangeForMessageAsync, typed to a lowercase schema
 * class. The schema object that comes back is passed with Client to FromSchemaObject, which
 * produces the view type the caller receives. Several endpoints come as a synchronous method, an
 * async method taking a CancellationToken first, and an async method without a token, differing
 * only in that respect.
 */
using System;
using Spring.Rest.Client;
using System.Threading;
using System.Threading.Tasks;
using EvteTo.VimAutomation.VROps.Schema;
using Spring.Http;

namespace EvteTo.VimAutomation.VROps.Views
{
    public partial class ServerApi: ViewBase
    {
        /// <summary>Get the user group</summary>
        [EmitterInfo("Href", "/api/auth/usergroups/{id}")]
        [EmitterInfo("Operation", "Get")]
        public async Task<Usergroup> GetUserGroupAsync(string id)
        {
            // Because the method is async, this ArgumentException is stored in the returned task
            // and surfaces when the task is awaited, not at the call itself. Only null and the
            // exact empty string are rejected; a value such as a single space passes the check.
            if ( id == null || id.Equals("") ) {
                throw new ArgumentException("Parameter cannot be null or empty.", "id");
            }
            Params parameters = new Params();
            // The key given here is the same text as the {id} placeholder in the relative path
            // below, so the two have to be changed together.
            AddTemplateArgument(parameters, "id", id);
            // The exchange is typed to the schema class usergroup, and FromSchemaObject maps that
            // result, together with Client, to the Usergroup view type. The null argument is the
            // request body, which a GET does not carry.
            return FromSchemaObject<Usergroup>(Client, await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.usergroup>("./api/auth/usergroups/{id}", HttpMethod.GET, null, parameters));
        }

        /// <summary>Get all auth source types</summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/auth/sourcetypes")]
        public AuthSourceTypes GetAuthSourceTypes()
        {
            // No path or query arguments are added, so the Params bag is passed to the exchange
            // empty.
            Params parameters = new Params();
            return FromSchemaObject<AuthSourceTypes>(Client, ExchangeForMessage<EvteTo.VimAutomation.VROps.Schema.authSourceTypes>("./api/auth/sourcetypes", HttpMethod.GET, null, parameters));
        }

        /// <summary>Get all auth source types</summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/auth/sourcetypes")]
        public async Task<AuthSourceTypes> GetAuthSourceTypesAsync(CancellationToken cancellationToken)
        {
            // Unlike the overload below, this one forwards cancellationToken as the final argument
            // of the exchange call, which is the only place the token is used.
            Params parameters = new Params();
            return FromSchemaObject<AuthSourceTypes>(Client, await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.authSourceTypes>("./api/auth/sourcetypes", HttpMethod.GET, null, parameters, cancellationToken));
        }

        /// <summary>Get all auth source types</summary>
        [EmitterInfo("Href", "/api/auth/sourcetypes")]
        [EmitterInfo("Operation", "Get")]
        public async Task<AuthSourceTypes> GetAuthSourceTypesAsync()
        {
            // Same request as the overload above but with no token, so the call cannot be
            // cancelled through this method.
            Params parameters = new Params();
            return FromSchemaObject<AuthSourceTypes>(Client, await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.authSourceTypes>("./api/auth/sourcetypes", HttpMethod.GET, null, parameters));
        }

        /// <summary>Get the auth source type</summary>
        [EmitterInfo("Href", "/api/auth/sourcetypes/{sourceId}")]
        [EmitterInfo("Operation", "Get")]
        public AuthSourceType GetAuthSourceType(string sourceId)
        {
            // In this synchronous variant a null or empty sourceId throws directly at the call,
            // before any Params bag is built; whitespace-only values are not rejected.
            if ( sourceId == null || sourceId.Equals("") ) {
                throw new ArgumentException("Parameter cannot be null or empty.", "sourceId");
            }
            Params parameters = new Params();
            // The key "sourceId" matches the {sourceId} placeholder in the path. The three
            // GetAuthSourceType methods share that path and this validation, and differ only in
            // being synchronous or async and in forwarding a token.
            AddTemplateArgument(parameters, "sourceId", sourceId);
            return FromSchemaObject<AuthSourceType>(Client, ExchangeForMessage<EvteTo.VimAutomation.VROps.Schema.authSourceType>("./api/auth/sourcetypes/{sourceId}", HttpMethod.GET, null, parameters));
        }

        /// <summary>Get the auth source type</summary>
        [EmitterInfo("Href", "/api/auth/sourcetypes/{sourceId}")]
        [EmitterInfo("Operation", "Get")]
        public async Task<AuthSourceType> GetAuthSourceTypeAsync(CancellationToken cancellationToken, string sourceId)
        {
            // The token comes first here, ahead of sourceId. Since the method is async, the
            // ArgumentException ends up in the returned task rather than being thrown at the call.
            if ( sourceId == null || sourceId.Equals("") ) {
                throw new ArgumentException("Parameter cannot be null or empty.", "sourceId");
            }
            Params parameters = new Params();
            AddTemplateArgument(parameters, "sourceId", sourceId);
            return FromSchemaObject<AuthSourceType>(Client, await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.authSourceType>("./api/auth/sourcetypes/{sourceId}", HttpMethod.GET, null, parameters, cancellationToken));
        }

        /// <summary>Get the auth source type</summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/auth/sourcetypes/{sourceId}")]
        public async Task<AuthSourceType> GetAuthSourceTypeAsync(string sourceId)
        {
            // Same validation and path as the token overload above; the token is simply not passed
            // to the exchange.
            if ( sourceId == null || sourceId.Equals("") ) {
                throw new ArgumentException("Parameter cannot be null or empty.", "sourceId");
            }
            Params parameters = new Params();
            AddTemplateArgument(parameters, "sourceId", sourceId);
            return FromSchemaObject<AuthSourceType>(Client, await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.authSourceType>("./api/auth/sourcetypes/{sourceId}", HttpMethod.GET, null, parameters));
        }

        /// <summary>
        /// Lists privilege groups. Because key defaults to null, a call with no arguments still
        /// adds a "key" query argument, holding whatever ConvertArrayToString returns for null.
        /// </summary>
        [EmitterInfo("Href", "/api/auth/privilegegroups")]
        [EmitterInfo("Operation", "Get")]
        public PrivilegeGroups GetAvailablePrivilegeGroups(string[] key = null)
        {
            Params parameters = new Params();
            // The whole array becomes one string before it is stored under the single query name
            // "key". For key = {"a","b"}, both entries go into that one value, in the format
            // ConvertArrayToString<string> chooses.
            AddQueryArgument(parameters, "key", ConvertArrayToString<string>(key));
            return FromSchemaObject<PrivilegeGroups>(Client, ExchangeForMessage<EvteTo.VimAutomation.VROps.Schema.privilegeGroups>("./api/auth/privilegegroups", HttpMethod.GET, null, parameters));
        }

        /// <summary>
        /// The token precedes the optional key because C# requires optional parameters to come
        /// after required ones. It is forwarded as the last argument of the exchange.
        /// </summary>
        [EmitterInfo("Href", "/api/auth/privilegegroups")]
        [EmitterInfo("Operation", "Get")]
        public async Task<PrivilegeGroups> GetAvailablePrivilegeGroupsAsync(CancellationToken cancellationToken, string[] key = null)
        {
            Params parameters = new Params();
            AddQueryArgument(parameters, "key", ConvertArrayToString<string>(key));
            return FromSchemaObject<PrivilegeGroups>(Client, await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.privilegeGroups>("./api/auth/privilegegroups", HttpMethod.GET, null, parameters, cancellationToken));
        }

        /// <summary>
        /// Identical request to the overload above, except that no cancellation token reaches the
        /// exchange.
        /// </summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/auth/privilegegroups")]
        public async Task<PrivilegeGroups> GetAvailablePrivilegeGroupsAsync(string[] key = null)
        {
            Params parameters = new Params();
            AddQueryArgument(parameters, "key", ConvertArrayToString<string>(key));
            return FromSchemaObject<PrivilegeGroups>(Client, await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.privilegeGroups>("./api/auth/privilegegroups", HttpMethod.GET, null, parameters));
        }

        /// <summary>Get all the auth sources</summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/auth/sources")]
        public AuthSources GetAuthSources()
        {
            // Lists every auth source. As with GetAuthSourceTypes, the Params bag is sent with
            // nothing added.
            Params parameters = new Params();
            return FromSchemaObject<AuthSources>(Client, ExchangeForMessage<EvteTo.VimAutomation.VROps.Schema.authSources>("./api/auth/sources", HttpMethod.GET, null, parameters));
        }

        /// <summary>Get all the auth sources</summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/auth/sources")]
        public async Task<AuthSources> GetAuthSourcesAsync(CancellationToken cancellationToken)
        {
            // The token is forwarded to the exchange; everything else matches the synchronous
            // GetAuthSources.
            Params parameters = new Params();
            return FromSchemaObject<AuthSources>(Client, await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.authSources>("./api/auth/sources", HttpMethod.GET, null, parameters, cancellationToken));
        }

        /// <summary>Get all the auth sources</summary>
        [EmitterInfo("Href", "/api/auth/sources")]
        [EmitterInfo("Operation", "Get")]
        public async Task<AuthSources> GetAuthSourcesAsync()
        {
            // Tokenless async form, so this request cannot be cancelled by the caller.
            Params parameters = new Params();
            return FromSchemaObject<AuthSources>(Client, await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.authSources>("./api/auth/sources", HttpMethod.GET, null, parameters));
        }

        /// <summary>Get the auth source</summary>
        [EmitterInfo("Href", "/api/auth/sources/{sourceId}")]
        [EmitterInfo("Operation", "Get")]
        public AuthSource GetAuthSource(string sourceId)
        {
            // Validation runs before any request is prepared and throws at the call, since this
            // method is synchronous.
            if ( sourceId == null || sourceId.Equals("") ) {
                throw new ArgumentException("Parameter cannot be null or empty.", "sourceId");
            }
            Params parameters = new Params();
            AddTemplateArgument(parameters, "sourceId", sourceId);
            return FromSchemaObject<AuthSource>(Client, ExchangeForMessage<EvteTo.VimAutomation.VROps.Schema.authSource>("./api/auth/sources/{sourceId}", HttpMethod.GET, null, parameters));
        }

        /// <summary>Get the auth source</summary>
        [EmitterInfo("Href", "/api/auth/sources/{sourceId}")]
        [EmitterInfo("Operation", "Get")]
        public async Task<AuthSource> GetAuthSourceAsync(CancellationToken cancellationToken, string sourceId)
        {
            // Token first, then sourceId. A null or empty sourceId faults the returned task
            // instead of throwing at the call.
            if ( sourceId == null || sourceId.Equals("") ) {
                throw new ArgumentException("Parameter cannot be null or empty.", "sourceId");
            }
            Params parameters = new Params();
            AddTemplateArgument(parameters, "sourceId", sourceId);
            return FromSchemaObject<AuthSource>(Client, await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.authSource>("./api/auth/sources/{sourceId}", HttpMethod.GET, null, parameters, cancellationToken));
        }

        /// <summary>
        /// Lists resources matching any combination of 22 filters plus paging. None of the
        /// parameters is optional or validated, so callers pass null for filters they do not use.
        /// Every filter is still added as a query argument under its own parameter name.
        /// </summary>
        [EmitterInfo("Href", "/api/resources")]
        [EmitterInfo("Operation", "Get")]
        public async Task<ResourceDtoList> GetResourceListAsync(CancellationToken cancellationToken, string[] name, string[] regex, string[] adapterKind, string[] resourceKind, string[] collectorName, int[] collectorId, string[] maintenanceScheduleId, string[] adapterInstanceId, long? recentlyAdded, string[] resourceState, string[] resourceStatus, string[] resourceHealth, string[] parentId, string[] credentialId, string[] resourceId, string propertyName, string propertyValue, string statKey, double? statKeyLowerBound, double? statKeyUpperBound, bool? statKeyInclusive, int? page, int? pageSize)
        {
            Params parameters = new Params();
            // Each array filter goes through ConvertArrayToString<string> and becomes one value
            // under one name. For example, name = {"vm1","vm2"} yields a single "name" argument
            // built from both entries.
            AddQueryArgument(parameters, "name", ConvertArrayToString<string>(name));
            AddQueryArgument(parameters, "regex", ConvertArrayToString<string>(regex));
            AddQueryArgument(parameters, "adapterKind", ConvertArrayToString<string>(adapterKind));
            AddQueryArgument(parameters, "resourceKind", ConvertArrayToString<string>(resourceKind));
            AddQueryArgument(parameters, "collectorName", ConvertArrayToString<string>(collectorName));
            // collectorId is the only int array, so it uses the int form of the array helper.
            AddQueryArgument(parameters, "collectorId", ConvertArrayToString<int>(collectorId));
            AddQueryArgument(parameters, "maintenanceScheduleId", ConvertArrayToString<string>(maintenanceScheduleId));
            AddQueryArgument(parameters, "adapterInstanceId", ConvertArrayToString<string>(adapterInstanceId));
            // recentlyAdded is a nullable long, so it goes through ConvertToString instead of the
            // array helper.
            AddQueryArgument(parameters, "recentlyAdded", ConvertToString(recentlyAdded));
            AddQueryArgument(parameters, "resourceState", ConvertArrayToString<string>(resourceState));
            AddQueryArgument(parameters, "resourceStatus", ConvertArrayToString<string>(resourceStatus));
            AddQueryArgument(parameters, "resourceHealth", ConvertArrayToString<string>(resourceHealth));
            AddQueryArgument(parameters, "parentId", ConvertArrayToString<string>(parentId));
            AddQueryArgument(parameters, "credentialId", ConvertArrayToString<string>(credentialId));
            AddQueryArgument(parameters, "resourceId", ConvertArrayToString<string>(resourceId));
            // propertyName, propertyValue and statKey are plain strings and are added as given,
            // with no conversion.
            AddQueryArgument(parameters, "propertyName", propertyName);
            AddQueryArgument(parameters, "propertyValue", propertyValue);
            AddQueryArgument(parameters, "statKey", statKey);
            // The two stat bounds are nullable doubles and the inclusive flag is a nullable bool.
            // All three are converted by ConvertToString independently, without being compared to
            // one another.
            AddQueryArgument(parameters, "statKeyLowerBound", ConvertToString(statKeyLowerBound));
            AddQueryArgument(parameters, "statKeyUpperBound", ConvertToString(statKeyUpperBound));
            AddQueryArgument(parameters, "statKeyInclusive", ConvertToString(statKeyInclusive));
            // page and pageSize are not clamped or range-checked here, so zero or negative values
            // reach ConvertToString as given.
            AddQueryArgument(parameters, "page", ConvertToString(page));
            AddQueryArgument(parameters, "pageSize", ConvertToString(pageSize));
            // The path has no placeholders, so every filter travels in the query; the token is the
            // final argument of the exchange.
            return FromSchemaObject<ResourceDtoList>(Client, await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.resourceDtoList>("./api/resources", HttpMethod.GET, null, parameters, cancellationToken));
        }

        /// <summary>
        /// This overload takes the same 22 filters and paging in the same order, built by the same
        /// sequence of AddQueryArgument calls. A change to one overload's list must be repeated in
        /// the other to keep the two in step.
        /// </summary>
        [EmitterInfo("Href", "/api/resources")]
        [EmitterInfo("Operation", "Get")]
        public async Task<ResourceDtoList> GetResourceListAsync(string[] name, string[] regex, string[] adapterKind, string[] resourceKind, string[] collectorName, int[] collectorId, string[] maintenanceScheduleId, string[] adapterInstanceId, long? recentlyAdded, string[] resourceState, string[] resourceStatus, string[] resourceHealth, string[] parentId, string[] credentialId, string[] resourceId, string propertyName, string propertyValue, string statKey, double? statKeyLowerBound, double? statKeyUpperBound, bool? statKeyInclusive, int? page, int? pageSize)
        {
            Params parameters = new Params();
            AddQueryArgument(parameters, "name", ConvertArrayToString<string>(name));
            AddQueryArgument(parameters, "regex", ConvertArrayToString<string>(regex));
            AddQueryArgument(parameters, "adapterKind", ConvertArrayToString<string>(adapterKind));
            AddQueryArgument(parameters, "resourceKind", ConvertArrayToString<string>(resourceKind));
            AddQueryArgument(parameters, "collectorName", ConvertArrayToString<string>(collectorName));
            AddQueryArgument(parameters, "collectorId", ConvertArrayToString<int>(collectorId));
            AddQueryArgument(parameters, "maintenanceScheduleId", ConvertArrayToString<string>(maintenanceScheduleId));
            AddQueryArgument(parameters, "adapterInstanceId", ConvertArrayToString<string>(adapterInstanceId));
            AddQueryArgument(parameters, "recentlyAdded", ConvertToString(recentlyAdded));
            AddQueryArgument(parameters, "resourceState", ConvertArrayToString<string>(resourceState));
            AddQueryArgument(parameters, "resourceStatus", ConvertArrayToString<string>(resourceStatus));
            AddQueryArgument(parameters, "resourceHealth", ConvertArrayToString<string>(resourceHealth));
            AddQueryArgument(parameters, "parentId", ConvertArrayToString<string>(parentId));
            AddQueryArgument(parameters, "credentialId", ConvertArrayToString<string>(credentialId));
            AddQueryArgument(parameters, "resourceId", ConvertArrayToString<string>(resourceId));
            AddQueryArgument(parameters, "propertyName", propertyName);
            AddQueryArgument(parameters, "propertyValue", propertyValue);
            AddQueryArgument(parameters, "statKey", statKey);
            AddQueryArgument(parameters, "statKeyLowerBound", ConvertToString(statKeyLowerBound));
            AddQueryArgument(parameters, "statKeyUpperBound", ConvertToString(statKeyUpperBound));
            AddQueryArgument(parameters, "statKeyInclusive", ConvertToString(statKeyInclusive));
            AddQueryArgument(parameters, "page", ConvertToString(page));
            AddQueryArgument(parameters, "pageSize", ConvertToString(pageSize));
            // The only difference from the token overload is that the exchange is called without a
            // cancellation token.
            return FromSchemaObject<ResourceDtoList>(Client, await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.resourceDtoList>("./api/resources", HttpMethod.GET, null, parameters));
        }

        /// <summary>
        /// Lists resources of one adapter kind. adapterKindKey fills the path placeholder, and page
        /// and pageSize are the only query arguments.
        /// </summary>
        [EmitterInfo("Href", "/api/adapterkinds/{adapterKindKey}/resources")]
        [EmitterInfo("Operation", "Get")]
        public async Task<ResourceDtoList> GetResourceListForAdapterKindAsync(CancellationToken cancellationToken, string adapterKindKey, int? page, int? pageSize)
        {
            // The key is checked before Params is built. Since the method is async, a null or
            // empty key faults the returned task.
            if ( adapterKindKey == null || adapterKindKey.Equals("") ) {
                throw new ArgumentException("Parameter cannot be null or empty.", "adapterKindKey");
            }
            Params parameters = new Params();
            AddQueryArgument(parameters, "page", ConvertToString(page));
            AddQueryArgument(parameters, "pageSize", ConvertToString(pageSize));
            // The template argument is added after the query arguments, into the same Params bag;
            // its key matches {adapterKindKey} in the path.
            AddTemplateArgument(parameters, "adapterKindKey", adapterKindKey);
            return FromSchemaObject<ResourceDtoList>(Client, await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.resourceDtoList>("./api/adapterkinds/{adapterKindKey}/resources", HttpMethod.GET, null, parameters, cancellationToken));
        }

        /// <summary>
        /// Tokenless twin of the method above, with the same validation, arguments and path.
        /// </summary>
        [EmitterInfo("Href", "/api/adapterkinds/{adapterKindKey}/resources")]
        [EmitterInfo("Operation", "Get")]
        public async Task<ResourceDtoList> GetResourceListForAdapterKindAsync(string adapterKindKey, int? page, int? pageSize)
        {
            if ( adapterKindKey == null || adapterKindKey.Equals("") ) {
                throw new ArgumentException("Parameter cannot be null or empty.", "adapterKindKey");
            }
            Params parameters = new Params();
            AddQueryArgument(parameters, "page", ConvertToString(page));
            AddQueryArgument(parameters, "pageSize", ConvertToString(pageSize));
            AddTemplateArgument(parameters, "adapterKindKey", adapterKindKey);
            // Same exchange as the token overload, minus the cancellation token.
            return FromSchemaObject<ResourceDtoList>(Client, await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.resourceDtoList>("./api/adapterkinds/{adapterKindKey}/resources", HttpMethod.GET, null, parameters));
        }
    }
}
