namespace EvteTo.VimAutomation.VROps.Views
{
    using Schema = EvteTo.VimAutomation.VROps.Schema;
    
    
    
    /// <summary>
    /// Class that represents a remote API instance that can be used to perform operations on endpoints.
    /// </summary>
    public partial class ServerApi : ViewBase
    {
        
        #region Operations
        
        
        /// <summary>
        /// Creates notification plugin rule.
        /// </summary>
        /// <param name="input">notificationPluginRule to create.</param>
        /// <returns>Created notificationPluginRule.</returns>
        [EmitterInfo("Href", "/api/notifications/rules")]
        [EmitterInfo("Operation", "Post")]
        public NotificationRule CreateNotificationPluginRule(NotificationRule input)
        {
            Params _params = new Params();
            // The public NotificationRule is converted to Schema.notificationRule for the POST
            // body, and the reply is read back as the same schema type.
            Schema.notificationRule _message = ExchangeForMessage<Schema.notificationRule>("./api/notifications/rules", Spring.Http.HttpMethod.POST, ToSchemaObject<Schema.notificationRule>(input), _params);
            // FromSchemaObject is given this.Client and the raw schema message.
            return FromSchemaObject<NotificationRule>(this.Client, _message);
        }
        
        /// <summary>
        /// Creates notification plugin rule.
        /// </summary>
        /// <param name="input">notificationPluginRule to create.</param>
        /// <returns>Created notificationPluginRule.</returns>
        [EmitterInfo("Href", "/api/notifications/rules")]
        [EmitterInfo("Operation", "Post")]
        public async System.Threading.Tasks.Task<NotificationRule> CreateNotificationPluginRuleAsync(System.Threading.CancellationToken cancellationToken, NotificationRule input)
        {
            // The token comes first in this overload's parameter list. That keeps it distinct from
            // the token-less overload that takes only the input.
            Params _params = new Params();
            Schema.notificationRule _message = await ExchangeForMessageAsync<Schema.notificationRule>("./api/notifications/rules", Spring.Http.HttpMethod.POST, ToSchemaObject<Schema.notificationRule>(input), _params, cancellationToken);
            return FromSchemaObject<NotificationRule>(this.Client, _message);
        }
        
        /// <summary>
        /// Creates notification plugin rule.
        /// </summary>
        /// <param name="input">notificationPluginRule to create.</param>
        /// <returns>Created notificationPluginRule.</returns>
        [EmitterInfo("Href", "/api/notifications/rules")]
        [EmitterInfo("Operation", "Post")]
        public async System.Threading.Tasks.Task<NotificationRule> CreateNotificationPluginRuleAsync(NotificationRule input)
        {
            Params _params = new Params();
            // This overload passes CancellationToken.None, so the request cannot be cancelled by
            // the caller once started.
            Schema.notificationRule _message = await ExchangeForMessageAsync<Schema.notificationRule>("./api/notifications/rules", Spring.Http.HttpMethod.POST, ToSchemaObject<Schema.notificationRule>(input), _params, System.Threading.CancellationToken.None);
            return FromSchemaObject<NotificationRule>(this.Client, _message);
        }
        
        /// <summary>
        /// Gets a list of supported alert notification plugin types.
        /// </summary>
        /// <returns>A list of supported alert notification plugin types.</returns>
        [EmitterInfo("Href", "/api/alertplugins/types")]
        [EmitterInfo("Operation", "Get")]
        public NotificationPluginTypes GetAlertPluginTypes()
        {
            Params _params = new Params();
            // GET sends no body, so null is passed for the request object. Params is still created
            // because the exchange call requires one, even with no arguments.
            Schema.notificationPluginTypes _message = ExchangeForMessage<Schema.notificationPluginTypes>("./api/alertplugins/types", Spring.Http.HttpMethod.GET, null, _params);
            return FromSchemaObject<NotificationPluginTypes>(this.Client, _message);
        }
        
        /// <summary>
        /// Gets a list of supported alert notification plugin types.
        /// </summary>
        /// <returns>A list of supported alert notification plugin types.</returns>
        [EmitterInfo("Href", "/api/alertplugins/types")]
        [EmitterInfo("Operation", "Get")]
        public async System.Threading.Tasks.Task<NotificationPluginTypes> GetAlertPluginTypesAsync(System.Threading.CancellationToken cancellationToken)
        {
            Params _params = new Params();
            Schema.notificationPluginTypes _message = await ExchangeForMessageAsync<Schema.notificationPluginTypes>("./api/alertplugins/types", Spring.Http.HttpMethod.GET, null, _params, cancellationToken);
            return FromSchemaObject<NotificationPluginTypes>(this.Client, _message);
        }
        
        /// <summary>
        /// Gets a list of supported alert notification plugin types.
        /// </summary>
        /// <returns>A list of supported alert notification plugin types.</returns>
        [EmitterInfo("Href", "/api/alertplugins/types")]
        [EmitterInfo("Operation", "Get")]
        public async System.Threading.Tasks.Task<NotificationPluginTypes> GetAlertPluginTypesAsync()
        {
            Params _params = new Params();
            // The parameterless async overload forwards CancellationToken.None. Use the overload
            // that takes a token when the call must be cancellable.
            Schema.notificationPluginTypes _message = await ExchangeForMessageAsync<Schema.notificationPluginTypes>("./api/alertplugins/types", Spring.Http.HttpMethod.GET, null, _params, System.Threading.CancellationToken.None);
            return FromSchemaObject<NotificationPluginTypes>(this.Client, _message);
        }
        
        /// <summary>
        /// Gets the alert notification plugin type that matches the given identifier.
        /// </summary>
        /// <param name="pluginTypeId">Alert notification plugin type identifier</param>
        /// <returns>An alert notification plugin type with the given identifier.</returns>
        [EmitterInfo("Href", "/api/alertplugins/types/{pluginTypeId}")]
        [EmitterInfo("Operation", "Get")]
        public NotificationPluginType GetAlertPluginTypeWithId(string pluginTypeId)
        {
            // The identifier is substituted into the URL path, so it is rejected here before any
            // Params are built or any request is sent. Null and "" both throw ArgumentException
            // naming the parameter; whitespace-only strings are not caught by IsNullOrEmpty and
            // pass through.
            if (string.IsNullOrEmpty(pluginTypeId))
            {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "pluginTypeId");
            }
            Params _params = new Params();
            // The name "pluginTypeId" must match the {pluginTypeId} placeholder in the path string
            // below. If either is renamed alone, the placeholder will no longer be filled from
            // this value.
            AddTemplateArgument(_params, "pluginTypeId", pluginTypeId);
            Schema.notificationPluginType _message = ExchangeForMessage<Schema.notificationPluginType>("./api/alertplugins/types/{pluginTypeId}", Spring.Http.HttpMethod.GET, null, _params);
            return FromSchemaObject<NotificationPluginType>(this.Client, _message);
        }
        
        /// <summary>
        /// Gets the alert notification plugin type that matches the given identifier.
        /// </summary>
        /// <param name="pluginTypeId">Alert notification plugin type identifier</param>
        /// <returns>An alert notification plugin type with the given identifier.</returns>
        [EmitterInfo("Href", "/api/alertplugins/types/{pluginTypeId}")]
        [EmitterInfo("Operation", "Get")]
        public async System.Threading.Tasks.Task<NotificationPluginType> GetAlertPluginTypeWithIdAsync(System.Threading.CancellationToken cancellationToken, string pluginTypeId)
        {
            // This is the same guard as in the blocking overload. It runs synchronously inside the
            // async method, so the ArgumentException surfaces through the returned task rather
            // than at the call site.
            if (string.IsNullOrEmpty(pluginTypeId))
            {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "pluginTypeId");
            }
            Params _params = new Params();
            AddTemplateArgument(_params, "pluginTypeId", pluginTypeId);
            Schema.notificationPluginType _message = await ExchangeForMessageAsync<Schema.notificationPluginType>("./api/alertplugins/types/{pluginTypeId}", Spring.Http.HttpMethod.GET, null, _params, cancellationToken);
            return FromSchemaObject<NotificationPluginType>(this.Client, _message);
        }
        
        /// <summary>
        /// Gets the alert notification plugin type that matches the given identifier.
        /// </summary>
        /// <param name="pluginTypeId">Alert notification plugin type identifier</param>
        /// <returns>An alert notification plugin type with the given identifier.</returns>
        [EmitterInfo("Href", "/api/alertplugins/types/{pluginTypeId}")]
        [EmitterInfo("Operation", "Get")]
        public async System.Threading.Tasks.Task<NotificationPluginType> GetAlertPluginTypeWithIdAsync(string pluginTypeId)
        {
            // This is the same guard as the other two GetAlertPluginTypeWithId overloads. Keep all
            // three identical so every variant rejects the same inputs.
            if (string.IsNullOrEmpty(pluginTypeId))
            {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "pluginTypeId");
            }
            Params _params = new Params();
            AddTemplateArgument(_params, "pluginTypeId", pluginTypeId);
            Schema.notificationPluginType _message = await ExchangeForMessageAsync<Schema.notificationPluginType>("./api/alertplugins/types/{pluginTypeId}", Spring.Http.HttpMethod.GET, null, _params, System.Threading.CancellationToken.None);
            return FromSchemaObject<NotificationPluginType>(this.Client, _message);
        }
        
        /// <summary>
        /// Creates a new adapter instance.
        /// </summary>
        /// <param name="input">adapterInfo to save.</param>
        /// <returns>The created adapter instance.</returns>
        [EmitterInfo("Href", "/api/adapters")]
        [EmitterInfo("Operation", "Post")]
        public AdapterInstanceInfoDto CreateAdapterInstance(Createadapterinstance input)
        {
            Params _params = new Params();
            // The request and response use different schema types. The input converts to
            // Schema.createadapterinstance, but the reply is read as
            // Schema.adapterInstanceInfoDto, so the two generic arguments must not be swapped.
            Schema.adapterInstanceInfoDto _message = ExchangeForMessage<Schema.adapterInstanceInfoDto>("./api/adapters", Spring.Http.HttpMethod.POST, ToSchemaObject<Schema.createadapterinstance>(input), _params);
            return FromSchemaObject<AdapterInstanceInfoDto>(this.Client, _message);
        }
        
        /// <summary>
        /// Creates a new adapter instance.
        /// </summary>
        /// <param name="input">adapterInfo to save.</param>
        /// <returns>The created adapter instance.</returns>
        [EmitterInfo("Href", "/api/adapters")]
        [EmitterInfo("Operation", "Post")]
        public async System.Threading.Tasks.Task<AdapterInstanceInfoDto> CreateAdapterInstanceAsync(System.Threading.CancellationToken cancellationToken, Createadapterinstance input)
        {
            Params _params = new Params();
            // The token is passed straight to ExchangeAsync. Cancelling it after the POST is sent
            // does not by itself undo an adapter instance already created on the server.
            Schema.adapterInstanceInfoDto _message = await ExchangeForMessageAsync<Schema.adapterInstanceInfoDto>("./api/adapters", Spring.Http.HttpMethod.POST, ToSchemaObject<Schema.createadapterinstance>(input), _params, cancellationToken);
            return FromSchemaObject<AdapterInstanceInfoDto>(this.Client, _message);
        }
        
        /// <summary>
        /// Creates a new adapter instance.
        /// </summary>
        /// <param name="input">adapterInfo to save.</param>
        /// <returns>The created adapter instance.</returns>
        [EmitterInfo("Href", "/api/adapters")]
        [EmitterInfo("Operation", "Post")]
        public async System.Threading.Tasks.Task<AdapterInstanceInfoDto> CreateAdapterInstanceAsync(Createadapterinstance input)
        {
            Params _params = new Params();
            Schema.adapterInstanceInfoDto _message = await ExchangeForMessageAsync<Schema.adapterInstanceInfoDto>("./api/adapters", Spring.Http.HttpMethod.POST, ToSchemaObject<Schema.createadapterinstance>(input), _params, System.Threading.CancellationToken.None);
            return FromSchemaObject<AdapterInstanceInfoDto>(this.Client, _message);
        }
        
        /// <summary>
        /// Gets a list of adapter instances.
        /// </summary>
        /// <param name="adapterKindKey">Adapter kind key.</param>
        /// <returns>An adapter instance list.</returns>
        [EmitterInfo("Href", "/api/adapters")]
        [EmitterInfo("Operation", "Get")]
        public AdapterInstancesInfoDto EnumerateAdapterInstances(string adapterKindKey = null)
        {
            Params _params = new Params();
            // adapterKindKey is optional and defaults to null. It is handed to AddQueryArgument
            // unchanged either way, so filtering depends only on what that call does with null.
            AddQueryArgument(_params, "adapterKindKey", adapterKindKey);
            Schema.adapterInstancesInfoDto _message = ExchangeForMessage<Schema.adapterInstancesInfoDto>("./api/adapters", Spring.Http.HttpMethod.GET, null, _params);
            return FromSchemaObject<AdapterInstancesInfoDto>(this.Client, _message);
        }
        
        /// <summary>
        /// Gets a list of adapter instances.
        /// </summary>
        /// <param name="adapterKindKey">Adapter kind key.</param>
        /// <returns>An adapter instance list.</returns>
        [EmitterInfo("Href", "/api/adapters")]
        [EmitterInfo("Operation", "Get")]
        public async System.Threading.Tasks.Task<AdapterInstancesInfoDto> EnumerateAdapterInstancesAsync(System.Threading.CancellationToken cancellationToken, string adapterKindKey = null)
        {
            // The cancellation token precedes adapterKindKey because C# requires optional
            // parameters to come last.
            Params _params = new Params();
            AddQueryArgument(_params, "adapterKindKey", adapterKindKey);
            Schema.adapterInstancesInfoDto _message = await ExchangeForMessageAsync<Schema.adapterInstancesInfoDto>("./api/adapters", Spring.Http.HttpMethod.GET, null, _params, cancellationToken);
            return FromSchemaObject<AdapterInstancesInfoDto>(this.Client, _message);
        }
        
        /// <summary>
        /// Gets a list of adapter instances.
        /// </summary>
        /// <param name="adapterKindKey">Adapter kind key.</param>
        /// <returns>An adapter instance list.</returns>
        [EmitterInfo("Href", "/api/adapters")]
        [EmitterInfo("Operation", "Get")]
        public async System.Threading.Tasks.Task<AdapterInstancesInfoDto> EnumerateAdapterInstancesAsync(string adapterKindKey = null)
        {
            Params _params = new Params();
            AddQueryArgument(_params, "adapterKindKey", adapterKindKey);
            Schema.adapterInstancesInfoDto _message = await ExchangeForMessageAsync<Schema.adapterInstancesInfoDto>("./api/adapters", Spring.Http.HttpMethod.GET, null, _params, System.Threading.CancellationToken.None);
            return FromSchemaObject<AdapterInstancesInfoDto>(this.Client, _message);
        }
        
        /// <summary>
        /// Gets an existing adapter instance.
        /// </summary>
        /// <param name="adapterId">Adapter instance identifier.</param>
        /// <returns>An adapter instance.</returns>
        [EmitterInfo("Href", "/api/adapters/{adapterId}")]
        [EmitterInfo("Operation", "Get")]
        public AdapterInstanceInfoDto GetAdapterInstance(string adapterId)
        {
            // adapterId fills the {adapterId} path segment. Null or "" throws ArgumentException
            // here, so an incomplete adapter path is never requested.
            if (string.IsNullOrEmpty(adapterId))
            {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "adapterId");
            }
            Params _params = new Params();
            // The template key must stay spelled exactly like the {adapterId} placeholder in the
            // path on the next line.
            AddTemplateArgument(_params, "adapterId", adapterId);
            Schema.adapterInstanceInfoDto _message = ExchangeForMessage<Schema.adapterInstanceInfoDto>("./api/adapters/{adapterId}", Spring.Http.HttpMethod.GET, null, _params);
            return FromSchemaObject<AdapterInstanceInfoDto>(this.Client, _message);
        }
        
        /// <summary>
        /// Gets an existing adapter instance.
        /// </summary>
        /// <param name="adapterId">Adapter instance identifier.</param>
        /// <returns>An adapter instance.</returns>
        [EmitterInfo("Href", "/api/adapters/{adapterId}")]
        [EmitterInfo("Operation", "Get")]
        public async System.Threading.Tasks.Task<AdapterInstanceInfoDto> GetAdapterInstanceAsync(System.Threading.CancellationToken cancellationToken, string adapterId)
        {
            if (string.IsNullOrEmpty(adapterId))
            {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "adapterId");
            }
            Params _params = new Params();
            AddTemplateArgument(_params, "adapterId", adapterId);
            Schema.adapterInstanceInfoDto _message = await ExchangeForMessageAsync<Schema.adapterInstanceInfoDto>("./api/adapters/{adapterId}", Spring.Http.HttpMethod.GET, null, _params, cancellationToken);
            return FromSchemaObject<AdapterInstanceInfoDto>(this.Client, _message);
        }
        
        /// <summary>
        /// Gets an existing adapter instance.
        /// </summary>
        /// <param name="adapterId">Adapter instance identifier.</param>
        /// <returns>An adapter instance.</returns>
        [EmitterInfo("Href", "/api/adapters/{adapterId}")]
        [EmitterInfo("Operation", "Get")]
        public async System.Threading.Tasks.Task<AdapterInstanceInfoDto> GetAdapterInstanceAsync(string adapterId)
        {
            if (string.IsNullOrEmpty(adapterId))
            {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "adapterId");
            }
            Params _params = new Params();
            AddTemplateArgument(_params, "adapterId", adapterId);
            Schema.adapterInstanceInfoDto _message = await ExchangeForMessageAsync<Schema.adapterInstanceInfoDto>("./api/adapters/{adapterId}", Spring.Http.HttpMethod.GET, null, _params, System.Threading.CancellationToken.None);
            return FromSchemaObject<AdapterInstanceInfoDto>(this.Client, _message);
        }
        
        /// <summary>
        /// Delete an existing adapter instance.
        /// </summary>
        /// <param name="id">Adapter instance identifier.</param>
        /// <param name="deleteResources">Indicates whether or not to delete the managed resources associated with the adapter.</param>
        [EmitterInfo("Href", "/api/adapters/{id}")]
        [EmitterInfo("Operation", "Delete")]
        public void DeleteAdapterInstance(string id, bool? deleteResources = default(bool?))
        {
            // id fills the {id} path segment of a DELETE. Null or "" throws before any request is
            // made, so no DELETE is ever sent against an incomplete adapter path.
            if (string.IsNullOrEmpty(id))
            {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "id");
            }
            Params _params = new Params();
            // deleteResources is a nullable bool and defaults to null. It goes through
            // ConvertToString before being added as a query argument, so the null case, true and
            // false are all handed to the same conversion.
            AddQueryArgument(_params, "deleteResources", ConvertToString(deleteResources));
            // The query argument and the template argument share one Params object. The path
            // placeholder {id} must match the key "id" used here.
            AddTemplateArgument(_params, "id", id);
            Exchange("./api/adapters/{id}", Spring.Http.HttpMethod.DELETE, null, _params);
        }
        
        /// <summary>
        /// Delete an existing adapter instance.
        /// </summary>
        /// <param name="id">Adapter instance identifier.</param>
        /// <param name="deleteResources">Indicates whether or not to delete the managed resources associated with the adapter.</param>
        [EmitterInfo("Href", "/api/adapters/{id}")]
        [EmitterInfo("Operation", "Delete")]
        public async System.Threading.Tasks.Task DeleteAdapterInstanceAsync(System.Threading.CancellationToken cancellationToken, string id, bool? deleteResources = default(bool?))
        {
            // This is the same null/empty guard as the blocking DeleteAdapterInstance. The
            // exception is raised inside the async method and is observed when the task is
            // awaited.
            if (string.IsNullOrEmpty(id))
            {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "id");
            }
            Params _params = new Params();
            // The conversion and argument order mirror the blocking overload. Keep the three
            // Delete variants in step.
            AddQueryArgument(_params, "deleteResources", ConvertToString(deleteResources));
            AddTemplateArgument(_params, "id", id);
            await ExchangeAsync("./api/adapters/{id}", Spring.Http.HttpMethod.DELETE, null, _params, cancellationToken);
        }
        
        /// <summary>
        /// Delete an existing adapter instance.
        /// </summary>
        /// <param name="id">Adapter instance identifier.</param>
        /// <param name="deleteResources">Indicates whether or not to delete the managed resources associated with the adapter.</param>
        [EmitterInfo("Href", "/api/adapters/{id}")]
        [EmitterInfo("Operation", "Delete")]
        public async System.Threading.Tasks.Task DeleteAdapterInstanceAsync(string id, bool? deleteResources = default(bool?))
        {
            if (string.IsNullOrEmpty(id))
            {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "id");
            }
            Params _params = new Params();
            AddQueryArgument(_params, "deleteResources", ConvertToString(deleteResources));
            AddTemplateArgument(_params, "id", id);
            // This overload uses CancellationToken.None, so a started delete cannot be cancelled
            // from the caller side.
            await ExchangeAsync("./api/adapters/{id}", Spring.Http.HttpMethod.DELETE, null, _params, System.Threading.CancellationToken.None);
        }
        
        /// <summary>
        /// Gets a list of supported adapter types.
        /// </summary>
        /// <returns>A list of supported adapter types.</returns>
        [EmitterInfo("Href", "/api/adapterkinds")]
        [EmitterInfo("Operation", "Get")]
        public AdapterKinds GetAdapterTypes()
        {
            Params _params = new Params();
            // The adapter-kind list takes no arguments. The empty Params is still required by
            // ExchangeForMessage.
            Schema.adapterKinds _message = ExchangeForMessage<Schema.adapterKinds>("./api/adapterkinds", Spring.Http.HttpMethod.GET, null, _params);
            return FromSchemaObject<AdapterKinds>(this.Client, _message);
        }
        
        /// <summary>
        /// Gets a list of supported adapter types.
        /// </summary>
        /// <returns>A list of supported adapter types.</returns>
        [EmitterInfo("Href", "/api/adapterkinds")]
        [EmitterInfo("Operation", "Get")]
        public async System.Threading.Tasks.Task<AdapterKinds> GetAdapterTypesAsync(System.Threading.CancellationToken cancellationToken)
        {
            Params _params = new Params();
            Schema.adapterKinds _message = await ExchangeForMessageAsync<Schema.adapterKinds>("./api/adapterkinds", Spring.Http.HttpMethod.GET, null, _params, cancellationToken);
            return FromSchemaObject<AdapterKinds>(this.Client, _message);
        }
        
        /// <summary>
        /// Gets a list of supported adapter types.
        /// </summary>
        /// <returns>A list of supported adapter types.</returns>
        [EmitterInfo("Href", "/api/adapterkinds")]
        [EmitterInfo("Operation", "Get")]
        public async System.Threading.Tasks.Task<AdapterKinds> GetAdapterTypesAsync()
        {
            Params _params = new Params();
            Schema.adapterKinds _message = await ExchangeForMessageAsync<Schema.adapterKinds>("./api/adapterkinds", Spring.Http.HttpMethod.GET, null, _params, System.Threading.CancellationToken.None);
            return FromSchemaObject<AdapterKinds>(this.Client, _message);
        }
        
        /// <summary>
        /// Gets the adapter type that matches the given identifier.
        /// </summary>
        /// <param name="id">Adapter type identifier.</param>
        /// <returns>An adapter type with the given identifier.</returns>
        [EmitterInfo("Href", "/api/adapterkinds/{id}")]
        [EmitterInfo("Operation", "Get")]
        public AdapterKind GetAdapterType(string id)
        {
            // The id fills the {id} segment of the adapter-kind path. Null or "" throws
            // ArgumentException before the request is built.
            if (string.IsNullOrEmpty(id))
            {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "id");
            }
            Params _params = new Params();
            AddTemplateArgument(_params, "id", id);
            // The reply maps from Schema.adapterKind to AdapterKind.
            Schema.adapterKind _message = ExchangeForMessage<Schema.adapterKind>("./api/adapterkinds/{id}", Spring.Http.HttpMethod.GET, null, _params);
            return FromSchemaObject<AdapterKind>(this.Client, _message);
        }
        
        /// <summary>
        /// Gets the adapter type that matches the given identifier.
        /// </summary>
        /// <param name="id">Adapter type identifier.</param>
        /// <returns>An adapter type with the given identifier.</returns>
        [EmitterInfo("Href", "/api/adapterkinds/{id}")]
        [EmitterInfo("Operation", "Get")]
        public async System.Threading.Tasks.Task<AdapterKind> GetAdapterTypeAsync(System.Threading.CancellationToken cancellationToken, string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "id");
            }
            Params _params = new Params();
            AddTemplateArgument(_params, "id", id);
            Schema.adapterKind _message = await ExchangeForMessageAsync<Schema.adapterKind>("./api/adapterkinds/{id}", Spring.Http.HttpMethod.GET, null, _params, cancellationToken);
            return FromSchemaObject<AdapterKind>(this.Client, _message);
        }
        
        /// <summary>
        /// Gets the adapter type that matches the given identifier.
        /// </summary>
        /// <param name="id">Adapter type identifier.</param>
        /// <returns>An adapter type with the given identifier.</returns>
        [EmitterInfo("Href", "/api/adapterkinds/{id}")]
        [EmitterInfo("Operation", "Get")]
        public async System.Threading.Tasks.Task<AdapterKind> GetAdapterTypeAsync(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "id");
            }
            Params _params = new Params();
            AddTemplateArgument(_params, "id", id);
            Schema.adapterKind _message = await ExchangeForMessageAsync<Schema.adapterKind>("./api/adapterkinds/{id}", Spring.Http.HttpMethod.GET, null, _params, System.Threading.CancellationToken.None);
            return FromSchemaObject<AdapterKind>(this.Client, _message);
        }
        
        /// <summary>
        /// Receives events from an external monitoring or event tracking system.
        /// </summary>
        /// <param name="input">The event to receive.</param>
        [EmitterInfo("Href", "/api/events")]
        [EmitterInfo("Operation", "Post")]
        public void PushEvent(Event input)
        {
            Params _params = new Params();
            // Schema.@event uses the @ prefix because event is a C# keyword. The body goes through
            // Exchange rather than ExchangeForMessage, because this operation returns no message
            // to convert.
            Exchange("./api/events", Spring.Http.HttpMethod.POST, ToSchemaObject<Schema.@event>(input), _params);
        }
        
        /// <summary>
        /// Receives events from an external monitoring or event tracking system.
        /// </summary>
        /// <param name="input">The event to receive.</param>
        [EmitterInfo("Href", "/api/events")]
        [EmitterInfo("Operation", "Post")]
        public async System.Threading.Tasks.Task PushEventAsync(System.Threading.CancellationToken cancellationToken, Event input)
        {
            Params _params = new Params();
            // The async push awaits ExchangeAsync so that failures surface on the returned task.
            // No value is produced, matching the void blocking variant.
            await ExchangeAsync("./api/events", Spring.Http.HttpMethod.POST, ToSchemaObject<Schema.@event>(input), _params, cancellationToken);
        }
        
        /// <summary>
        /// Receives events from an external monitoring or event tracking system.
        /// </summary>
        /// <param name="input">The event to receive.</param>
        [EmitterInfo("Href", "/api/events")]
        [EmitterInfo("Operation", "Post")]
        public async System.Threading.Tasks.Task PushEventAsync(Event input)
        {
            Params _params = new Params();
            await ExchangeAsync("./api/events", Spring.Http.HttpMethod.POST, ToSchemaObject<Schema.@event>(input), _params, System.Threading.CancellationToken.None);
        }
        
        /// <summary>
        /// Receives events from an external monitoring or event tracking system.
        /// </summary>
        /// <param name="adapterKind">Adapter kind key.</param>
        /// <param name="input">The event to receive.</param>
        [EmitterInfo("Href", "/api/events/adapterkinds/{adapterKind}")]
        [EmitterInfo("Operation", "Post")]
        public void PushEventByAdapterKindKey(string adapterKind, Event input)
        {
            // adapterKind fills the {adapterKind} path segment. Null or "" throws
            // ArgumentException, and the event body is never serialized in that case.
            if (string.IsNullOrEmpty(adapterKind))
            {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "adapterKind");
            }
            Params _params = new Params();
            // The key "adapterKind" must match the {adapterKind} placeholder in the events path
            // below.
            AddTemplateArgument(_params, "adapterKind", adapterKind);
            Exchange("./api/events/adapterkinds/{adapterKind}", Spring.Http.HttpMethod.POST, ToSchemaObject<Schema.@event>(input), _params);
        }
        
        /// <summary>
        /// Receives events from an external monitoring or event tracking system.
        /// </summary>
        /// <param name="adapterKind">Adapter kind key.</param>
        /// <param name="input">The event to receive.</param>
        [EmitterInfo("Href", "/api/events/adapterkinds/{adapterKind}")]
        [EmitterInfo("Operation", "Post")]
        public async System.Threading.Tasks.Task PushEventByAdapterKindKeyAsync(System.Threading.CancellationToken cancellationToken, string adapterKind, Event input)
        {
            if (string.IsNullOrEmpty(adapterKind))
            {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "adapterKind");
            }
            Params _params = new Params();
            AddTemplateArgument(_params, "adapterKind", adapterKind);
            await ExchangeAsync("./api/events/adapterkinds/{adapterKind}", Spring.Http.HttpMethod.POST, ToSchemaObject<Schema.@event>(input), _params, cancellationToken);
        }
        
        /// <summary>
        /// Receives events from an external monitoring or event tracking system.
        /// </summary>
        /// <param name="adapterKind">Adapter kind key.</param>
        /// <param name="input">The event to receive.</param>
        [EmitterInfo("Href", "/api/events/adapterkinds/{adapterKind}")]
        [EmitterInfo("Operation", "Post")]
        public async System.Threading.Tasks.Task PushEventByAdapterKindKeyAsync(string adapterKind, Event input)
        {
            if (string.IsNullOrEmpty(adapterKind))
            {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "adapterKind");
            }
            Params _params = new Params();
            AddTemplateArgument(_params, "adapterKind", adapterKind);
            // This uses CancellationToken.None, so the push cannot be cancelled. The null/empty
            // guard above still runs before any conversion.
            await ExchangeAsync("./api/events/adapterkinds/{adapterKind}", Spring.Http.HttpMethod.POST, ToSchemaObject<Schema.@event>(input), _params, System.Threading.CancellationToken.None);
        }
        
        /// <summary>
        /// Receives events from an external monitoring or event tracking system.
        /// </summary>
        /// <param name="input">The events to receive.</param>
        [EmitterInfo("Href", "/api/events/bulk")]
        [EmitterInfo("Operation", "Post")]
        public void PushEvents(Events input)
        {
            Params _params = new Params();
            // The bulk payload is converted to Schema.events as one body. It is posted to the
            // /bulk path, not to the single-event path.
            Exchange("./api/events/bulk", Spring.Http.HttpMethod.POST, ToSchemaObject<Schema.events>(input), _params);
        }
        
        /// <summary>
        /// Receives events from an external monitoring or event tracking system.
        /// </summary>
        /// <param name="input">The events to receive.</param>
        [EmitterInfo("Href", "/api/events/bulk")]
        [EmitterInfo("Operation", "Post")]
        public async System.Threading.Tasks.Task PushEventsAsync(System.Threading.CancellationToken cancellationToken, Events input)
        {
            Params _params = new Params();
            // This posts the whole Events collection in one request using the caller's token.
            // Cancelling it abandons the entire batch, not individual events.
            await ExchangeAsync("./api/events/bulk", Spring.Http.HttpMethod.POST, ToSchemaObject<Schema.events>(input), _params, cancellationToken);
        }
        
        /// <summary>
        /// Receives events from an external monitoring or event tracking system.
        /// </summary>
        /// <param name="input">The events to receive.</param>
        [EmitterInfo("Href", "/api/events/bulk")]
        [EmitterInfo("Operation", "Post")]
        public async System.Threading.Tasks.Task PushEventsAsync(Events input)
        {
            Params _params = new Params();
            await ExchangeAsync("./api/events/bulk", Spring.Http.HttpMethod.POST, ToSchemaObject<Schema.events>(input), _params, System.Threading.CancellationToken.None);
        }
        
        /// <summary>
        /// Receives events from an external monitoring or event tracking system.
        /// </summary>
        /// <param name="adapterKind">Adapter kind key.</param>
        /// <param name="input">The events to receive.</param>
        [EmitterInfo("Href", "/api/events/bulk/adapterkinds/{adapterKind}")]
        [EmitterInfo("Operation", "Post")]
        public void PushEventsByAdapterKindKey(string adapterKind, Events input)
        {
            // This is the bulk variant of the adapter-kind guard. Null or "" throws before any of
            // the events are converted or sent.
            if (string.IsNullOrEmpty(adapterKind))
            {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "adapterKind");
            }
            Params _params = new Params();
            AddTemplateArgument(_params, "adapterKind", adapterKind);
            Exchange("./api/events/bulk/adapterkinds/{adapterKind}", Spring.Http.HttpMethod.POST, ToSchemaObject<Schema.events>(input), _params);
        }
        
        /// <summary>
        /// Receives events from an external monitoring or event tracking system.
        /// </summary>
        /// <param name="adapterKind">Adapter kind key.</param>
        /// <param name="input">The events to receive.</param>
        [EmitterInfo("Href", "/api/events/bulk/adapterkinds/{adapterKind}")]
        [EmitterInfo("Operation", "Post")]
        public async System.Threading.Tasks.Task PushEventsByAdapterKindKeyAsync(System.Threading.CancellationToken cancellationToken, string adapterKind, Events input)
        {
            if (string.IsNullOrEmpty(adapterKind))
            {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "adapterKind");
            }
            Params _params = new Params();
            AddTemplateArgument(_params, "adapterKind", adapterKind);
            // The bulk adapter-kind push combines the path template with a Schema.events body. The
            // template key and placeholder must match, as in the single-event variant.
            await ExchangeAsync("./api/events/bulk/adapterkinds/{adapterKind}", Spring.Http.HttpMethod.POST, ToSchemaObject<Schema.events>(input), _params, cancellationToken);
        }
        
        /// <summary>
        /// Receives events from an external monitoring or event tracking system.
        /// </summary>
        /// <param name="adapterKind">Adapter kind key.</param>
        /// <param name="input">The events to receive.</param>
        [EmitterInfo("Href", "/api/events/bulk/adapterkinds/{adapterKind}")]
        [EmitterInfo("Operation", "Post")]
        public async System.Threading.Tasks.Task PushEventsByAdapterKindKeyAsync(string adapterKind, Events input)
        {
            if (string.IsNullOrEmpty(adapterKind))
            {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "adapterKind");
            }
            Params _params = new Params();
            AddTemplateArgument(_params, "adapterKind", adapterKind);
            await ExchangeAsync("./api/events/bulk/adapterkinds/{adapterKind}", Spring.Http.HttpMethod.POST, ToSchemaObject<Schema.events>(input), _params, System.Threading.CancellationToken.None);
        }
        
        /// <summary>
        /// Gets a list of maintenance schedules.
        /// </summary>
        /// <param name="id">Schedule identifier.</param>
        /// <param name="name">Schedule unique name.</param>
        /// <returns>The list of maintenance schedules.</returns>
        [EmitterInfo("Href", "/api/maintenanceschedules")]
        [EmitterInfo("Operation", "Get")]
        public MaintenanceSchedules GetMaintenanceSchedules(string[] id = null, string[] name = null)
        {
            Params _params = new Params();
            // Each array is flattened by ConvertArrayToString into one query value. Both id and
            // name default to null and are passed through the same conversion when omitted.
            AddQueryArgument(_params, "id", ConvertArrayToString(id));
            AddQueryArgument(_params, "name", ConvertArrayToString(name));
            Schema.maintenanceSchedules _message = ExchangeForMessage<Schema.maintenanceSchedules>("./api/maintenanceschedules", Spring.Http.HttpMethod.GET, null, _params);
            return FromSchemaObject<MaintenanceSchedules>(this.Client, _message);
        }
        
        /// <summary>
        /// Gets a list of maintenance schedules.
        /// </summary>
        /// <param name="id">Schedule identifier.</param>
        /// <param name="name">Schedule unique name.</param>
        /// <returns>The list of maintenance schedules.</returns>
        [EmitterInfo("Href", "/api/maintenanceschedules")]
        [EmitterInfo("Operation", "Get")]
        public async System.Threading.Tasks.Task<MaintenanceSchedules> GetMaintenanceSchedulesAsync(System.Threading.CancellationToken cancellationToken, string[] id = null, string[] name = null)
        {
            // The token is first because the id and name arrays are optional, and C# requires
            // optional parameters to be last.
            Params _params = new Params();
            AddQueryArgument(_params, "id", ConvertArrayToString(id));
            AddQueryArgument(_params, "name", ConvertArrayToString(name));
            // The reply is read as Schema.maintenanceSchedules and mapped to MaintenanceSchedules.
            // The path here must stay equal to the Href in the EmitterInfo attribute, minus the
            // leading "./".
            Schema.maintenanceSchedules _message = await ExchangeForMessageAsync<Schema.maintenanceSchedules>("./api/maintenanceschedules", Spring.Http.HttpMethod.GET, null, _params, cancellationToken);
            return FromSchemaObject<MaintenanceSchedules>(this.Client, _message);
        }
        #endregion
    }
}
