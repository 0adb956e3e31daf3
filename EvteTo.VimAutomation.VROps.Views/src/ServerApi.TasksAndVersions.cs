/*
 * Wraps GET calls for alert definitions, tasks and API versions, and turns each response into a
 * typed view object. Each method builds a ViewBase.Params, adds query or template arguments, and
 * sends a GET with no body to a relative path through ExchangeForMessageAsync. It then passes the
 * schema result and the Client to FromSchemaObject. Most operations have two overloads, one that
 * forwards a CancellationToken and one that does not. Their bodies are copies rather than one
 * calling the other, so every change must be made in both; QueryAlertDefinitionsAsync exists only
 * without a token.
 */
namespace EvteTo.VimAutomation.VROps.Views
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Spring.Http;
    using Spring.Http.Converters;
    using Spring.Rest.Client;
    using Schema = EvteTo.VimAutomation.VROps.Schema;

    ///<summary>Automatically generated view class.</summary>
    public partial class ServerApi : ViewBase
    {
        /// <summary>Operation <b>queryAlertDefinitions</b> implementation. Task returns deserialized response object.</summary>
        /// <param name="adapterKind"></param>
        /// <param name="id"></param>
        /// <param name="resourceKind"></param>
        /// <param name="page">Current alert list page number from which results are returned. Starts from 0.</param>
        /// <param name="pageSize">Number of alert definitions to be returned per page.</param>
        public virtual async Task<AlertDefinitions> QueryAlertDefinitionsAsync(string adapterKind, string[] id, string resourceKind, Nullable<int> page, Nullable<int> pageSize)
        {
            // compose URI template arguments.
            ViewBase.Params __params1 = new ViewBase.Params();
            // Every filter here is added as a query argument and none as a template argument, so
            // the request path stays the fixed "./api/alertdefinitions".
            ViewBase.AddQueryArgument(__params1, "adapterKind", adapterKind);
            // ConvertArrayToString flattens the id array into one string, so several identifiers
            // travel under a single "id" query argument.
            ViewBase.AddQueryArgument(__params1, "id", ViewBase.ConvertArrayToString(id));
            ViewBase.AddQueryArgument(__params1, "resourceKind", resourceKind);
            // ConvertToString turns the nullable page and pageSize into strings. Pages start at 0,
            // so page 2 with pageSize 50 asks for the third block of 50 definitions.
            ViewBase.AddQueryArgument(__params1, "page", ViewBase.ConvertToString(page));
            ViewBase.AddQueryArgument(__params1, "pageSize", ViewBase.ConvertToString(pageSize));
            // Client is read into a local before the await, so FromSchemaObject gets the same
            // reference that was current when the request began, even if the property is
            // reassigned meanwhile.
            IRestOperations client = this.Client;
            // The path is relative and starts with "./", the body is null for a GET, and the type
            // argument is the schema class of the result. This overload passes no cancellation
            // token.
            EvteTo.VimAutomation.VROps.Schema.alertDefinitions __schemaResult = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.alertDefinitions>("./api/alertdefinitions", HttpMethod.GET, null, __params1);
            // The schema object is wrapped into the AlertDefinitions view together with the
            // captured client.
            return ViewBase.FromSchemaObject<AlertDefinitions>(client, __schemaResult);
        }

        /// <summary>Operation <b>getAlertDefinition</b> implementation. Task returns deserialized response object.</summary>
        /// <param name="id">The alert definition identifier.</param>
        public virtual async Task<AlertDefinition> GetAlertDefinitionAsync(string id, CancellationToken cancellationToken)
        {
            // Because the method is async, this ArgumentException does not escape the call. It is
            // stored in the returned Task, surfaces when the caller awaits it, and no request is
            // sent.
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentException("Parameter cannot be null or empty.", "id");
            }

            // compose URI template arguments.
            ViewBase.Params __params1 = new ViewBase.Params();
            // The name "id" pairs with the "{id}" placeholder in the path below, so renaming only
            // one side would break that pairing.
            ViewBase.AddTemplateArgument(__params1, "id", id);

            IRestOperations client = this.Client;
            // The cancellation token is passed as the last argument, and that is the only
            // difference from the overload that follows.
            EvteTo.VimAutomation.VROps.Schema.alertDefinition __schemaResult = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.alertDefinition>("./api/alertdefinitions/{id}", HttpMethod.GET, null, __params1, cancellationToken);
            return ViewBase.FromSchemaObject<AlertDefinition>(client, __schemaResult);
        }

        /// <summary>Operation <b>getAlertDefinition</b> implementation. Task returns deserialized response object.</summary>
        /// <param name="id">The alert definition identifier.</param>
        public virtual async Task<AlertDefinition> GetAlertDefinitionAsync(string id)
        {
            // This is the same guard as in the token-taking overload. A null or "" id faults the
            // returned task with an ArgumentException that names "id" before any Params is built.
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentException("Parameter cannot be null or empty.", "id");
            }

            // compose URI template arguments.
            ViewBase.Params __params1 = new ViewBase.Params();
            ViewBase.AddTemplateArgument(__params1, "id", id);

            IRestOperations client = this.Client;
            // The request matches the token-taking overload except that no cancellation token is
            // passed.
            EvteTo.VimAutomation.VROps.Schema.alertDefinition __schemaResult = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.alertDefinition>("./api/alertdefinitions/{id}", HttpMethod.GET, null, __params1);
            return ViewBase.FromSchemaObject<AlertDefinition>(client, __schemaResult);
        }

        /// <summary>Operation <b>getTasks</b> implementation. Task returns deserialized response object.</summary>
        /// <param name="taskId"></param>
        /// <param name="taskState"></param>
        public virtual async Task<TaskStatuses> GetTasksAsync(string[] taskId, string[] taskState, CancellationToken cancellationToken)
        {
            // compose URI template arguments.
            ViewBase.Params __params1 = new ViewBase.Params();
            // ConvertArrayToString flattens both filter arrays into single query values, so three
            // task ids become one "taskId" argument rather than three.
            ViewBase.AddQueryArgument(__params1, "taskId", ViewBase.ConvertArrayToString(taskId));
            ViewBase.AddQueryArgument(__params1, "taskState", ViewBase.ConvertArrayToString(taskState));

            IRestOperations client = this.Client;
            // "./api/tasks" has no placeholders, so both filters reach the server only through the
            // query arguments added above.
            EvteTo.VimAutomation.VROps.Schema.taskStatuses __schemaResult = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.taskStatuses>("./api/tasks", HttpMethod.GET, null, __params1, cancellationToken);
            return ViewBase.FromSchemaObject<TaskStatuses>(client, __schemaResult);
        }

        /// <summary>Operation <b>getTasks</b> implementation. Task returns deserialized response object.</summary>
        /// <param name="taskId"></param>
        /// <param name="taskState"></param>
        public virtual async Task<TaskStatuses> GetTasksAsync(string[] taskId, string[] taskState)
        {
            // compose URI template arguments.
            ViewBase.Params __params1 = new ViewBase.Params();
            ViewBase.AddQueryArgument(__params1, "taskId", ViewBase.ConvertArrayToString(taskId));
            ViewBase.AddQueryArgument(__params1, "taskState", ViewBase.ConvertArrayToString(taskState));

            IRestOperations client = this.Client;
            // The request matches the cancellable overload above but is sent without a token.
            EvteTo.VimAutomation.VROps.Schema.taskStatuses __schemaResult = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.taskStatuses>("./api/tasks", HttpMethod.GET, null, __params1);
            return ViewBase.FromSchemaObject<TaskStatuses>(client, __schemaResult);
        }

        /// <summary>Operation <b>getTaskStatus</b> implementation. Task returns deserialized response object.</summary>
        /// <param name="taskId">Task id.</param>
        public virtual async Task<TaskStatus> GetTaskStatusAsync(string taskId, CancellationToken cancellationToken)
        {
            // A null or empty taskId faults the task before any Params object is created.
            if (string.IsNullOrEmpty(taskId))
            {
                throw new ArgumentException("Parameter cannot be null or empty.", "taskId");
            }

            // compose URI template arguments.
            ViewBase.Params __params1 = new ViewBase.Params();
            // "taskId" pairs with the "{taskId}" placeholder in "./api/tasks/{taskId}". For taskId
            // "t1", the argument named taskId carries "t1" for that placeholder.
            ViewBase.AddTemplateArgument(__params1, "taskId", taskId);

            IRestOperations client = this.Client;
            // The result type is the single taskStatus, unlike GetTasksAsync, which reads the
            // plural taskStatuses from the collection path.
            EvteTo.VimAutomation.VROps.Schema.taskStatus __schemaResult = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.taskStatus>("./api/tasks/{taskId}", HttpMethod.GET, null, __params1, cancellationToken);
            return ViewBase.FromSchemaObject<TaskStatus>(client, __schemaResult);
        }

        /// <summary>Operation <b>getTaskStatus</b> implementation. Task returns deserialized response object.</summary>
        /// <param name="taskId">Task id.</param>
        public virtual async Task<TaskStatus> GetTaskStatusAsync(string taskId)
        {
            // This copies the guard in the cancellable overload, so edits to the validation must
            // be mirrored there.
            if (string.IsNullOrEmpty(taskId))
            {
                throw new ArgumentException("Parameter cannot be null or empty.", "taskId");
            }

            // compose URI template arguments.
            ViewBase.Params __params1 = new ViewBase.Params();
            ViewBase.AddTemplateArgument(__params1, "taskId", taskId);

            IRestOperations client = this.Client;
            EvteTo.VimAutomation.VROps.Schema.taskStatus __schemaResult = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.taskStatus>("./api/tasks/{taskId}", HttpMethod.GET, null, __params1);
            return ViewBase.FromSchemaObject<TaskStatus>(client, __schemaResult);
        }

        /// <summary>Operation <b>getApiVersions</b> implementation. Task returns deserialized response object.</summary>
        public virtual async Task<ApplicationVersionList> GetApiVersionsAsync(CancellationToken cancellationToken)
        {
            // compose URI template arguments.
            ViewBase.Params __params1 = new ViewBase.Params();

            IRestOperations client = this.Client;
            // __params1 stays empty because "./api/versions" takes neither query nor template
            // arguments. It is still passed, so the exchange call gets the same argument shape as
            // the other methods.
            EvteTo.VimAutomation.VROps.Schema.applicationVersionList __schemaResult = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.applicationVersionList>("./api/versions", HttpMethod.GET, null, __params1, cancellationToken);
            // The list schema type maps to ApplicationVersionList, whereas the current-version
            // methods below return a single ApplicationVersion.
            return ViewBase.FromSchemaObject<ApplicationVersionList>(client, __schemaResult);
        }

        /// <summary>Operation <b>getApiVersions</b> implementation. Task returns deserialized response object.</summary>
        public virtual async Task<ApplicationVersionList> GetApiVersionsAsync()
        {
            // compose URI template arguments.
            ViewBase.Params __params1 = new ViewBase.Params();

            IRestOperations client = this.Client;
            // The request matches the cancellable overload above, with no token, so the path and
            // result type must be kept in step with it.
            EvteTo.VimAutomation.VROps.Schema.applicationVersionList __schemaResult = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.applicationVersionList>("./api/versions", HttpMethod.GET, null, __params1);
            return ViewBase.FromSchemaObject<ApplicationVersionList>(client, __schemaResult);
        }

        /// <summary>Operation <b>getApiCurrentVersions</b> implementation. Task returns deserialized response object.</summary>
        public virtual async Task<ApplicationVersion> GetApiCurrentVersionsAsync(CancellationToken cancellationToken)
        {
            // compose URI template arguments.
            ViewBase.Params __params1 = new ViewBase.Params();

            IRestOperations client = this.Client;
            // "./api/versions/current" yields one applicationVersion, converted to
            // ApplicationVersion, while "./api/versions" yields the list type.
            EvteTo.VimAutomation.VROps.Schema.applicationVersion __schemaResult = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.applicationVersion>("./api/versions/current", HttpMethod.GET, null, __params1, cancellationToken);
            return ViewBase.FromSchemaObject<ApplicationVersion>(client, __schemaResult);
        }

        /// <summary>Operation <b>getApiCurrentVersions</b> implementation. Task returns deserialized response object.</summary>
        public virtual async Task<ApplicationVersion> GetApiCurrentVersionsAsync()
        {
            // compose URI template arguments.
            ViewBase.Params __params1 = new ViewBase.Params();

            IRestOperations client = this.Client;
            // The request matches the cancellable overload above, sent without a token. Change
            // both together when editing the path or result type.
            EvteTo.VimAutomation.VROps.Schema.applicationVersion __schemaResult = await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.applicationVersion>("./api/versions/current", HttpMethod.GET, null, __params1);
            return ViewBase.FromSchemaObject<ApplicationVersion>(client, __schemaResult);
        }
    }
}
