using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Spring.Http;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views
{
    /// <summary>
    /// Set of Server API calls.
    /// </summary>
    /// <remarks>
    /// Generated
    /// </remarks>
    public partial class ServerApi : ViewBase
    {
        #region Dynamically generated
        #region ServerApi_generated.cs

        /// <summary>
        /// Service call to create an email template.<para>CreateEmailTemplate</para>
        /// </summary>
        /// <param name="input">The input specification.</param>
        /// <returns>Details of email template.</returns>
        public async Task<EmailTemplate> CreateEmailTemplateAsync(
            EmailTemplate input)
        {

            var param = new Params();
            var response = ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.emailTemplate>(input);

            // The request body is the schema-level copy built just above; the template's new state
            // comes back in the response, not in the object that was passed in.
            var result = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.emailTemplate>(
                 "./api/notifications/email/templates",
                HttpMethod.POST,
                response,
                param);

            // The reply is converted back to the public type together with Client, so the returned
            // object is bound to the same client connection that fetched it.
            return FromSchemaObject<EmailTemplate>(Client, result);
        }

        /// <summary>
        /// Gets all email templates.<para>GetAllEmailTemplates</para>
        /// </summary>
        /// <param name="name">Name of the email template.</param>
        /// <param name="id">Identifier of the email template.</param>
        /// <returns>List of all available Email templates.</returns>
        public async Task<EmailTemplateList> GetAllEmailTemplatesAsync(
            string[] name,
            string[] id)
        {

            var param = new Params();
            // Both filters are optional; an array left null does not narrow the listing by that
            // field.
            AddQueryArgument(param, "name", ConvertArrayToString(name));
            AddQueryArgument(param, "id", ConvertArrayToString(id));

            var result = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.emailTemplateList>(
                 "./api/notifications/email/templates",
                HttpMethod.GET,
                null,
                param);

            return FromSchemaObject<EmailTemplateList>(Client, result);
        }

        /// <summary>
        /// Gets all email templates.<para>GetAllEmailTemplates</para>
        /// </summary>
        /// <param name="name">Name of the email template.</param>
        /// <param name="id">Identifier of the email template.</param>
        /// <returns>List of all available Email templates.</returns>
        public async Task<EmailTemplateList> GetAllEmailTemplatesAsync(
            string[] name,
            string[] id,
            CancellationToken cancellationToken)
        {
            
            var param = new Params();
            AddQueryArgument(param, "name", ConvertArrayToString(name));
            AddQueryArgument(param, "id", ConvertArrayToString(id));

            // This overload differs from the one above only in passing the token through, so
            // cancelling it aborts the pending request and the returned task ends as cancelled
            // instead of yielding a list.
            var result = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.emailTemplateList>(
                 "./api/notifications/email/templates",
                HttpMethod.GET,
                null,
                param,
                cancellationToken);
            
            return FromSchemaObject<EmailTemplateList>(Client, result);
        }

        /// <summary>
        /// Gets an email template<para>GetEmailTemplate</para>
        /// </summary>
        /// <param name="id">Identifier of the email template.</param>
        /// <returns>Details of email template.</returns>
        public async Task<EmailTemplate> GetEmailTemplateAsync(
            string id)
        {
            // An empty or null id is rejected before any request is made, because substituting it
            // into the {id} path segment would turn the call into the list endpoint or a malformed
            // URL.
            if (String.IsNullOrEmpty(id))
            {
                throw new ArgumentException("Parameter cannot be null or empty.", "id");
            }

            var param = new Params();
            // The id fills the {id} placeholder in the path rather than being sent as a query
            // argument, so it becomes part of the resource address.
            AddTemplateArgument(param, "id", id);

            var result = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.emailTemplate>(
                 "./api/notifications/email/templates/{id}",
                HttpMethod.GET,
                null,
                param);

            return FromSchemaObject<EmailTemplate>(Client, result);
        }

        /// <summary>
        /// Gets an email template<para>GetEmailTemplate</para>
        /// </summary>
        /// <param name="id">Identifier of the email template.</param>
        /// <returns>Details of email template.</returns>
        public async Task<EmailTemplate> GetEmailTemplateAsync(
            string id,
            CancellationToken cancellationToken)
        {
            if (String.IsNullOrEmpty(id))
            {
                throw new ArgumentException("Parameter cannot be null or empty.", "id");
            }
            
            var param = new Params();
            AddTemplateArgument(param, "id", id);

            var result = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.emailTemplate>(
                 "./api/notifications/email/templates/{id}",
                HttpMethod.GET,
                null,
                param,
                cancellationToken);
            
            return FromSchemaObject<EmailTemplate>(Client, result);
        }

        /// <summary>
        /// Deletes the rule with the given Id.<para>DeleteNotificationRule</para>
        /// </summary>
        /// <param name="ruleId">Unique identifier of the rule instance.</param>
        public async Task DeleteNotificationRuleAsync(
            string ruleId,
            CancellationToken cancellationToken)
        {
            // Same guard as the other by-id calls: an empty ruleId would leave the {ruleId}
            // segment blank and target the rules collection instead of one rule.
            if (String.IsNullOrEmpty(ruleId))
            {
                throw new ArgumentException("Parameter cannot be null or empty.", "ruleId");
            }
            
            var param = new Params();
            AddTemplateArgument(param, "ruleId", ruleId);

            // DELETE has no typed reply, so ExchangeAsync is used instead of
            // ExchangeForMessageAsync and nothing is converted back.
            await ExchangeAsync(
                 "./api/notifications/rules/{ruleId}",
                HttpMethod.DELETE,
                null,
                param,
                cancellationToken);
        }

        /// <summary>
        /// Deletes the rule with the given Id.<para>DeleteNotificationRule</para>
        /// </summary>
        /// <param name="ruleId">Unique identifier of the rule instance.</param>
        public async Task DeleteNotificationRuleAsync(
            string ruleId)
        {
            // Checked on every overload, with or without a token, so a bad ruleId fails the same
            // way before any network traffic.
            if (String.IsNullOrEmpty(ruleId))
            {
                throw new ArgumentException("Parameter cannot be null or empty.", "ruleId");
            }

            var param = new Params();
            AddTemplateArgument(param, "ruleId", ruleId);

            await ExchangeAsync(
                 "./api/notifications/rules/{ruleId}",
                HttpMethod.DELETE,
                null,
                param);
        }

        /// <summary>
        /// Gets the notification rules with the given ID.<para>GetNotificationRule</para>
        /// </summary>
        /// <param name="id">Identifier of the rule object.</param>
        /// <returns>Details of notification rule.</returns>
        public async Task<NotificationRule> GetNotificationRuleAsync(
            string id,
            CancellationToken cancellationToken)
        {
            if (String.IsNullOrEmpty(id))
            {
                throw new ArgumentException("Parameter cannot be null or empty.", "id");
            }
            
            var param = new Params();
            AddTemplateArgument(param, "id", id);

            var result = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.notificationRule>(
                 "./api/notifications/rules/{id}",
                HttpMethod.GET,
                null,
                param,
                cancellationToken);
            
            return FromSchemaObject<NotificationRule>(Client, result);
        }

        /// <summary>
        /// Gets the notification rules with the given ID.<para>GetNotificationRule</para>
        /// </summary>
        /// <param name="id">Identifier of the rule object.</param>
        /// <returns>Details of notification rule.</returns>
        public async Task<NotificationRule> GetNotificationRuleAsync(
            string id)
        {
            // Checked before the request so that a blank id cannot reach the {id} path of the
            // rules endpoint.
            if (String.IsNullOrEmpty(id))
            {
                throw new ArgumentException("Parameter cannot be null or empty.", "id");
            }

            var param = new Params();
            AddTemplateArgument(param, "id", id);

            var result = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.notificationRule>(
                 "./api/notifications/rules/{id}",
                HttpMethod.GET,
                null,
                param);

            return FromSchemaObject<NotificationRule>(Client, result);
        }

        /// <summary>
        /// Retrieves the available alerts.<para>GetAlerts</para>
        /// </summary>
        /// <param name="page">Result sets page number. Should not be zero-based.
        /// Note that page numbers start from 1.
        /// </param>
        /// <param name="pageSize">Number of results per page.
        /// Note that page size should be 1 or greater.</param>
        /// <param name="id">Optional query parameter specifying the IDs of
        /// the alerts to return. This parameter can be repeated to select
        /// multiple values. Example - ?id=id1,id2,id3 or ?id=id1&amp;id=id2&amp;id=id3
        /// </param>
        /// <param name="resourceId">Optional Query parameter specifying the
        /// IDs of the resource in which the alerts are triggered. Multiple
        /// resource IDs can be passed as a comma-separated sequence or by
        /// repetition of the parameter.
        /// Example - ?resourceId=id1,id2,id3 or ?resourceId=id1&amp;resourceId=id2&amp;resourceId=id3
        /// </param>
        /// <returns>List of available alerts.</returns>
        public async Task<Alerts> GetAlertsAsync(
            Nullable<int> page,
            Nullable<int> pageSize,
            string[] id,
            string[] resourceId,
            CancellationToken cancellationToken)
        {
            
            var param = new Params();
            // page and pageSize are nullable; when either is left null the server's own default
            // paging applies. Page numbers start at 1 and pageSize must be 1 or more; neither
            // limit is checked here, so out-of-range values go to the server unchanged.
            AddQueryArgument(param, "page", ConvertToString(page));
            AddQueryArgument(param, "pageSize", ConvertToString(pageSize));
            // Each filter array is joined into one comma-separated value, which the alerts
            // endpoint accepts in the same way as a repeated parameter, e.g. id = {"a","b"} is
            // sent as id=a,b.
            AddQueryArgument(param, "id", ConvertArrayToString(id));
            AddQueryArgument(param, "resourceId", ConvertArrayToString(resourceId));

            var result = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.alerts>(
                 "./api/alerts",
                HttpMethod.GET,
                null,
                param,
                cancellationToken);
            
            return FromSchemaObject<Alerts>(Client, result);
        }

        /// <summary>
        /// Retrieves the available alerts.<para>GetAlerts</para>
        /// </summary>
        /// <param name="page">Result sets page number. Should not be zero-based.
        /// Note that page numbers start from 1.
        /// </param>
        /// <param name="pageSize">Number of results per page.
        /// Note that page size should be 1 or greater.</param>
        /// <param name="id">Optional query parameter specifying the IDs of
        /// the alerts to return. This parameter can be repeated to select
        /// multiple values. Example - ?id=id1,id2,id3 or ?id=id1&amp;id=id2&amp;id=id3
        /// </param>
        /// <param name="resourceId">Optional Query parameter specifying the
        /// IDs of the resource in which the alerts are triggered. Multiple
        /// resource IDs can be passed as a comma-separated sequence or by
        /// repetition of the parameter.
        /// Example - ?resourceId=id1,id2,id3 or ?resourceId=id1&amp;resourceId=id2&amp;resourceId=id3
        /// </param>
        /// <returns>List of available alerts.</returns>
        public async Task<Alerts> GetAlertsAsync(
            Nullable<int> page,
            Nullable<int> pageSize,
            string[] id,
            string[] resourceId)
        {

            var param = new Params();
            AddQueryArgument(param, "page", ConvertToString(page));
            AddQueryArgument(param, "pageSize", ConvertToString(pageSize));
            AddQueryArgument(param, "id", ConvertArrayToString(id));
            AddQueryArgument(param, "resourceId", ConvertArrayToString(resourceId));

            var result = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.alerts>(
                 "./api/alerts",
                HttpMethod.GET,
                null,
                param);

            return FromSchemaObject<Alerts>(Client, result);
        }

        #endregion ServerApi_generated.cs
        #endregion
    }
}
