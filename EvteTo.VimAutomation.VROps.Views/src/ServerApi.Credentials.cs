namespace EvteTo.VimAutomation.VROps.Views
{
  using System;
  using System.Threading;
  using System.Threading.Tasks;
  using Spring.Http;
  using Schema = EvteTo.VimAutomation.VROps.Schema;

  /// <summary>
  /// Provides an object-oriented view of the underlying resource located on the server.   Server actions are available as methods.
  /// </summary>
  /// <remarks>
  /// Representation type:  server
  ///
  /// Relations:
  /// * self
  /// * alerttypes
  /// </remarks>
  public partial class ServerApi : ViewBase
  {
      /// <summary>
      /// Obtain all availeble alerts that match the alert query criteria.
      /// </summary>
      [EmitterInfo("Href", "/api/alerts/query")]
      [EmitterInfo("Operation", "Post")]
      public async Task<Alerts> QueryAlertAsync(CancellationToken cancellationToken, AlertQuery input, int? page = null, int? pageSize = null)
      {
        var queryArgs = new Params();
        // The page and pageSize values go into the query string even though the body is a POST.
        // This lets the server window a large alert result.
        AddQueryArgument(queryArgs, "page", ConvertToString(page));
        AddQueryArgument(queryArgs, "pageSize", ConvertToString(pageSize));
        // Every parameter is folded into the query string before the exchange, while the query
        // itself travels as the POST body. ToSchemaObject turns the AlertQuery view into the
        // schema alertQuery element.
        return (FromSchemaObject<Alerts>(Client, await ExchangeForMessageAsync<Schema.alerts>(cancellationToken, "./api/alerts/query", HttpMethod.POST, ToSchemaObject<Schema.alertQuery>(input), queryArgs).ConfigureAwait(false)));
      }

      /// <summary>
      /// Obtain all availeble alerts that match the alert query criteria.
      /// </summary>
      [EmitterInfo("Href", "/api/alerts/query")]
      [EmitterInfo("Operation", "Post")]
      public async Task<Alerts> QueryAlertAsync(AlertQuery input, int? page = null, int? pageSize = null)
      {
        // Passing CancellationToken.None means this overload can never be cancelled, and paging
        // stays whatever the caller passed. Use the token overload when a long query must be
        // abortable.
        return (await QueryAlertAsync(CancellationToken.None, input
          , page, pageSize).ConfigureAwait(false));
      }

      /// <summary>
      /// Retrieves a list of configured alert types in the system.
      /// </summary>
      [EmitterInfo("Href", "/api/alerts/types")]
      [EmitterInfo("Operation", "Get")]
      public AlertTypes GetAlertTypes(bool? ignoreLegacy = null)
      {
        var queryArgs = new Params();
        // The nullable bool is converted to a string so that leaving it unset differs from sending
        // false.
        AddQueryArgument(queryArgs, "ignoreLegacy", ConvertToString(ignoreLegacy));
        return (FromSchemaObject<AlertTypes>(Client, ExchangeForMessage<Schema.alertTypes>("./api/alerts/types", HttpMethod.GET, null, queryArgs)));
      }

      /// <summary>
      /// Retrieves a list of configured alert types in the system.
      /// </summary>
      [EmitterInfo("Href", "/api/alerts/types")]
      [EmitterInfo("Operation", "Get")]
      public async Task<AlertTypes> GetAlertTypesAsync(CancellationToken cancellationToken, bool? ignoreLegacy = null)
      {
        var queryArgs = new Params();
        AddQueryArgument(queryArgs, "ignoreLegacy", ConvertToString(ignoreLegacy));
        // ConfigureAwait(false) keeps the continuation off the caller's synchronization context,
        // which avoids deadlocks when a caller blocks on this task.
        return (FromSchemaObject<AlertTypes>(Client, await ExchangeForMessageAsync<Schema.alertTypes>(cancellationToken, "./api/alerts/types", HttpMethod.GET, null, queryArgs).ConfigureAwait(false)));
      }

      /// <summary>
      /// Retrieves a list of configured alert types in the system.
      /// </summary>
      [EmitterInfo("Href", "/api/alerts/types")]
      [EmitterInfo("Operation", "Get")]
      public async Task<AlertTypes> GetAlertTypesAsync(bool? ignoreLegacy = null)
      {
        // This wrapper supplies CancellationToken.None and forwards ignoreLegacy unchanged.
        return (await GetAlertTypesAsync(CancellationToken.None, ignoreLegacy).ConfigureAwait(false));
      }

      /// <summary>
      /// Returns all available super metrics. When using filters (name or id) use the empty list option.
      /// </summary>
      [EmitterInfo("Href", "/api/supermetrics")]
      [EmitterInfo("Operation", "Get")]
      public SuperMetrics GetSuperMetrics(string[] id = null, string[] name = null, int? page = null, int? pageSize = null)
      {
        var queryArgs = new Params();
        // The id and name arrays are each flattened into one query value, so several ids or names
        // go out in a single request.
        AddQueryArgument(queryArgs, "id", ConvertArrayToString(id));
        AddQueryArgument(queryArgs, "name", ConvertArrayToString(name));
        // The page and pageSize values are nullable and are turned into strings with
        // ConvertToString. The page window is therefore chosen by the caller or left to the
        // server.
        AddQueryArgument(queryArgs, "page", ConvertToString(page));
        AddQueryArgument(queryArgs, "pageSize", ConvertToString(pageSize));
        return (FromSchemaObject<SuperMetrics>(Client, ExchangeForMessage<Schema.superMetrics>("./api/supermetrics", HttpMethod.GET, null, queryArgs)));
      }

      /// <summary>
      /// Returns all available super metrics. When using filters (name or id) use the empty list option.
      /// </summary>
      [EmitterInfo("Href", "/api/supermetrics")]
      [EmitterInfo("Operation", "Get")]
      public async Task<SuperMetrics> GetSuperMetricsAsync(CancellationToken cancellationToken, string[] id = null, string[] name = null, int? page = null, int? pageSize = null)
      {
        var queryArgs = new Params();
        AddQueryArgument(queryArgs, "id", ConvertArrayToString(id));
        AddQueryArgument(queryArgs, "name", ConvertArrayToString(name));
        AddQueryArgument(queryArgs, "page", ConvertToString(page));
        AddQueryArgument(queryArgs, "pageSize", ConvertToString(pageSize));
        return (FromSchemaObject<SuperMetrics>(Client, await ExchangeForMessageAsync<Schema.superMetrics>(cancellationToken, "./api/supermetrics", HttpMethod.GET, null, queryArgs).ConfigureAwait(false)));
      }

      /// <summary>
      /// Returns all available super metrics. When using filters (name or id) use the empty list option.
      /// </summary>
      [EmitterInfo("Href", "/api/supermetrics")]
      [EmitterInfo("Operation", "Get")]
      public async Task<SuperMetrics> GetSuperMetricsAsync(string[] id = null, string[] name = null, int? page = null, int? pageSize = null)
      {
        // This wrapper supplies CancellationToken.None and forwards every filter and paging value
        // unchanged.
        return (await GetSuperMetricsAsync(CancellationToken.None, id, name
          , page, pageSize).ConfigureAwait(false));
      }

      /// <summary>
      /// Creates a super metric. Creation of super metrics that have the exact same formula as a built-in
      /// metric is not allowed. If the created metric is to be displayed along with other metrics in relevant
      /// views, the Show In Views option needs to be enabled.
      /// </summary>
      [EmitterInfo("Href", "/api/supermetrics")]
      [EmitterInfo("Operation", "Post")]
      public SuperMetric CreateSuperMetric(SuperMetric input)
      {
        var queryArgs = new Params();
        // The input view is converted to its schema superMetric form and posted as the body. The
        // server's reply is read back as a new SuperMetric bound to Client, so fields filled in by
        // the server, such as the id, come from the returned object and not from input.
        return (FromSchemaObject<SuperMetric>(Client, ExchangeForMessage<Schema.superMetric>("./api/supermetrics", HttpMethod.POST, ToSchemaObject<Schema.superMetric>(input), queryArgs)));
      }

      /// <summary>
      /// Creates a super metric. Creation of super metrics that have the exact same formula as a built-in
      /// metric is not allowed. If the created metric is to be displayed along with other metrics in relevant
      /// views, the Show In Views option needs to be enabled.
      /// </summary>
      [EmitterInfo("Href", "/api/supermetrics")]
      [EmitterInfo("Operation", "Post")]
      public async Task<SuperMetric> CreateSuperMetricAsync(CancellationToken cancellationToken, SuperMetric input)
      {
        // Unlike the blocking form, this passes null rather than an empty Params, because creation
        // takes no query or template arguments. Both forms post the same schema body to the same
        // path.
        return (FromSchemaObject<SuperMetric>(Client, await ExchangeForMessageAsync<Schema.superMetric>(cancellationToken, "./api/supermetrics", HttpMethod.POST, ToSchemaObject<Schema.superMetric>(input), new Params()).ConfigureAwait(false)));
      }

      /// <summary>
      /// Creates a super metric. Creation of super metrics that have the exact same formula as a built-in
      /// metric is not allowed. If the created metric is to be displayed along with other metrics in relevant
      /// views, the Show In Views option needs to be enabled.
      /// </summary>
      [EmitterInfo("Href", "/api/supermetrics")]
      [EmitterInfo("Operation", "Post")]
      public async Task<SuperMetric> CreateSuperMetricAsync(SuperMetric input)
      {
        // This wrapper supplies CancellationToken.None, so the create cannot be cancelled from
        // here.
        return (await CreateSuperMetricAsync(CancellationToken.None, input).ConfigureAwait(false));
      }

      /// <summary>
      /// Returns the specified super metrics.
      /// </summary>
      [EmitterInfo("Href", "/api/supermetrics/{id}")]
      [EmitterInfo("Operation", "Get")]
      public SuperMetric GetSuperMetric(string id)
      {
        // The id is a path segment, so a null or empty value is rejected here before any request
        // is built. Without this check the template would collapse to the collection path and hit
        // a different endpoint.
        if (string.IsNullOrEmpty(id))
        {
          throw new ArgumentException("Parameter cannot be null or empty.", "id");
        }
        var queryArgs = new Params();
        // A template argument fills the {id} placeholder in the path rather than adding a query
        // pair. For example, id "abc" turns "./api/supermetrics/{id}" into
        // "./api/supermetrics/abc".
        AddTemplateArgument(queryArgs, "id", id);
        return (FromSchemaObject<SuperMetric>(Client, ExchangeForMessage<Schema.superMetric>("./api/supermetrics/{id}", HttpMethod.GET, null, queryArgs)));
      }

      /// <summary>
      /// Returns the specified super metrics.
      /// </summary>
      [EmitterInfo("Href", "/api/supermetrics/{id}")]
      [EmitterInfo("Operation", "Get")]
      public async Task<SuperMetric> GetSuperMetricAsync(CancellationToken cancellationToken, string id)
      {
        // The same null-or-empty guard as the blocking form. It throws synchronously inside the
        // async method, so the fault surfaces through the returned task.
        if (string.IsNullOrEmpty(id))
        {
          throw new ArgumentException("Parameter cannot be null or empty.", "id");
        }
        var queryArgs = new Params();
        AddTemplateArgument(queryArgs, "id", id);
        return (FromSchemaObject<SuperMetric>(Client, await ExchangeForMessageAsync<Schema.superMetric>(cancellationToken, "./api/supermetrics/{id}", HttpMethod.GET, null, queryArgs).ConfigureAwait(false)));
      }

      /// <summary>
      /// Returns the specified super metrics.
      /// </summary>
      [EmitterInfo("Href", "/api/supermetrics/{id}")]
      [EmitterInfo("Operation", "Get")]
      public async Task<SuperMetric> GetSuperMetricAsync(string id)
      {
        // This wrapper supplies CancellationToken.None and forwards id. Validation happens in the
        // token overload.
        return (await GetSuperMetricAsync(CancellationToken.None, id).ConfigureAwait(false));
      }

      /// <summary>
      /// Returns all credential instances.
      /// </summary>
      [EmitterInfo("Href", "/api/credentials")]
      [EmitterInfo("Operation", "Get")]
      public CredentialInstances GetCredentials(string[] id = null, string[] adapterKind = null)
      {
        var queryArgs = new Params();
        // The id and adapterKind filters are arrays flattened by ConvertArrayToString, so several
        // values can be requested at once.
        AddQueryArgument(queryArgs, "id", ConvertArrayToString(id));
        AddQueryArgument(queryArgs, "adapterKind", ConvertArrayToString(adapterKind));
        return (FromSchemaObject<CredentialInstances>(Client, ExchangeForMessage<Schema.credentialInstances>("./api/credentials", HttpMethod.GET, null, queryArgs)));
      }

      /// <summary>
      /// Returns all credential instances.
      /// </summary>
      [EmitterInfo("Href", "/api/credentials")]
      [EmitterInfo("Operation", "Get")]
      public async Task<CredentialInstances> GetCredentialsAsync(CancellationToken cancellationToken, string[] id = null, string[] adapterKind = null)
      {
        var queryArgs = new Params();
        AddQueryArgument(queryArgs, "id", ConvertArrayToString(id));
        AddQueryArgument(queryArgs, "adapterKind", ConvertArrayToString(adapterKind));
        return (FromSchemaObject<CredentialInstances>(Client, await ExchangeForMessageAsync<Schema.credentialInstances>(cancellationToken, "./api/credentials", HttpMethod.GET, null, queryArgs).ConfigureAwait(false)));
      }

      /// <summary>
      /// Returns all credential instances.
      /// </summary>
      [EmitterInfo("Href", "/api/credentials")]
      [EmitterInfo("Operation", "Get")]
      public async Task<CredentialInstances> GetCredentialsAsync(string[] id = null, string[] adapterKind = null)
      {
        // This wrapper supplies CancellationToken.None and forwards both filters.
        return (await GetCredentialsAsync(CancellationToken.None, id, adapterKind).ConfigureAwait(false));
      }

      /// <summary>
      /// Create a credential instance
      /// </summary>
      [EmitterInfo("Href", "/api/credentials")]
      [EmitterInfo("Operation", "Post")]
      public CredentialInstance CreateCredential(CredentialInstance input)
      {
        var queryArgs = new Params();
        // The credential view is sent in its schema credentialInstance form. The returned instance
        // is a fresh object bound to Client that reflects what the server stored.
        return (FromSchemaObject<CredentialInstance>(Client, ExchangeForMessage<Schema.credentialInstance>("./api/credentials", HttpMethod.POST, ToSchemaObject<Schema.credentialInstance>(input), queryArgs)));
      }

      /// <summary>
      /// Create a credential instance
      /// </summary>
      [EmitterInfo("Href", "/api/credentials")]
      [EmitterInfo("Operation", "Post")]
      public async Task<CredentialInstance> CreateCredentialAsync(CancellationToken cancellationToken, CredentialInstance input)
      {
        return (FromSchemaObject<CredentialInstance>(Client, await ExchangeForMessageAsync<Schema.credentialInstance>(cancellationToken, "./api/credentials", HttpMethod.POST, ToSchemaObject<Schema.credentialInstance>(input), new Params()).ConfigureAwait(false)));
      }

      /// <summary>
      /// Create a credential instance
      /// </summary>
      [EmitterInfo("Href", "/api/credentials")]
      [EmitterInfo("Operation", "Post")]
      public async Task<CredentialInstance> CreateCredentialAsync(CredentialInstance input)
      {
        // This wrapper supplies CancellationToken.None, so the create cannot be cancelled from
        // here.
        return (await CreateCredentialAsync(CancellationToken.None, input).ConfigureAwait(false));
      }

      /// <summary>
      /// Returns a credential instance by id.
      /// </summary>
      [EmitterInfo("Href", "/api/credentials/{id}")]
      [EmitterInfo("Operation", "Get")]
      public CredentialInstance GetCredential(string id)
      {
        // The credential id is a path segment and must be non-empty, or the request would address
        // the credential list instead of one instance.
        if (string.IsNullOrEmpty(id))
        {
          throw new ArgumentException("Parameter cannot be null or empty.", "id");
        }
        var queryArgs = new Params();
        AddTemplateArgument(queryArgs, "id", id);
        return (FromSchemaObject<CredentialInstance>(Client, ExchangeForMessage<Schema.credentialInstance>("./api/credentials/{id}", HttpMethod.GET, null, queryArgs)));
      }

      /// <summary>
      /// Returns a credential instance by id.
      /// </summary>
      [EmitterInfo("Href", "/api/credentials/{id}")]
      [EmitterInfo("Operation", "Get")]
      public async Task<CredentialInstance> GetCredentialAsync(CancellationToken cancellationToken, string id)
      {
        if (string.IsNullOrEmpty(id))
        {
          throw new ArgumentException("Parameter cannot be null or empty.", "id");
        }
        var queryArgs = new Params();
        AddTemplateArgument(queryArgs, "id", id);
        return (FromSchemaObject<CredentialInstance>(Client, await ExchangeForMessageAsync<Schema.credentialInstance>(cancellationToken, "./api/credentials/{id}", HttpMethod.GET, null, queryArgs).ConfigureAwait(false)));
      }

      /// <summary>
      /// Returns a credential instance by id.
      /// </summary>
      [EmitterInfo("Href", "/api/credentials/{id}")]
      [EmitterInfo("Operation", "Get")]
      public async Task<CredentialInstance> GetCredentialAsync(string id)
      {
        // This wrapper supplies CancellationToken.None, and the id check runs in the token
        // overload.
        return (await GetCredentialAsync(CancellationToken.None, id).ConfigureAwait(false));
      }

      /// <summary>
      /// Returns a list of recommended actions.
      /// </summary>
      [EmitterInfo("Href", "/api/recommendations")]
      [EmitterInfo("Operation", "Get")]
      public Recommendations GetRecommendations(string[] id = null, string targetAdapterKind = null, string targetResourceKind = null)
      {
        var queryArgs = new Params();
        // Only id is an array here, and it is flattened into a single query value.
        AddQueryArgument(queryArgs, "id", ConvertArrayToString(id));
        // These kind filters are plain strings and are added as is, without array conversion,
        // because each takes a single value.
        AddQueryArgument(queryArgs, "targetAdapterKind", targetAdapterKind);
        AddQueryArgument(queryArgs, "targetResourceKind", targetResourceKind);
        return (FromSchemaObject<Recommendations>(Client, ExchangeForMessage<Schema.recommendations>("./api/recommendations", HttpMethod.GET, null, queryArgs)));
      }

      /// <summary>
      /// Returns a list of recommended actions.
      /// </summary>
      [EmitterInfo("Href", "/api/recommendations")]
      [EmitterInfo("Operation", "Get")]
      public async Task<Recommendations> GetRecommendationsAsync(CancellationToken cancellationToken, string[] id = null, string targetAdapterKind = null, string targetResourceKind = null)
      {
        var queryArgs = new Params();
        AddQueryArgument(queryArgs, "id", ConvertArrayToString(id));
        AddQueryArgument(queryArgs, "targetAdapterKind", targetAdapterKind);
        AddQueryArgument(queryArgs, "targetResourceKind", targetResourceKind);
        return (FromSchemaObject<Recommendations>(Client, await ExchangeForMessageAsync<Schema.recommendations>(cancellationToken, "./api/recommendations", HttpMethod.GET, null, queryArgs).ConfigureAwait(false)));
      }

      /// <summary>
      /// Returns a list of recommended actions.
      /// </summary>
      [EmitterInfo("Href", "/api/recommendations")]
      [EmitterInfo("Operation", "Get")]
      public async Task<Recommendations> GetRecommendationsAsync(string[] id = null, string targetAdapterKind = null, string targetResourceKind = null)
      {
        // This wrapper supplies CancellationToken.None and forwards all filters.
        return (await GetRecommendationsAsync(CancellationToken.None, id, targetAdapterKind, targetResourceKind).ConfigureAwait(false));
      }

      /// <summary>
      /// Creates a recommended action.
      /// </summary>
      [EmitterInfo("Href", "/api/recommendations")]
      [EmitterInfo("Operation", "Post")]
      public Recommendation CreateRecommendation(Recommendation input)
      {
        var queryArgs = new Params();
        // The recommendation is posted in its schema form, and the reply becomes a new
        // Recommendation bound to Client.
        return (FromSchemaObject<Recommendation>(Client, ExchangeForMessage<Schema.recommendation>("./api/recommendations", HttpMethod.POST, ToSchemaObject<Schema.recommendation>(input), queryArgs)));
      }

      /// <summary>
      /// Creates a recommended action.
      /// </summary>
      [EmitterInfo("Href", "/api/recommendations")]
      [EmitterInfo("Operation", "Post")]
      public async Task<Recommendation> CreateRecommendationAsync(CancellationToken cancellationToken, Recommendation input)
      {
        return (FromSchemaObject<Recommendation>(Client, await ExchangeForMessageAsync<Schema.recommendation>(cancellationToken, "./api/recommendations", HttpMethod.POST, ToSchemaObject<Schema.recommendation>(input), new Params()).ConfigureAwait(false)));
      }

      /// <summary>
      /// Creates a recommended action.
      /// </summary>
      [EmitterInfo("Href", "/api/recommendations")]
      [EmitterInfo("Operation", "Post")]
      public async Task<Recommendation> CreateRecommendationAsync(Recommendation input)
      {
        // This wrapper supplies CancellationToken.None, so the create cannot be cancelled from
        // here.
        return (await CreateRecommendationAsync(CancellationToken.None, input).ConfigureAwait(false));
      }

      /// <summary>
      /// Returns the recommendation instance specified by the id
      /// </summary>
      [EmitterInfo("Href", "/api/recommendations/{id}")]
      [EmitterInfo("Operation", "Get")]
      public Recommendation GetRecommendationById(string id)
      {
        // The recommendation id fills the path template, so null or empty input is refused before
        // the request is built.
        if (string.IsNullOrEmpty(id))
        {
          throw new ArgumentException("Parameter cannot be null or empty.", "id");
        }
        var queryArgs = new Params();
        AddTemplateArgument(queryArgs, "id", id);
        return (FromSchemaObject<Recommendation>(Client, ExchangeForMessage<Schema.recommendation>("./api/recommendations/{id}", HttpMethod.GET, null, queryArgs)));
      }

      /// <summary>
      /// Returns the recommendation instance specified by the id
      /// </summary>
      [EmitterInfo("Href", "/api/recommendations/{id}")]
      [EmitterInfo("Operation", "Get")]
      public async Task<Recommendation> GetRecommendationByIdAsync(CancellationToken cancellationToken, string id)
      {
        // The guard matches the blocking form, and the exception surfaces through the returned
        // task.
        if (string.IsNullOrEmpty(id))
        {
          throw new ArgumentException("Parameter cannot be null or empty.", "id");
        }
        var queryArgs = new Params();
        AddTemplateArgument(queryArgs, "id", id);
        return (FromSchemaObject<Recommendation>(Client, await ExchangeForMessageAsync<Schema.recommendation>(cancellationToken, "./api/recommendations/{id}", HttpMethod.GET, null, queryArgs).ConfigureAwait(false)));
      }

      /// <summary>
      /// Returns the recommendation instance specified by the id
      /// </summary>
      [EmitterInfo("Href", "/api/recommendations/{id}")]
      [EmitterInfo("Operation", "Get")]
      public async Task<Recommendation> GetRecommendationByIdAsync(string id)
      {
        // This wrapper supplies CancellationToken.None, and the id check runs in the token
        // overload.
        return (await GetRecommendationByIdAsync(CancellationToken.None, id).ConfigureAwait(false));
      }

      /// <summary>
      /// Retrieve credentials types for all adapters or for specific adapter kinds.
      /// </summary>
      [EmitterInfo("Href", "/api/credentialkinds")]
      [EmitterInfo("Operation", "Get")]
      public CredentialTypes GetCredentialKinds(string[] adapterKind = null)
      {
        var queryArgs = new Params();
        // With several adapter kinds, the array is joined into one query value by
        // ConvertArrayToString.
        AddQueryArgument(queryArgs, "adapterKind", ConvertArrayToString(adapterKind));
        return (FromSchemaObject<CredentialTypes>(Client, ExchangeForMessage<Schema.credentialTypes>("./api/credentialkinds", HttpMethod.GET, null, queryArgs)));
      }

      /// <summary>
      /// Retrieve credentials types for all adapters or for specific adapter kinds.
      /// </summary>
      [EmitterInfo("Href", "/api/credentialkinds")]
      [EmitterInfo("Operation", "Get")]
      public async Task<CredentialTypes> GetCredentialKindsAsync(CancellationToken cancellationToken, string[] adapterKind = null)
      {
        var queryArgs = new Params();
        AddQueryArgument(queryArgs, "adapterKind", ConvertArrayToString(adapterKind));
        return (FromSchemaObject<CredentialTypes>(Client, await ExchangeForMessageAsync<Schema.credentialTypes>(cancellationToken, "./api/credentialkinds", HttpMethod.GET, null, queryArgs).ConfigureAwait(false)));
      }

      /// <summary>
      /// Retrieve credentials types for all adapters or for specific adapter kinds.
      /// </summary>
      [EmitterInfo("Href", "/api/credentialkinds")]
      [EmitterInfo("Operation", "Get")]
      public async Task<CredentialTypes> GetCredentialKindsAsync(string[] adapterKind = null)
      {
        // This wrapper supplies CancellationToken.None and forwards the adapter kinds.
        return (await GetCredentialKindsAsync(CancellationToken.None, adapterKind).ConfigureAwait(false));
      }

      /// <summary>
      /// Get user accounts
      /// </summary>
      [EmitterInfo("Href", "/api/auth/users")]
      [EmitterInfo("Operation", "Get")]
      public Userlist GetUsers(string[] id = null, string[] roleName = null, string[] username = null)
      {
        var queryArgs = new Params();
        // The user filters for id, roleName and username are each arrays flattened into single
        // query values. All three are sent together on one GET.
        AddQueryArgument(queryArgs, "id", ConvertArrayToString(id));
        AddQueryArgument(queryArgs, "roleName", ConvertArrayToString(roleName));
        AddQueryArgument(queryArgs, "username", ConvertArrayToString(username));
        return (FromSchemaObject<Userlist>(Client, ExchangeForMessage<Schema.userlist>("./api/auth/users", HttpMethod.GET, null, queryArgs)));
      }

      /// <summary>
      /// Get user accounts
      /// </summary>
      [EmitterInfo("Href", "/api/auth/users")]
      [EmitterInfo("Operation", "Get")]
      public async Task<Userlist> GetUsersAsync(CancellationToken cancellationToken, string[] id = null, string[] roleName = null, string[] username = null)
      {
        var queryArgs = new Params();
        AddQueryArgument(queryArgs, "id", ConvertArrayToString(id));
        AddQueryArgument(queryArgs, "roleName", ConvertArrayToString(roleName));
        AddQueryArgument(queryArgs, "username", ConvertArrayToString(username));
        return (FromSchemaObject<Userlist>(Client, await ExchangeForMessageAsync<Schema.userlist>(cancellationToken, "./api/auth/users", HttpMethod.GET, null, queryArgs).ConfigureAwait(false)));
      }

      /// <summary>
      /// Delete user accounts by ids
      /// </summary>
      [EmitterInfo("Href", "/api/auth/users")]
      [EmitterInfo("Operation", "Delete")]
      public void DeleteUsers(string[] id = null)
      {
        var queryArgs = new Params();
        // The id array is flattened into a single query value by ConvertArrayToString. The delete
        // targets the collection path, so the query arguments alone determine which accounts the
        // request names.
        AddQueryArgument(queryArgs, "id", ConvertArrayToString(id));
        // Exchange is used without a response type because a delete yields no body. The ids
        // selecting which accounts go travel only in the query string, as with the GET on the same
        // path.
        Exchange("./api/auth/users", HttpMethod.DELETE, null, queryArgs);
      }
    }
}
