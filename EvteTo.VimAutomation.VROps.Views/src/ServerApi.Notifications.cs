/*
 * Wraps the server's REST operations for version info, API endpoints, symptoms, collectors, email
 * templates, notification rules and alerts as methods on the partial ServerApi class, each a thin
 * request builder over helpers inherited from ViewBase. Every method fixes a relative path in a
 * constant, collects query and path values in a fresh Params map, and hands the verb, an optional
 * body and the map to an exchange helper. Synchronous methods fetch the lowercase schema type with
 * ExchangeForMessage and then convert it with FromSchemaObject and Client. Asynchronous ones let
 * ExchangeForViewAsync do both steps, with or without a CancellationToken. Request bodies take the
 * opposite route through ToSchemaObject, and the methods keep no state of their own between calls.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using EvteTo.VimAutomation.VROps.Schema;

namespace EvteTo.VimAutomation.VROps.Views {
   public partial class ServerApi : ViewBase {

      /// <summary>
      /// Reads the server's current application version. There are no query or path values, so the
      /// Params map stays empty and the GET carries no body.
      /// </summary>
      [EmitterInfo("Href", "/api/versions/current")]
      [EmitterInfo("Operation", "Get")]
      public async Task<ApplicationVersion> GetCurrentVersionOfServerAsync() { 
         // The request path comes from this constant, not from the Href attribute above, which
         // repeats it without the leading dot. Keep the two in step when a path changes.
         const string url = "./api/versions/current";
         // A fresh map is created per call, so arguments from one request are never carried into
         // another.
         var argMap = new Params();
         // ExchangeForViewAsync takes the wire type (applicationVersion) and the view type
         // (ApplicationVersion) as its two type arguments and returns the converted view. This
         // call passes no CancellationToken.
         return await ExchangeForViewAsync<applicationVersion, ApplicationVersion>(url, Spring.Http.HttpMethod.GET, null, argMap);
      }

      /// Operation Gets the list of endpoints for all of the REST APIs.
      [EmitterInfo("Operation", "Get")]
      [EmitterInfo("Href", "/api/versions/current/endpoints")]
      public Endpoints GetRESTEndPointsOfServer() { 
         const string url = "./api/versions/current/endpoints";
         var argMap = new Params();
         // Works in two steps. ExchangeForMessage performs the GET and yields the endpoints schema
         // object, then FromSchemaObject builds the Endpoints view from it and is handed Client as
         // well.
         return FromSchemaObject<Endpoints>(Client, ExchangeForMessage<endpoints>(url, Spring.Http.HttpMethod.GET, null, argMap));
      }

      /// Asynchronous version of the <see cref="EvteTo.VimAutomation.VROps.Views.ServerApi.GetRESTEndPointsOfServer"/> operation
      [EmitterInfo("Operation", "Get")]
      [EmitterInfo("Href", "/api/versions/current/endpoints")]
      public async Task<Endpoints> GetRESTEndPointsOfServerAsync(CancellationToken cancellationToken) {
         const string url = "./api/versions/current/endpoints";
         var argMap = new Params();
         // Forwards cancellationToken to the exchange. Otherwise it matches the overload below,
         // which leaves the token out.
         return await ExchangeForViewAsync<endpoints, Endpoints>(url, Spring.Http.HttpMethod.GET, null, argMap, cancellationToken);
      }

      /// Asynchronous version of the <see cref="EvteTo.VimAutomation.VROps.Views.ServerApi.GetRESTEndPointsOfServer"/> operation
      [EmitterInfo("Operation", "Get")]
      [EmitterInfo("Href", "/api/versions/current/endpoints")]
      public async Task<Endpoints> GetRESTEndPointsOfServerAsync() { 
         const string url = "./api/versions/current/endpoints";
         var argMap = new Params();
         // Token-free overload that calls the ExchangeForViewAsync variant without a
         // CancellationToken, so whatever that variant does by default governs cancellation.
         return await ExchangeForViewAsync<endpoints, Endpoints>(url, Spring.Http.HttpMethod.GET, null, argMap);
      }

      /// Operation Gets the list of symptoms, optionally querying by resource ids and status
      [EmitterInfo("Operation", "Get")]
      [EmitterInfo("Href", "/api/symptoms")]
      public Symptoms GetSymptoms(System.Nullable<int> page = null, System.Nullable<int> pageSize = null, string[] resourceId = null, System.Nullable<bool> activeOnly = null) { 
         // All four filters are optional. Each is turned into text and added under a fixed key, so
         // the wire names page, pageSize, resourceId and activeOnly stay the same if the C#
         // parameters are renamed.
         const string url = "./api/symptoms";
         var argMap = new Params();
         // Nullable numbers and booleans go through ConvertToString, while arrays go through
         // ConvertArrayToString. Passing null is left to those helpers and AddQueryArgument.
         AddQueryArgument(argMap, "page", ConvertToString(page));
         AddQueryArgument(argMap, "pageSize", ConvertToString(pageSize));
         // resourceId is an array, but it is added with a single AddQueryArgument call. For
         // example, new[] { "a", "b" } reaches the map as one value under one resourceId key.
         AddQueryArgument(argMap, "resourceId", ConvertArrayToString(resourceId));
         AddQueryArgument(argMap, "activeOnly", ConvertToString(activeOnly));
         // A GET with no body. The symptoms page in the response is converted into the Symptoms
         // view.
         return FromSchemaObject<Symptoms>(Client, ExchangeForMessage<symptoms>(url, Spring.Http.HttpMethod.GET, null, argMap));
      }

      /// Asynchronous version of the <see cref="EvteTo.VimAutomation.VROps.Views.ServerApi.GetSymptoms"/> operation
      [EmitterInfo("Operation", "Get")]
      [EmitterInfo("Href", "/api/symptoms")]
      public async Task<Symptoms> GetSymptomsAsync(CancellationToken cancellationToken, System.Nullable<int> page = null, System.Nullable<int> pageSize = null, string[] resourceId = null, System.Nullable<bool> activeOnly = null) {
         // The CancellationToken comes first because C# requires optional parameters to come last.
         // Query arguments are added with the same keys and in the same order as in GetSymptoms.
         const string url = "./api/symptoms";
         var argMap = new Params();
         AddQueryArgument(argMap, "page", ConvertToString(page));
         AddQueryArgument(argMap, "pageSize", ConvertToString(pageSize));
         AddQueryArgument(argMap, "resourceId", ConvertArrayToString(resourceId));
         AddQueryArgument(argMap, "activeOnly", ConvertToString(activeOnly));
         return await ExchangeForViewAsync<symptoms, Symptoms>(url, Spring.Http.HttpMethod.GET, null, argMap, cancellationToken);
      }

      /// Operation Queries the list of symptoms
      [EmitterInfo("Operation", "Post")]
      [EmitterInfo("Href", "/api/symptoms/query")]
      public Symptoms QuerySymptoms(SymptomQuery input, System.Nullable<int> page = null, System.Nullable<int> pageSize = null) { 
         // Unlike GetSymptoms, the filter criteria go in the POST body as a SymptomQuery, and only
         // the paging values stay in the query string.
         const string url = "./api/symptoms/query";
         var argMap = new Params();
         AddQueryArgument(argMap, "page", ConvertToString(page));
         AddQueryArgument(argMap, "pageSize", ConvertToString(pageSize));
         // ToSchemaObject<symptomQuery> turns the SymptomQuery view into its wire form before the
         // exchange. The response is still read as the plain symptoms list.
         return FromSchemaObject<Symptoms>(Client, ExchangeForMessage<symptoms>(url, Spring.Http.HttpMethod.POST, ToSchemaObject<symptomQuery>(input), argMap));
      }

      /// Asynchronous version of the <see cref="EvteTo.VimAutomation.VROps.Views.ServerApi.QuerySymptoms"/> operation
      [EmitterInfo("Operation", "Post")]
      [EmitterInfo("Href", "/api/symptoms/query")]
      public async Task<Symptoms> QuerySymptomsAsync(CancellationToken cancellationToken, SymptomQuery input, System.Nullable<int> page = null, System.Nullable<int> pageSize = null) {
         const string url = "./api/symptoms/query";
         var argMap = new Params();
         AddQueryArgument(argMap, "page", ConvertToString(page));
         AddQueryArgument(argMap, "pageSize", ConvertToString(pageSize));
         // Same body conversion as QuerySymptoms, with the token forwarded so the caller can stop
         // waiting.
         return await ExchangeForViewAsync<symptoms, Symptoms>(url, Spring.Http.HttpMethod.POST, ToSchemaObject<symptomQuery>(input), argMap, cancellationToken);
      }

      /// Asynchronous version of the <see cref="EvteTo.VimAutomation.VROps.Views.ServerApi.QuerySymptoms"/> operation
      [EmitterInfo("Operation", "Post")]
      [EmitterInfo("Href", "/api/symptoms/query")]
      public async Task<Symptoms> QuerySymptomsAsync(SymptomQuery input, System.Nullable<int> page = null, System.Nullable<int> pageSize = null) { 
         const string url = "./api/symptoms/query";
         var argMap = new Params();
         AddQueryArgument(argMap, "page", ConvertToString(page));
         AddQueryArgument(argMap, "pageSize", ConvertToString(pageSize));
         // Token-free counterpart. The body and paging arguments are built in the same way as in
         // the overloads above.
         return await ExchangeForViewAsync<symptoms, Symptoms>(url, Spring.Http.HttpMethod.POST, ToSchemaObject<symptomQuery>(input), argMap);
      }

      /// Operation Gets the list of collectors
      [EmitterInfo("Operation", "Get")]
      [EmitterInfo("Href", "/api/collectors")]
      public Collectors GetCollectors(string[] host = null) { 
         // The optional host array narrows the list of collectors. It goes through
         // ConvertArrayToString like the other multi-valued filters.
         const string url = "./api/collectors";
         var argMap = new Params();
         AddQueryArgument(argMap, "host", ConvertArrayToString(host));
         // Read-only GET. The collectors message becomes a Collectors view through
         // FromSchemaObject with Client.
         return FromSchemaObject<Collectors>(Client, ExchangeForMessage<collectors>(url, Spring.Http.HttpMethod.GET, null, argMap));
      }

      /// Asynchronous version of the <see cref="EvteTo.VimAutomation.VROps.Views.ServerApi.GetCollectors"/> operation
      [EmitterInfo("Operation", "Get")]
      [EmitterInfo("Href", "/api/collectors")]
      public async Task<Collectors> GetCollectorsAsync(CancellationToken cancellationToken, string[] host = null) {
         const string url = "./api/collectors";
         var argMap = new Params();
         AddQueryArgument(argMap, "host", ConvertArrayToString(host));
         // Same request as GetCollectors, with the cancellation token passed through.
         return await ExchangeForViewAsync<collectors, Collectors>(url, Spring.Http.HttpMethod.GET, null, argMap, cancellationToken);
      }

      /// Asynchronous version of the <see cref="EvteTo.VimAutomation.VROps.Views.ServerApi.GetCollectors"/> operation
      [EmitterInfo("Operation", "Get")]
      [EmitterInfo("Href", "/api/collectors")]
      public async Task<Collectors> GetCollectorsAsync(string[] host = null) { 
         const string url = "./api/collectors";
         var argMap = new Params();
         AddQueryArgument(argMap, "host", ConvertArrayToString(host));
         // Same request as GetCollectors, without a cancellation token.
         return await ExchangeForViewAsync<collectors, Collectors>(url, Spring.Http.HttpMethod.GET, null, argMap);
      }

      /// Operation Create a new email template.
      [EmitterInfo("Operation", "Post")]
      [EmitterInfo("Href", "/api/notifications/email/templates")]
      public EmailTemplate CreateEmailTemplate(EmailTemplate input) { 
         // The emailTemplate schema type is used both for the POST body and for the response. The
         // caller gets back the response converted by FromSchemaObject, not the input object.
         const string url = "./api/notifications/email/templates";
         var argMap = new Params();
         // The input view is converted with ToSchemaObject<emailTemplate> before sending, and the
         // answer is read as emailTemplate and converted back.
         return FromSchemaObject<EmailTemplate>(Client, ExchangeForMessage<emailTemplate>(url, Spring.Http.HttpMethod.POST, ToSchemaObject<emailTemplate>(input), argMap));
      }

      /// Asynchronous version of the <see cref="EvteTo.VimAutomation.VROps.Views.ServerApi.CreateEmailTemplate"/> operation
      [EmitterInfo("Operation", "Post")]
      [EmitterInfo("Href", "/api/notifications/email/templates")]
      public async Task<EmailTemplate> CreateEmailTemplateAsync(CancellationToken cancellationToken, EmailTemplate input) {
         const string url = "./api/notifications/email/templates";
         var argMap = new Params();
         // Async form of the create call. The body is converted before the exchange starts, so any
         // conversion failure surfaces in the returned Task.
         return await ExchangeForViewAsync<emailTemplate, EmailTemplate>(url, Spring.Http.HttpMethod.POST, ToSchemaObject<emailTemplate>(input), argMap, cancellationToken);
      }

      /// Operation Query the list of email templates.
      [EmitterInfo("Operation", "Get")]
      [EmitterInfo("Href", "/api/notifications/email/templates")]
      public EmailTemplateList QueryEmailTemplates(string[] name = null, string[] id = null) { 
         // Uses the same path as CreateEmailTemplate, but with GET instead of POST. The optional
         // name and id arrays become query arguments under the keys name and id.
         const string url = "./api/notifications/email/templates";
         var argMap = new Params();
         AddQueryArgument(argMap, "name", ConvertArrayToString(name));
         AddQueryArgument(argMap, "id", ConvertArrayToString(id));
         // The result is a list type (emailTemplateList to EmailTemplateList) rather than a single
         // template.
         return FromSchemaObject<EmailTemplateList>(Client, ExchangeForMessage<emailTemplateList>(url, Spring.Http.HttpMethod.GET, null, argMap));
      }

      /// Asynchronous version of the <see cref="EvteTo.VimAutomation.VROps.Views.ServerApi.QueryEmailTemplates"/> operation
      [EmitterInfo("Operation", "Get")]
      [EmitterInfo("Href", "/api/notifications/email/templates")]
      public async Task<EmailTemplateList> QueryEmailTemplatesAsync(CancellationToken cancellationToken, string[] name = null, string[] id = null) {
         const string url = "./api/notifications/email/templates";
         var argMap = new Params();
         AddQueryArgument(argMap, "name", ConvertArrayToString(name));
         AddQueryArgument(argMap, "id", ConvertArrayToString(id));
         // Same filters as QueryEmailTemplates, with the token forwarded.
         return await ExchangeForViewAsync<emailTemplateList, EmailTemplateList>(url, Spring.Http.HttpMethod.GET, null, argMap, cancellationToken);
      }

      /// Asynchronous version of the <see cref="EvteTo.VimAutomation.VROps.Views.ServerApi.QueryEmailTemplates"/> operation
      [EmitterInfo("Operation", "Get")]
      [EmitterInfo("Href", "/api/notifications/email/templates")]
      public async Task<EmailTemplateList> QueryEmailTemplatesAsync(string[] name = null, string[] id = null) { 
         const string url = "./api/notifications/email/templates";
         var argMap = new Params();
         AddQueryArgument(argMap, "name", ConvertArrayToString(name));
         AddQueryArgument(argMap, "id", ConvertArrayToString(id));
         // Same filters as QueryEmailTemplates, without a token.
         return await ExchangeForViewAsync<emailTemplateList, EmailTemplateList>(url, Spring.Http.HttpMethod.GET, null, argMap);
      }

      /// Operation Information about a specified email template.
      [EmitterInfo("Operation", "Get")]
      [EmitterInfo("Href", "/api/notifications/email/templates/{id}")]
      public EmailTemplate GetEmailTemplate(string id) { 
         const string url = "./api/notifications/email/templates/{id}";
         // The id check runs before the map is built. A null or empty id therefore throws
         // ArgumentException naming the parameter, and no request is made. For example,
         // GetEmailTemplate("") fails here.
         if (string.IsNullOrEmpty(id)) {
            throw new System.ArgumentException("Parameter cannot be null or empty.", nameof(id));
         }
         var argMap = new Params();
         // The key "id" matches the {id} placeholder in url. It is added as a template argument,
         // not a query argument, so the value belongs in the path.
         AddTemplateArgument(argMap, "id", id);
         // Single-template GET. The emailTemplate response is converted to EmailTemplate.
         return FromSchemaObject<EmailTemplate>(Client, ExchangeForMessage<emailTemplate>(url, Spring.Http.HttpMethod.GET, null, argMap));
      }

      /// Asynchronous version of the <see cref="EvteTo.VimAutomation.VROps.Views.ServerApi.GetEmailTemplate"/> operation
      [EmitterInfo("Operation", "Get")]
      [EmitterInfo("Href", "/api/notifications/email/templates/{id}")]
      public async Task<EmailTemplate> GetEmailTemplateAsync(CancellationToken cancellationToken, string id) {
         const string url = "./api/notifications/email/templates/{id}";
         // The method is async, so the ArgumentException for a bad id is stored in the returned
         // Task and only surfaces when that Task is awaited, not at the call itself.
         if (string.IsNullOrEmpty(id)) {
            throw new System.ArgumentException("Parameter cannot be null or empty.", nameof(id));
         }
         var argMap = new Params();
         AddTemplateArgument(argMap, "id", id);
         // Same path binding as GetEmailTemplate, with the token passed to the exchange.
         return await ExchangeForViewAsync<emailTemplate, EmailTemplate>(url, Spring.Http.HttpMethod.GET, null, argMap, cancellationToken);
      }

      /// Operation Delete a notification plugin rule.
      [EmitterInfo("Operation", "Delete")]
      [EmitterInfo("Href", "/api/notifications/rules/{ruleId}")]
      public void DeleteNotificationPluginRules(string ruleId) { 
         // The placeholder here is {ruleId}, so the template key below is "ruleId".
         // GetNotificationRule uses {id} on the same path shape.
         const string url = "./api/notifications/rules/{ruleId}";
         if (string.IsNullOrEmpty(ruleId)) {
            throw new System.ArgumentException("Parameter cannot be null or empty.", nameof(ruleId));
         }
         var argMap = new Params();
         // The template key must be spelled exactly like the placeholder in url, or the path value
         // does not match it.
         AddTemplateArgument(argMap, "ruleId", ruleId);
         // Uses Exchange rather than ExchangeForMessage because the method returns nothing, so any
         // response content is not read into a schema type.
         Exchange(url, Spring.Http.HttpMethod.DELETE, null, argMap);
      }

      /// Asynchronous version of the <see cref="EvteTo.VimAutomation.VROps.Views.ServerApi.DeleteNotificationPluginRules"/> operation
      [EmitterInfo("Operation", "Delete")]
      [EmitterInfo("Href", "/api/notifications/rules/{ruleId}")]
      public async Task DeleteNotificationPluginRulesAsync(CancellationToken cancellationToken, string ruleId) {
         const string url = "./api/notifications/rules/{ruleId}";
         if (string.IsNullOrEmpty(ruleId)) {
            // As in the other async methods, an empty ruleId faults the returned Task rather than
            // throwing at the call.
            throw new System.ArgumentException("Parameter cannot be null or empty.", nameof(ruleId));
         }
         var argMap = new Params();
         AddTemplateArgument(argMap, "ruleId", ruleId);
         // ExchangeAsync is awaited only for completion, and the Task carries no value.
         await ExchangeAsync(url, Spring.Http.HttpMethod.DELETE, null, argMap, cancellationToken);
      }

      /// Asynchronous version of the <see cref="EvteTo.VimAutomation.VROps.Views.ServerApi.DeleteNotificationPluginRules"/> operation
      [EmitterInfo("Operation", "Delete")]
      [EmitterInfo("Href", "/api/notifications/rules/{ruleId}")]
      public async Task DeleteNotificationPluginRulesAsync(string ruleId) { 
         const string url = "./api/notifications/rules/{ruleId}";
         if (string.IsNullOrEmpty(ruleId)) {
            throw new System.ArgumentException("Parameter cannot be null or empty.", nameof(ruleId));
         }
         var argMap = new Params();
         AddTemplateArgument(argMap, "ruleId", ruleId);
         // Token-free delete. It differs from the overload above only in the ExchangeAsync variant
         // it calls.
         await ExchangeAsync(url, Spring.Http.HttpMethod.DELETE, null, argMap);
      }

      /// Operation Get a notification rule
      [EmitterInfo("Operation", "Get")]
      [EmitterInfo("Href", "/api/notifications/rules/{id}")]
      public NotificationRule GetNotificationRule(string id) { 
         const string url = "./api/notifications/rules/{id}";
         if (string.IsNullOrEmpty(id)) {
            // Rejects a null or empty id before any request work, as the other single-item getters
            // do.
            throw new System.ArgumentException("Parameter cannot be null or empty.", nameof(id));
         }
         var argMap = new Params();
         AddTemplateArgument(argMap, "id", id);
         // Reads one rule. The notificationRule message becomes a NotificationRule view through
         // FromSchemaObject with Client.
         return FromSchemaObject<NotificationRule>(Client, ExchangeForMessage<notificationRule>(url, Spring.Http.HttpMethod.GET, null, argMap));
      }

      /// Asynchronous version of the <see cref="EvteTo.VimAutomation.VROps.Views.ServerApi.GetNotificationRule"/> operation
      [EmitterInfo("Operation", "Get")]
      [EmitterInfo("Href", "/api/notifications/rules/{id}")]
      public async Task<NotificationRule> GetNotificationRuleAsync(CancellationToken cancellationToken, string id) {
         const string url = "./api/notifications/rules/{id}";
         if (string.IsNullOrEmpty(id)) {
            throw new System.ArgumentException("Parameter cannot be null or empty.", nameof(id));
         }
         var argMap = new Params();
         AddTemplateArgument(argMap, "id", id);
         // Same request as GetNotificationRule, with the token forwarded.
         return await ExchangeForViewAsync<notificationRule, NotificationRule>(url, Spring.Http.HttpMethod.GET, null, argMap, cancellationToken);
      }

      /// Operation Gets the list of alerts optionally querying by id and resourceId
      [EmitterInfo("Operation", "Get")]
      [EmitterInfo("Href", "/api/alerts")]
      public Alerts GetAlerts(System.Nullable<int> page = null, System.Nullable<int> pageSize = null, string[] id = null, string[] resourceId = null) { 
         const string url = "./api/alerts";
         var argMap = new Params();
         // Paging values go first, then the id and resourceId arrays. For example, GetAlerts(page:
         // 0, pageSize: 50) gives non-null values only to the two paging arguments, while both
         // arrays go through ConvertArrayToString as null.
         AddQueryArgument(argMap, "page", ConvertToString(page));
         AddQueryArgument(argMap, "pageSize", ConvertToString(pageSize));
         AddQueryArgument(argMap, "id", ConvertArrayToString(id));
         AddQueryArgument(argMap, "resourceId", ConvertArrayToString(resourceId));
         // Plain GET. The alerts list in the response is converted to the Alerts view.
         return FromSchemaObject<Alerts>(Client, ExchangeForMessage<alerts>(url, Spring.Http.HttpMethod.GET, null, argMap));
      }

      /// Asynchronous version of the <see cref="EvteTo.VimAutomation.VROps.Views.ServerApi.GetAlerts"/> operation
      [EmitterInfo("Operation", "Get")]
      [EmitterInfo("Href", "/api/alerts")]
      public async Task<Alerts> GetAlertsAsync(CancellationToken cancellationToken, System.Nullable<int> page = null, System.Nullable<int> pageSize = null, string[] id = null, string[] resourceId = null) {
         const string url = "./api/alerts";
         var argMap = new Params();
         AddQueryArgument(argMap, "page", ConvertToString(page));
         AddQueryArgument(argMap, "pageSize", ConvertToString(pageSize));
         AddQueryArgument(argMap, "id", ConvertArrayToString(id));
         AddQueryArgument(argMap, "resourceId", ConvertArrayToString(resourceId));
         // Same arguments as GetAlerts, with the token forwarded.
         return await ExchangeForViewAsync<alerts, Alerts>(url, Spring.Http.HttpMethod.GET, null, argMap, cancellationToken);
      }

      /// Operation Cancel or suspend alerts.
      [EmitterInfo("Operation", "Post")]
      [EmitterInfo("Href", "/api/alerts")]
      public Alerts ModifyAlerts(Uuidvalues input, System.Nullable<int> page = null, System.Nullable<int> pageSize = null, string action = null, System.Nullable<int> minutes = null) { 
         // Uses the same path as GetAlerts, but with POST. The alert ids travel in the body as
         // Uuidvalues, while action and minutes go as query arguments beside the paging values.
         const string url = "./api/alerts";
         var argMap = new Params();
         AddQueryArgument(argMap, "page", ConvertToString(page));
         AddQueryArgument(argMap, "pageSize", ConvertToString(pageSize));
         // action is already a string, so it is added without ConvertToString, and the method does
         // not check its value.
         AddQueryArgument(argMap, "action", action);
         AddQueryArgument(argMap, "minutes", ConvertToString(minutes));
         // The body is converted with ToSchemaObject<uuidvalues>. The response is read as an
         // alerts list and converted like the result of GetAlerts.
         return FromSchemaObject<Alerts>(Client, ExchangeForMessage<alerts>(url, Spring.Http.HttpMethod.POST, ToSchemaObject<uuidvalues>(input), argMap));
      }

      /// Asynchronous version of the <see cref="EvteTo.VimAutomation.VROps.Views.ServerApi.ModifyAlerts"/> operation
      [EmitterInfo("Operation", "Post")]
      [EmitterInfo("Href", "/api/alerts")]
      public async Task<Alerts> ModifyAlertsAsync(CancellationToken cancellationToken, Uuidvalues input, System.Nullable<int> page = null, System.Nullable<int> pageSize = null, string action = null, System.Nullable<int> minutes = null) {
         const string url = "./api/alerts";
         var argMap = new Params();
         AddQueryArgument(argMap, "page", ConvertToString(page));
         AddQueryArgument(argMap, "pageSize", ConvertToString(pageSize));
         AddQueryArgument(argMap, "action", action);
         AddQueryArgument(argMap, "minutes", ConvertToString(minutes));
         // Same body and query arguments as ModifyAlerts, with the token forwarded.
         return await ExchangeForViewAsync<alerts, Alerts>(url, Spring.Http.HttpMethod.POST, ToSchemaObject<uuidvalues>(input), argMap, cancellationToken);
      }

      /// Asynchronous version of the <see cref="EvteTo.VimAutomation.VROps.Views.ServerApi.ModifyAlerts"/> operation
      [EmitterInfo("Operation", "Post")]
      [EmitterInfo("Href", "/api/alerts")]
      public async Task<Alerts> ModifyAlertsAsync(Uuidvalues input, System.Nullable<int> page = null, System.Nullable<int> pageSize = null, string action = null, System.Nullable<int> minutes = null) { 
         const string url = "./api/alerts";
         var argMap = new Params();
         AddQueryArgument(argMap, "page", ConvertToString(page));
         AddQueryArgument(argMap, "pageSize", ConvertToString(pageSize));
         AddQueryArgument(argMap, "action", action);
         AddQueryArgument(argMap, "minutes", ConvertToString(minutes));
         // Token-free counterpart of ModifyAlerts, with identical argument building.
         return await ExchangeForViewAsync<alerts, Alerts>(url, Spring.Http.HttpMethod.POST, ToSchemaObject<uuidvalues>(input), argMap);
      }

      /// Operation Gets the details of a specific alert
      [EmitterInfo("Operation", "Get")]
      [EmitterInfo("Href", "/api/alerts/{id}")]
      public Alert GetAlert(string id) { 
         const string url = "./api/alerts/{id}";
         // A null or empty id throws ArgumentException before the path is bound.
         if (string.IsNullOrEmpty(id)) {
            throw new System.ArgumentException("Parameter cannot be null or empty.", nameof(id));
         }
         var argMap = new Params();
         AddTemplateArgument(argMap, "id", id);
         // Binds id into {id} and converts the single alert message into an Alert view.
         return FromSchemaObject<Alert>(Client, ExchangeForMessage<alert>(url, Spring.Http.HttpMethod.GET, null, argMap));
      }

      /// Asynchronous version of the <see cref="EvteTo.VimAutomation.VROps.Views.ServerApi.GetAlert"/> operation
      [EmitterInfo("Operation", "Get")]
      [EmitterInfo("Href", "/api/alerts/{id}")]
      public async Task<Alert> GetAlertAsync(CancellationToken cancellationToken, string id) {
         const string url = "./api/alerts/{id}";
         if (string.IsNullOrEmpty(id)) {
            throw new System.ArgumentException("Parameter cannot be null or empty.", nameof(id));
         }
         var argMap = new Params();
         AddTemplateArgument(argMap, "id", id);
         // Async single-alert read with the token forwarded. A bad id faults the returned Task.
         return await ExchangeForViewAsync<alert, Alert>(url, Spring.Http.HttpMethod.GET, null, argMap, cancellationToken);
      }

      /// Asynchronous version of the <see cref="EvteTo.VimAutomation.VROps.Views.ServerApi.GetAlert"/> operation
      [EmitterInfo("Operation", "Get")]
      [EmitterInfo("Href", "/api/alerts/{id}")]
      public async Task<Alert> GetAlertAsync(string id) { 
         const string url = "./api/alerts/{id}";
         if (string.IsNullOrEmpty(id)) {
            throw new System.ArgumentException("Parameter cannot be null or empty.", nameof(id));
         }
         var argMap = new Params();
         AddTemplateArgument(argMap, "id", id);
         // Token-free single-alert read, otherwise the same as the overload above.
         return await ExchangeForViewAsync<alert, Alert>(url, Spring.Http.HttpMethod.GET, null, argMap);
      }

      /// Operation Gets the list of alerts optionally querying by resource and alert attributes
      [EmitterInfo("Operation", "Post")]
      [EmitterInfo("Href", "/api/alerts/query")]
      public Alerts QueryAlert(AlertQuery input, System.Nullable<int> page = null, System.Nullable<int> pageSize = null) { 
         // AlertQuery carries the resource and alert criteria in the POST body. As in
         // QuerySymptoms, page and pageSize stay as query arguments.
         const string url = "./api/alerts/query";
         var argMap = new Params();
         AddQueryArgument(argMap, "page", ConvertToString(page));
         AddQueryArgument(argMap, "pageSize", ConvertToString(pageSize));
         // Three steps in one expression. ToSchemaObject<alertQuery> shapes the body,
         // ExchangeForMessage<alerts> posts it, and FromSchemaObject builds the Alerts view with
         // Client.
         return FromSchemaObject<Alerts>(Client, ExchangeForMessage<alerts>(url, Spring.Http.HttpMethod.POST, ToSchemaObject<alertQuery>(input), argMap));
      }
	}

}
