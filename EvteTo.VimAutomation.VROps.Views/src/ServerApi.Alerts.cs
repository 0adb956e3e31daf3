using System;
using System.Threading;
using System.Threading.Tasks;

using Spring.Http;
using Spring.Http.Converters;
using Spring.Rest.Client;

using EvteTo.VimAutomation.VROps.Schema;

namespace EvteTo.VimAutomation.VROps.Views
{
    public partial class ServerApi : ViewBase
    {
        
        /// < summary >
        /// Get alerts.
        /// < / summary >
        /// < param name="page">Page number.
        /// The value is zero-based.</param>
        /// < param name="pageSize">Number of items to be retrieved per page.</param>
        /// 	<param name="id">Alert identifier to filter the output. You can enter multiple IDs to filter by.</param>
        /// 	<param name="resourceId">Alert resource identifier to filter the output. You can enter multiple IDs to filter by.</param>
        public async Task<Alerts> QueryAlertsAsync(int? page, int? pageSize, string[] id, string[] resourceId)
        {
            // Filters go in the query string; nullable page and paging values pass through
            // ConvertToString, and arrays are joined by ConvertArrayToString, so the format of
            // absent or empty filters depends on those helpers.
            var uriVars = new Params();
            AddQueryArgument(uriVars, "page", ConvertToString(page));
            AddQueryArgument(uriVars, "pageSize", ConvertToString(pageSize));
            AddQueryArgument(uriVars, "id", ConvertArrayToString(id));
            AddQueryArgument(uriVars, "resourceId", ConvertArrayToString(resourceId));
            // The client is read once and handed to FromSchemaObject, so the view objects are
            // built against the same client that served this call.
            Spring.Rest.Client.IRestOperations client = this.Client;
            // This overload takes no cancellation token, so the request cannot be cancelled by the
            // caller once started.
            var response = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.alerts>("./api/alerts", HttpMethod.GET, null, uriVars);
            return FromSchemaObject<Alerts>(client, response);
        }
        
        /// < summary >
        /// Query alerts.
        /// < / summary >
        /// < param name="page">Page number.
        /// The value is zero-based.</param>
        /// < param name="pageSize">Number of items to be retrieved per page.</param>
        /// < param name="input">Alert query.</param>
        public async Task<Alerts> QueryAsync(int? page, int? pageSize, AlertQuery input, CancellationToken cancellationToken)
        {
            var uriVars = new Params();
            AddQueryArgument(uriVars, "page", ConvertToString(page));
            AddQueryArgument(uriVars, "pageSize", ConvertToString(pageSize));
            Spring.Rest.Client.IRestOperations client = this.Client;
            // The AlertQuery view is turned into its schema form and sent as the POST body; paging
            // stays in the query string, not in the body.
            var response = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.alerts>("./api/alerts/query", HttpMethod.POST, ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.alertQuery>(input), uriVars, cancellationToken);
            return FromSchemaObject<Alerts>(client, response);
        }
        
        /// < summary >
        /// Query alerts.
        /// < / summary >
        /// < param name="page">Page number.
        /// The value is zero-based.</param>
        /// < param name="pageSize">Number of items to be retrieved per page.</param>
        /// < param name="input">Alert query.</param>
        public async Task<Alerts> QueryAsync(int? page, int? pageSize, AlertQuery input)
        {
            var uriVars = new Params();
            AddQueryArgument(uriVars, "page", ConvertToString(page));
            AddQueryArgument(uriVars, "pageSize", ConvertToString(pageSize));
            Spring.Rest.Client.IRestOperations client = this.Client;
            // Same request as the overload above without a token; keep the route, method and body
            // conversion of both in step when either changes.
            var response = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.alerts>("./api/alerts/query", HttpMethod.POST, ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.alertQuery>(input), uriVars);
            return FromSchemaObject<Alerts>(client, response);
        }
        
        /// < summary >
        /// Get alert types.
        /// < / summary >
        /// < param name="ignoreLegacy">Filters the results to exclude legacy alert types when set to true.</param>
        public async Task<AlertTypes> GetTypesAsync(bool? ignoreLegacy, CancellationToken cancellationToken)
        {
            var uriVars = new Params();
            // A null ignoreLegacy goes through ConvertToString like the other optional values;
            // only an explicit true is documented to drop legacy alert types.
            AddQueryArgument(uriVars, "ignoreLegacy", ConvertToString(ignoreLegacy));
            Spring.Rest.Client.IRestOperations client = this.Client;
            var response = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.alertTypes>("./api/alerts/types", HttpMethod.GET, null, uriVars, cancellationToken);
            return FromSchemaObject<AlertTypes>(client, response);
        }
        
        /// < summary >
        /// Get alert types.
        /// < / summary >
        /// < param name="ignoreLegacy">Filters the results to exclude legacy alert types when set to true.</param>
        public async Task<AlertTypes> GetTypesAsync(bool? ignoreLegacy)
        {
            var uriVars = new Params();
            AddQueryArgument(uriVars, "ignoreLegacy", ConvertToString(ignoreLegacy));
            Spring.Rest.Client.IRestOperations client = this.Client;
            var response = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.alertTypes>("./api/alerts/types", HttpMethod.GET, null, uriVars);
            return FromSchemaObject<AlertTypes>(client, response);
        }
        
        /// < summary >
        /// Gets alert.
        /// < / summary >
        /// < param name="id">alert identifier.</param>
        public async Task<Alert> GetAsync(string id, CancellationToken cancellationToken)
        {
            // The identifier fills the path template, so a null or empty value is rejected here
            // before any request is made rather than yielding a malformed route.
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentException("Parameter cannot be null or empty.", "id");
            }
            var urlArgs = new Params();
            // This is a template argument, not a query argument; it replaces the {id} placeholder
            // in the route below.
            AddTemplateArgument(urlArgs, "id", id);
            Spring.Rest.Client.IRestOperations client = this.Client;
            var response = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.alert>("./api/alerts/{id}", HttpMethod.GET, null, urlArgs, cancellationToken);
            return FromSchemaObject<Alert>(client, response);
        }
        
        /// < summary >
        /// Gets alert.
        /// < / summary >
        /// < param name="id">alert identifier.</param>
        public async Task<Alert> GetAsync(string id)
        {
            // Same guard as the overload with a token; both must reject null and empty identifiers
            // alike.
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentException("Parameter cannot be null or empty.", "id");
            }
            var urlArgs = new Params();
            AddTemplateArgument(urlArgs, "id", id);
            Spring.Rest.Client.IRestOperations client = this.Client;
            var response = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.alert>("./api/alerts/{id}", HttpMethod.GET, null, urlArgs);
            return FromSchemaObject<Alert>(client, response);
        }
        
        /// < summary >
        /// Perfoms alerts actions.
        /// < / summary >
        /// < param name="page">Page number.
        /// The value is zero-based.</param>
        /// < param name="pageSize">Number of items to be retrieved per page.</param>
        /// < param name="action">Alerts action to perform.</param>
        /// 	<param name="minutes">Expiration time for snooze action, in minutes.</param>
        public async Task<Alerts> ActionsAsync(int? page, int? pageSize, Uuidvalues input, string action, int? minutes, CancellationToken cancellationToken)
        {
            // The action name is passed as given, without conversion, while minutes is converted
            // like the paging values; minutes only matters to the snooze action.
            var uriVars = new Params();
            AddQueryArgument(uriVars, "page", ConvertToString(page));
            AddQueryArgument(uriVars, "pageSize", ConvertToString(pageSize));
            AddQueryArgument(uriVars, "action", action);
            AddQueryArgument(uriVars, "minutes", ConvertToString(minutes));
            Spring.Rest.Client.IRestOperations client = this.Client;
            // This shares the ./api/alerts route with the alert listing but uses POST, and the
            // body carries the identifiers of the alerts the action applies to.
            var response = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.alerts>("./api/alerts", HttpMethod.POST, ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.uuidvalues>(input), uriVars, cancellationToken);
            return FromSchemaObject<Alerts>(client, response);
        }
        
        /// < summary >
        /// Perfoms alerts actions.
        /// < / summary >
        /// < param name="page">Page number.
        /// The value is zero-based.</param>
        /// < param name="pageSize">Number of items to be retrieved per page.</param>
        /// < param name="action">Alerts action to perform.</param>
        /// 	<param name="minutes">Expiration time for snooze action, in minutes.</param>
        public async Task<Alerts> ActionsAsync(int? page, int? pageSize, Uuidvalues input, string action, int? minutes)
        {
            var uriVars = new Params();
            AddQueryArgument(uriVars, "page", ConvertToString(page));
            AddQueryArgument(uriVars, "pageSize", ConvertToString(pageSize));
            AddQueryArgument(uriVars, "action", action);
            AddQueryArgument(uriVars, "minutes", ConvertToString(minutes));
            Spring.Rest.Client.IRestOperations client = this.Client;
            // Same action request without a token; the route, method and body must match the
            // overload above.
            var response = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.alerts>("./api/alerts", HttpMethod.POST, ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.uuidvalues>(input), uriVars);
            return FromSchemaObject<Alerts>(client, response);
        }
        
        /// < summary >
        /// Get super metrics.
        /// < / summary >
        /// < param name="id">Super metric identifier to filter the output.
        /// You can enter multiple IDs to filter by.</param>
        /// < param name="name">Super metric name to filter the output.
        /// You can enter multiple names to filter by.</param>
        /// < param name="page">Page number.
        /// The value is zero-based.</param>
        /// < param name="pageSize">Number of items to be retrieved per page.</param>
        public async Task<SuperMetrics> GetAsync(string[] id, string[] name, int? page, int? pageSize, CancellationToken cancellationToken)
        {
            // Unlike the alert calls, the filters come before the paging values here; the order of
            // query arguments follows the parameter list.
            var uriVars = new Params();
            AddQueryArgument(uriVars, "id", ConvertArrayToString(id));
            AddQueryArgument(uriVars, "name", ConvertArrayToString(name));
            AddQueryArgument(uriVars, "page", ConvertToString(page));
            AddQueryArgument(uriVars, "pageSize", ConvertToString(pageSize));
            Spring.Rest.Client.IRestOperations client = this.Client;
            // Super metrics come from their own route and are converted into SuperMetrics views,
            // though this method shares the name GetAsync with the single-alert lookup and is told
            // apart only by its parameter types.
            var response = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.superMetrics>("./api/supermetrics", HttpMethod.GET, null, uriVars, cancellationToken);
            return FromSchemaObject<SuperMetrics>(client, response);
        }
    }
}
