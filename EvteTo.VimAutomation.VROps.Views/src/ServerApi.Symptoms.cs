using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.VROps.Views;
using Spring.Http;
using Spring.Rest.Client;
using System.Threading;
using System.Threading.Tasks;
using System.ComponentModel;

/// <summary>
/// Represents managment API of Operations Management Server.
/// </summary>
namespace EvteTo.VimAutomation.VROps.Views
{
    /// <summary>
    /// Provides Symptoms object.
    /// </summary>
    public partial class ServerApi : ViewBase
    {
        /// <summary>
        /// This method gets  the current version of the applications.
        /// </summary>
        /// <returns>
        /// <a cref="ApplicationVersion"/>The Application Version.
        /// </returns>
        public async Task<ApplicationVersion> GetApplicationVersionAsync()
        {
            // The relative path starts with "./" so it resolves against the client's base address;
            // an empty Params means no query arguments are sent.
            var result = await ExchangeForMessageAsync<Schema.applicationVersion>("./api/versions/current", HttpMethod.GET, null, new Params()).ConfigureAwait(false);

            // The schema reply is turned into a view object bound to the same Client, so later
            // calls made from the result use this connection.
            return FromSchemaObject<ApplicationVersion>(Client, result);
        }
        /// <summary>
        /// This method gets  the current version of the endpoints.
        /// </summary>
        /// <param name="cancellationToken">Optional Cancellation Token.</param>
        /// <returns>
        /// <a cref="Endpoints"/>The Endpoint List.
        /// </returns>
        public async Task<Endpoints> GetEndpointsAsync( CancellationToken cancellationToken)
        {
            // ConfigureAwait(false) keeps the continuation off the caller's context, so a caller
            // that blocks on the task from a UI or ASP.NET thread does not deadlock.
            var result = await ExchangeForMessageAsync<Schema.endpoints>("./api/versions/current/endpoints", HttpMethod.GET, null, new Params(), cancellationToken).ConfigureAwait(false);

            return FromSchemaObject<Endpoints>(Client, result);
        }
        /// <summary>
        /// This method gets  the current version of the endpoints.
        /// </summary>
        /// <returns>
        /// <a cref="Endpoints"/>The Endpoint List.
        /// </returns>
        public async Task<Endpoints> GetEndpointsAsync()
        {
            var result = await ExchangeForMessageAsync<Schema.endpoints>("./api/versions/current/endpoints", HttpMethod.GET, null, new Params()).ConfigureAwait(false);

            return FromSchemaObject<Endpoints>(Client, result);
        }
        /// <summary><para>Gets all symptoms of a vROps instance. This operation supports paging.</para>  <para>Each object is a symptom definition. To  view all of the symptom definition information, view each symptom definition object ID.</para></summary>
        /// <param name="page">Optional parameter: Specify number of page that should be returned. Default value: 0.</param>
        /// <param name="pageSize">Optional parameter: Specify number of items that should be returned on a page. Default value: -1 meaning all items.</param>
        /// <param name="resourceId">Optional parameter: Indentifier value. Resource identifier to be validated.</param>
        /// <param name="activeOnly">Optional parameter: Specify whether only active symptom definitions should be returned. Not setting the parameter causes all (enabled and disabled) symptom definitions being returned.</param>
        /// <param name="cancellationToken">Optional Cancellation Token.</param>
        /// <returns>
        /// <a cref="Symptoms"/>The symptom definitions currently in vRealize Operations Manager.
        /// </returns>
        public async Task<Symptoms> GetSymptomsAsync(System.Nullable<int> page, System.Nullable<int> pageSize, string[] resourceId, System.Nullable<bool> activeOnly, CancellationToken cancellationToken)
        {
            // Each AddQueryArgument call receives the converted value even when the argument is
            // null; the four arguments are added in the same order as in the overload without a
            // token, so both send the same query.
            var parms = new Params();
            AddQueryArgument(parms, "page", ConvertToString(page));
            AddQueryArgument(parms, "pageSize", ConvertToString(pageSize));
            // The resource identifiers go into a single "resourceId" argument through
            // ConvertArrayToString rather than one argument per element.
            AddQueryArgument(parms, "resourceId", ConvertArrayToString(resourceId));
            AddQueryArgument(parms, "activeOnly", ConvertToString(activeOnly));

            var result = await ExchangeForMessageAsync<Schema.symptoms>("./api/symptoms", HttpMethod.GET, null, parms, cancellationToken).ConfigureAwait(false);

            return FromSchemaObject<Symptoms>(Client, result);
        }
        /// <summary><para>Gets all symptoms of a vROps instance. This operation supports paging.</para>  <para>Each object is a symptom definition. To  view all of the symptom definition information, view each symptom definition object ID.</para></summary>
        /// <param name="page">Optional parameter: Specify number of page that should be returned. Default value: 0.</param>
        /// <param name="pageSize">Optional parameter: Specify number of items that should be returned on a page. Default value: -1 meaning all items.</param>
        /// <param name="resourceId">Optional parameter: Indentifier value. Resource identifier to be validated.</param>
        /// <param name="activeOnly">Optional parameter: Specify whether only active symptom definitions should be returned. Not setting the parameter causes all (enabled and disabled) symptom definitions being returned.</param>
        /// <returns>
        /// <a cref="Symptoms"/>The symptom definitions currently in vRealize Operations Manager.
        /// </returns>
        public async Task<Symptoms> GetSymptomsAsync(System.Nullable<int> page, System.Nullable<int> pageSize, string[] resourceId, System.Nullable<bool> activeOnly)
        {
            var parms = new Params();
            AddQueryArgument(parms, "page", ConvertToString(page));
            AddQueryArgument(parms, "pageSize", ConvertToString(pageSize));
            AddQueryArgument(parms, "resourceId", ConvertArrayToString(resourceId));
            AddQueryArgument(parms, "activeOnly", ConvertToString(activeOnly));

            var result = await ExchangeForMessageAsync<Schema.symptoms>("./api/symptoms", HttpMethod.GET, null, parms).ConfigureAwait(false);

            return FromSchemaObject<Symptoms>(Client, result);
        }
        /// <summary><para>Gets symptoms filtered using specified query.</para>  <para>Each object is a symptom definition. To  view all of the symptom definition information, view each symptom definition object ID.</para></summary>
        /// <param name="input">An object used to query symptoms.</param>
        /// <param name="page">Optional parameter: Specify number of page that should be returned. Default value: 0.</param>
        /// <param name="pageSize">Optional parameter: Specify number of items that should be returned on a page. Default value: -1 meaning all items.</param>
        /// <param name="cancellationToken">Optional Cancellation Token.</param>
        /// <returns>
        /// <a cref="Symptoms"/>The symptom definitions currently in vRealize Operations Manager.
        /// </returns>
        public async Task<Symptoms> GetSymptomsForQueryAsync(SymptomQuery input, System.Nullable<int> page, System.Nullable<int> pageSize, CancellationToken cancellationToken)
        {
            var parms = new Params();
            AddQueryArgument(parms, "page", ConvertToString(page));
            AddQueryArgument(parms, "pageSize", ConvertToString(pageSize));

            // POST is used although this only reads, because the query object travels as the
            // request body; page and pageSize still go in the query string.
            var result = await ExchangeForMessageAsync<Schema.symptoms>("./api/symptoms/query", HttpMethod.POST, ToSchemaObject<Schema.symptomQuery>(input), parms, cancellationToken).ConfigureAwait(false);

            return FromSchemaObject<Symptoms>(Client, result);
        }
        /// <summary><para>Gets symptoms filtered using specified query.</para>  <para>Each object is a symptom definition. To  view all of the symptom definition information, view each symptom definition object ID.</para></summary>
        /// <param name="input">An object used to query symptoms.</param>
        /// <param name="page">Optional parameter: Specify number of page that should be returned. Default value: 0.</param>
        /// <param name="pageSize">Optional parameter: Specify number of items that should be returned on a page. Default value: -1 meaning all items.</param>
        /// <returns>
        /// <a cref="Symptoms"/>The symptom definitions currently in vRealize Operations Manager.
        /// </returns>
        public async Task<Symptoms> GetSymptomsForQueryAsync(SymptomQuery input, System.Nullable<int> page, System.Nullable<int> pageSize)
        {
            var parms = new Params();
            AddQueryArgument(parms, "page", ConvertToString(page));
            AddQueryArgument(parms, "pageSize", ConvertToString(pageSize));

            var result = await ExchangeForMessageAsync<Schema.symptoms>("./api/symptoms/query", HttpMethod.POST, ToSchemaObject<Schema.symptomQuery>(input), parms).ConfigureAwait(false);

            return FromSchemaObject<Symptoms>(Client, result);
        }
        /// <summary>
        /// Returns a list of collectors.
        /// </summary>
        /// <param name="host">Optional parameter: The list of Adapter host names are not of same vRealize Operations Manager Collector.</param>
        /// <param name="cancellationToken">Optional Cancellation Token.</param>
        /// <returns>
        /// <a cref="Collectors"/>Container of the collector object that has zero or more individual collectors.
        /// </returns>
        public async Task<Collectors> GetCollectorsForHostAsync(string[] host, CancellationToken cancellationToken)
        {
            var parms = new Params();
            AddQueryArgument(parms, "host", ConvertArrayToString(host));

            var result = await ExchangeForMessageAsync<Schema.collectors>("./api/collectors", HttpMethod.GET, null, parms, cancellationToken).ConfigureAwait(false);

            return FromSchemaObject<Collectors>(Client, result);
        }
        /// <summary>
        /// Returns a list of collectors.
        /// </summary>
        /// <param name="host">Optional parameter: The list of Adapter host names are not of same vRealize Operations Manager Collector.</param>
        /// <returns>
        /// <a cref="Collectors"/>Container of the collector object that has zero or more individual collectors.
        /// </returns>
        public async Task<Collectors> GetCollectorsForHostAsync(string[] host)
        {
            var parms = new Params();
            AddQueryArgument(parms, "host", ConvertArrayToString(host));

            var result = await ExchangeForMessageAsync<Schema.collectors>("./api/collectors", HttpMethod.GET, null, parms).ConfigureAwait(false);

            return FromSchemaObject<Collectors>(Client, result);
        }
        /// <summary><para>Create a new email notification template.</para>  <para>Email notification templates are used when sending email notifications. This route allow creation of new email templates.</para></summary>
        /// <param name="input">Creates a new email template.</param>
        /// <param name="cancellationToken">Optional Cancellation Token.</param>
        /// <returns>
        /// <a cref="EmailTemplate"/>Contains details of an email notification template.
        /// </returns>
        public async Task<EmailTemplate> CreateEmailTemplateAsync(EmailTemplate input, CancellationToken cancellationToken)
        {
            var result = await ExchangeForMessageAsync<Schema.emailTemplate>("./api/notifications/email/templates", HttpMethod.POST, ToSchemaObject<Schema.emailTemplate>(input), new Params(), cancellationToken).ConfigureAwait(false);

            return FromSchemaObject<EmailTemplate>(Client, result);
        }
    }
}
