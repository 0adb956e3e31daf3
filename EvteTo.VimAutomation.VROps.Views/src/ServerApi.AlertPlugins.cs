/*
 * Wraps REST endpoints for alert plugins, notification rules and starting resource monitoring as
 * methods of the partial ServerApi class. Each method builds a fresh Params, fills in query or
 * path-template arguments, and calls ExchangeAsync or ExchangeForMessageAsync with a relative path
 * and HTTP verb. Where a response is read, the schema object is turned into the matching view type
 * by FromSchemaObject, given this.Client. POST bodies are built from the view input with
 * ToSchemaObject. Apart from StartMonitoringAsync, the methods come in pairs: one forwards a
 * CancellationToken, and the Impl variant issues the same request without one.
 */
namespace EvteTo.VimAutomation.VROps.Views
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Spring.Http;
    using Spring.Rest.Client;
    using EvteTo.VimAutomation.VROps.Schema;

    public partial class ServerApi : EvteTo.VimAutomation.VROps.Views.ViewBase
    {
        /// <summary>
        /// Sends a PUT with no body, passing both arrays as query arguments after
        /// ConvertArrayToString flattens each into a single value. The task completes without a
        /// result, and this method takes no cancellation token.
        /// </summary>
        public async Task StartMonitoringAsync(String[] id, String[] adapterId) {
            var parameters = new Params();
            AddQueryArgument(parameters, "id", ConvertArrayToString(id));
            AddQueryArgument(parameters, "adapterId", ConvertArrayToString(adapterId));
    
            // ExchangeAsync is used instead of ExchangeForMessageAsync because nothing is read
            // back from the response.
            await this.ExchangeAsync("./api/resources/monitoringstate/start", HttpMethod.PUT, null, parameters);
        }
    /// <summary>
    /// Lists alert plugin instances, filtered by pluginTypeId sent as a query argument. Unlike the
    /// get-by-id methods, pluginTypeId is not checked for null or empty before the request. The
    /// token is forwarded so the exchange can be cancelled.
    /// </summary>
    public async System.Threading.Tasks.Task<EvteTo.VimAutomation.VROps.Views.NotificationPluginInstances> AlertPluginsFindByAsync(string pluginTypeId, System.Threading.CancellationToken cancellationToken) {
        EvteTo.VimAutomation.VROps.Views.ViewBase.Params parameters = new EvteTo.VimAutomation.VROps.Views.ViewBase.Params();
        EvteTo.VimAutomation.VROps.Views.ViewBase.AddQueryArgument(parameters, "pluginTypeId", pluginTypeId);
        EvteTo.VimAutomation.VROps.Schema.notificationPluginInstances result = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.notificationPluginInstances>("./api/alertplugins", Spring.Http.HttpMethod.GET, null, parameters, cancellationToken);
        // Converts the schema-level result into the view type, handing it the client of this
        // ServerApi.
        return EvteTo.VimAutomation.VROps.Views.ViewBase.FromSchemaObject<EvteTo.VimAutomation.VROps.Views.NotificationPluginInstances>(this.Client, result);
    }
    
    /// <summary>
    /// Issues the same GET as AlertPluginsFindByAsync but calls the exchange overload without a
    /// cancellation token.
    /// </summary>
    public async System.Threading.Tasks.Task<EvteTo.VimAutomation.VROps.Views.NotificationPluginInstances> AlertPluginsFindByImplAsync(string pluginTypeId) {
        EvteTo.VimAutomation.VROps.Views.ViewBase.Params parameters = new EvteTo.VimAutomation.VROps.Views.ViewBase.Params();
        EvteTo.VimAutomation.VROps.Views.ViewBase.AddQueryArgument(parameters, "pluginTypeId", pluginTypeId);
        EvteTo.VimAutomation.VROps.Schema.notificationPluginInstances result = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.notificationPluginInstances>("./api/alertplugins", Spring.Http.HttpMethod.GET, null, parameters);
        return EvteTo.VimAutomation.VROps.Views.ViewBase.FromSchemaObject<EvteTo.VimAutomation.VROps.Views.NotificationPluginInstances>(this.Client, result);
    }
    
    /// <summary>
    /// Creates an alert plugin instance by POSTing the input, converted to its schema form, and
    /// returns the instance as the server sends it back.
    /// </summary>
    public async System.Threading.Tasks.Task<EvteTo.VimAutomation.VROps.Views.NotificationPluginInstance> AlertPluginsCreateAsync(EvteTo.VimAutomation.VROps.Views.NotificationPluginInstance input, System.Threading.CancellationToken cancellationToken) {
        EvteTo.VimAutomation.VROps.Views.ViewBase.Params parameters = new EvteTo.VimAutomation.VROps.Views.ViewBase.Params();
        // The Params stays empty because this path has no query or template arguments, yet it is
        // still passed to the exchange call.
        EvteTo.VimAutomation.VROps.Schema.notificationPluginInstance result = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.notificationPluginInstance>("./api/alertplugins", Spring.Http.HttpMethod.POST, EvteTo.VimAutomation.VROps.Views.ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.notificationPluginInstance>(input), parameters, cancellationToken);
        return EvteTo.VimAutomation.VROps.Views.ViewBase.FromSchemaObject<EvteTo.VimAutomation.VROps.Views.NotificationPluginInstance>(this.Client, result);
    }
    
    /// <summary>
    /// Same POST as AlertPluginsCreateAsync, but without a cancellation token.
    /// </summary>
    public async System.Threading.Tasks.Task<EvteTo.VimAutomation.VROps.Views.NotificationPluginInstance> AlertPluginsCreateImplAsync(EvteTo.VimAutomation.VROps.Views.NotificationPluginInstance input) {
        EvteTo.VimAutomation.VROps.Views.ViewBase.Params parameters = new EvteTo.VimAutomation.VROps.Views.ViewBase.Params();
        EvteTo.VimAutomation.VROps.Schema.notificationPluginInstance result = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.notificationPluginInstance>("./api/alertplugins", Spring.Http.HttpMethod.POST, EvteTo.VimAutomation.VROps.Views.ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.notificationPluginInstance>(input), parameters);
        return EvteTo.VimAutomation.VROps.Views.ViewBase.FromSchemaObject<EvteTo.VimAutomation.VROps.Views.NotificationPluginInstance>(this.Client, result);
    }
    
    /// <summary>
    /// Fetches one alert plugin instance by id. The argument check runs before any request: for
    /// example, pluginId "" or null throws ArgumentException naming pluginId, and nothing is sent.
    /// </summary>
    public async System.Threading.Tasks.Task<EvteTo.VimAutomation.VROps.Views.NotificationPluginInstance> AlertPluginsGetByIdAsync(string pluginId, System.Threading.CancellationToken cancellationToken) {
        if ((string.IsNullOrEmpty(pluginId) == true)) {
            throw new System.ArgumentException("Parameter cannot be null or empty.", "pluginId");
        }
        EvteTo.VimAutomation.VROps.Views.ViewBase.Params parameters = new EvteTo.VimAutomation.VROps.Views.ViewBase.Params();
        // A template argument rather than a query argument, because pluginId fills the {pluginId}
        // placeholder in the path below.
        EvteTo.VimAutomation.VROps.Views.ViewBase.AddTemplateArgument(parameters, "pluginId", pluginId);
        // The path keeps the {pluginId} placeholder that the template argument above is meant to
        // fill.
        EvteTo.VimAutomation.VROps.Schema.notificationPluginInstance result = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.notificationPluginInstance>("./api/alertplugins/{pluginId}", Spring.Http.HttpMethod.GET, null, parameters, cancellationToken);
        return EvteTo.VimAutomation.VROps.Views.ViewBase.FromSchemaObject<EvteTo.VimAutomation.VROps.Views.NotificationPluginInstance>(this.Client, result);
    }
    
    /// <summary>
    /// Same validation and GET as AlertPluginsGetByIdAsync, sent without a cancellation token.
    /// </summary>
    public async System.Threading.Tasks.Task<EvteTo.VimAutomation.VROps.Views.NotificationPluginInstance> AlertPluginsGetByIdImplAsync(string pluginId) {
        if ((string.IsNullOrEmpty(pluginId) == true)) {
            throw new System.ArgumentException("Parameter cannot be null or empty.", "pluginId");
        }
        EvteTo.VimAutomation.VROps.Views.ViewBase.Params parameters = new EvteTo.VimAutomation.VROps.Views.ViewBase.Params();
        EvteTo.VimAutomation.VROps.Views.ViewBase.AddTemplateArgument(parameters, "pluginId", pluginId);
        EvteTo.VimAutomation.VROps.Schema.notificationPluginInstance result = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.notificationPluginInstance>("./api/alertplugins/{pluginId}", Spring.Http.HttpMethod.GET, null, parameters);
        return EvteTo.VimAutomation.VROps.Views.ViewBase.FromSchemaObject<EvteTo.VimAutomation.VROps.Views.NotificationPluginInstance>(this.Client, result);
    }
    
    /// <summary>
    /// Lists all notification rules with a GET that carries no query or template arguments. The
    /// token is forwarded to the exchange.
    /// </summary>
    public async System.Threading.Tasks.Task<EvteTo.VimAutomation.VROps.Views.NotificationRules> NotificationRulesFindAllAsync(System.Threading.CancellationToken cancellationToken) {
        EvteTo.VimAutomation.VROps.Views.ViewBase.Params parameters = new EvteTo.VimAutomation.VROps.Views.ViewBase.Params();
        EvteTo.VimAutomation.VROps.Schema.notificationRules result = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.notificationRules>("./api/notifications/rules", Spring.Http.HttpMethod.GET, null, parameters, cancellationToken);
        return EvteTo.VimAutomation.VROps.Views.ViewBase.FromSchemaObject<EvteTo.VimAutomation.VROps.Views.NotificationRules>(this.Client, result);
    }
    
    /// <summary>
    /// Same GET as NotificationRulesFindAllAsync but without a cancellation token.
    /// </summary>
    public async System.Threading.Tasks.Task<EvteTo.VimAutomation.VROps.Views.NotificationRules> NotificationRulesFindAllImplAsync() {
        EvteTo.VimAutomation.VROps.Views.ViewBase.Params parameters = new EvteTo.VimAutomation.VROps.Views.ViewBase.Params();
        EvteTo.VimAutomation.VROps.Schema.notificationRules result = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.notificationRules>("./api/notifications/rules", Spring.Http.HttpMethod.GET, null, parameters);
        return EvteTo.VimAutomation.VROps.Views.ViewBase.FromSchemaObject<EvteTo.VimAutomation.VROps.Views.NotificationRules>(this.Client, result);
    }
    
    /// <summary>
    /// Creates a notification rule by POSTing the input in its schema form to the same path the
    /// listing methods read from. The server's copy of the rule is returned as a view.
    /// </summary>
    public async System.Threading.Tasks.Task<EvteTo.VimAutomation.VROps.Views.NotificationRule> NotificationRulesCreateAsync(EvteTo.VimAutomation.VROps.Views.NotificationRule input, System.Threading.CancellationToken cancellationToken) {
        EvteTo.VimAutomation.VROps.Views.ViewBase.Params parameters = new EvteTo.VimAutomation.VROps.Views.ViewBase.Params();
        // The request verb alone separates creating a rule from listing rules, since both use this
        // path.
        EvteTo.VimAutomation.VROps.Schema.notificationRule result = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.notificationRule>("./api/notifications/rules", Spring.Http.HttpMethod.POST, EvteTo.VimAutomation.VROps.Views.ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.notificationRule>(input), parameters, cancellationToken);
        return EvteTo.VimAutomation.VROps.Views.ViewBase.FromSchemaObject<EvteTo.VimAutomation.VROps.Views.NotificationRule>(this.Client, result);
    }
    
    /// <summary>
    /// Same POST as NotificationRulesCreateAsync, but without a cancellation token.
    /// </summary>
    public async System.Threading.Tasks.Task<EvteTo.VimAutomation.VROps.Views.NotificationRule> NotificationRulesCreateImplAsync(EvteTo.VimAutomation.VROps.Views.NotificationRule input) {
        EvteTo.VimAutomation.VROps.Views.ViewBase.Params parameters = new EvteTo.VimAutomation.VROps.Views.ViewBase.Params();
        EvteTo.VimAutomation.VROps.Schema.notificationRule result = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.notificationRule>("./api/notifications/rules", Spring.Http.HttpMethod.POST, EvteTo.VimAutomation.VROps.Views.ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.notificationRule>(input), parameters);
        return EvteTo.VimAutomation.VROps.Views.ViewBase.FromSchemaObject<EvteTo.VimAutomation.VROps.Views.NotificationRule>(this.Client, result);
    }
    }
}
