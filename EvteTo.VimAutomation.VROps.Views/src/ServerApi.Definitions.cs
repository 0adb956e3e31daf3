/*
 * Wraps the server's REST endpoints for maintenance schedules, symptom definitions, alert
 * definitions, tasks and application versions. Each synchronous method builds a fresh Params and
 * adds query or path-template arguments. Where a body is sent, it converts the view object with
 * ToSchemaObject. It then calls Exchange, or ExchangeForMessage typed by the schema class, on a
 * relative "./api/..." path, and maps any response back into a view type with FromSchemaObject and
 * Client. Each Async overload that takes a token runs the synchronous method through Task.Run, and
 * the token-less overloads pass CancellationToken.None.
 */
namespace EvteTo.VimAutomation.VROps.Views {
    
    public partial class ServerApi : ViewBase {
        [EmitterInfo(Operation="Get",Href="/api/maintenanceschedules")]
        public System.Threading.Tasks.Task<MaintenanceSchedules> GetMaintenanceSchedulesAsync(string[] id = null, string[] name = null) {
            // Forwards the id and name filters unchanged with CancellationToken.None, so a task
            // started here cannot be cancelled through a token.
            return GetMaintenanceSchedulesAsync(System.Threading.CancellationToken.None, id, name);
        }
        
        [EmitterInfo(Operation="Delete",Href="/api/maintenanceschedules")]
        public void DeleteMaintenanceSchedules(string[] id = null) {
            // Sends a DELETE to the collection path rather than a per-item path, so the schedules
            // to remove are chosen only by the query argument.
            Params parameters = new Params();
            // ConvertArrayToString turns the id array into the single value stored under the "id"
            // query key.
            AddQueryArgument(parameters, "id", ConvertArrayToString(id));
            // The body is null because the ids travel in the query. Exchange returns nothing that
            // is read, so the caller gets no value back. Any exception it throws is not caught
            // here and reaches the caller.
            Exchange("./api/maintenanceschedules", Spring.Http.HttpMethod.DELETE, null, parameters);
        }
        
        [EmitterInfo(Operation="Delete",Href="/api/maintenanceschedules")]
        public System.Threading.Tasks.Task DeleteMaintenanceSchedulesAsync(System.Threading.CancellationToken cancellationToken, string[] id = null) {
            // Task.Run checks the token only before the delegate starts. Once
            // DeleteMaintenanceSchedules is running, the blocking request is not interrupted by
            // cancelling.
            return System.Threading.Tasks.Task.Run(() => DeleteMaintenanceSchedules(id), cancellationToken);
        }
        
        [EmitterInfo(Operation="Delete",Href="/api/maintenanceschedules")]
        public System.Threading.Tasks.Task DeleteMaintenanceSchedulesAsync(string[] id = null) {
            // With CancellationToken.None, the delete always runs once scheduled.
            return DeleteMaintenanceSchedulesAsync(System.Threading.CancellationToken.None, id);
        }
        
        [EmitterInfo(Operation="Post",Href="/api/maintenanceschedules")]
        public MaintenanceSchedule CreateMaintenanceSchedules(MaintenanceSchedule input) {
            // No query or template arguments are added, but an empty Params is still passed
            // because every exchange call takes one.
            Params parameters = new Params();
            // Converts the input to the schema maintenanceSchedule type, POSTs it, and reads the
            // reply as the same schema type. The returned MaintenanceSchedule is built from the
            // server's response, not from the input.
            return FromSchemaObject<MaintenanceSchedule>(Client, ExchangeForMessage<EvteTo.VimAutomation.VROps.Schema.maintenanceSchedule>("./api/maintenanceschedules", Spring.Http.HttpMethod.POST, ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.maintenanceSchedule>(input), parameters));
        }
        
        [EmitterInfo(Operation="Post",Href="/api/maintenanceschedules")]
        public System.Threading.Tasks.Task<MaintenanceSchedule> CreateMaintenanceSchedulesAsync(System.Threading.CancellationToken cancellationToken, MaintenanceSchedule input) {
            // Exceptions thrown by CreateMaintenanceSchedules inside the delegate surface as a
            // faulted task, not at the call.
            return System.Threading.Tasks.Task.Run(() => CreateMaintenanceSchedules(input), cancellationToken);
        }
        
        [EmitterInfo(Operation="Post",Href="/api/maintenanceschedules")]
        public System.Threading.Tasks.Task<MaintenanceSchedule> CreateMaintenanceSchedulesAsync(MaintenanceSchedule input) {
            // Uses CancellationToken.None, so there is no way to cancel the scheduled create.
            return CreateMaintenanceSchedulesAsync(System.Threading.CancellationToken.None, input);
        }
        
        [EmitterInfo(Operation="Put",Href="/api/maintenanceschedules")]
        public void UpdateMaintenanceSchedules(MaintenanceSchedule input) {
            Params parameters = new Params();
            // PUT goes to the collection path with no id in the path or query, so the converted
            // body alone identifies the schedule to change. The response is not read, so the
            // method returns nothing.
            Exchange("./api/maintenanceschedules", Spring.Http.HttpMethod.PUT, ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.maintenanceSchedule>(input), parameters);
        }
        
        [EmitterInfo(Operation="Put",Href="/api/maintenanceschedules")]
        public System.Threading.Tasks.Task UpdateMaintenanceSchedulesAsync(System.Threading.CancellationToken cancellationToken, MaintenanceSchedule input) {
            // Cancelling the token only helps before the update starts running.
            return System.Threading.Tasks.Task.Run(() => UpdateMaintenanceSchedules(input), cancellationToken);
        }
        
        [EmitterInfo(Operation="Put",Href="/api/maintenanceschedules")]
        public System.Threading.Tasks.Task UpdateMaintenanceSchedulesAsync(MaintenanceSchedule input) {
            // Delegates with CancellationToken.None, so the update cannot be cancelled.
            return UpdateMaintenanceSchedulesAsync(System.Threading.CancellationToken.None, input);
        }
        
        [EmitterInfo(Operation="Post",Href="/api/symptomdefinitions")]
        public SymptomDefinition CreateSymptomDefinition(SymptomDefinition input) {
            Params parameters = new Params();
            // Same round trip as the schedule create but with the symptomDefinition schema type.
            // The caller receives the server's version of the definition.
            return FromSchemaObject<SymptomDefinition>(Client, ExchangeForMessage<EvteTo.VimAutomation.VROps.Schema.symptomDefinition>("./api/symptomdefinitions", Spring.Http.HttpMethod.POST, ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.symptomDefinition>(input), parameters));
        }
        
        [EmitterInfo(Operation="Post",Href="/api/symptomdefinitions")]
        public System.Threading.Tasks.Task<SymptomDefinition> CreateSymptomDefinitionAsync(System.Threading.CancellationToken cancellationToken, SymptomDefinition input) {
            // Exceptions from CreateSymptomDefinition show up on the returned task rather than at
            // the call.
            return System.Threading.Tasks.Task.Run(() => CreateSymptomDefinition(input), cancellationToken);
        }
        
        [EmitterInfo(Operation="Post",Href="/api/symptomdefinitions")]
        public System.Threading.Tasks.Task<SymptomDefinition> CreateSymptomDefinitionAsync(SymptomDefinition input) {
            // Passes CancellationToken.None.
            return CreateSymptomDefinitionAsync(System.Threading.CancellationToken.None, input);
        }
        
        [EmitterInfo(Operation="Get",Href="/api/symptomdefinitions")]
        public SymptomDefinitions GetSymptomDefinitions(string adapterKind = null, string[] id = null, string name = null, string resourceKind = null, int? page = null, int? pageSize = null) {
            // Each optional filter goes under its own query key. The id array is flattened and the
            // nullable page numbers are converted to strings before being added.
            Params parameters = new Params();
            AddQueryArgument(parameters, "adapterKind", adapterKind);
            AddQueryArgument(parameters, "id", ConvertArrayToString(id));
            AddQueryArgument(parameters, "name", name);
            AddQueryArgument(parameters, "resourceKind", resourceKind);
            // page and pageSize select a slice of the result list; together they control how much
            // one call returns.
            AddQueryArgument(parameters, "page", ConvertToString(page));
            AddQueryArgument(parameters, "pageSize", ConvertToString(pageSize));
            // A GET with a null body. The reply is read as the schema symptomDefinitions list and
            // mapped to the SymptomDefinitions view.
            return FromSchemaObject<SymptomDefinitions>(Client, ExchangeForMessage<EvteTo.VimAutomation.VROps.Schema.symptomDefinitions>("./api/symptomdefinitions", Spring.Http.HttpMethod.GET, null, parameters));
        }
        
        [EmitterInfo(Operation="Get",Href="/api/symptomdefinitions")]
        public System.Threading.Tasks.Task<SymptomDefinitions> GetSymptomDefinitionsAsync(System.Threading.CancellationToken cancellationToken, string adapterKind = null, string[] id = null, string name = null, string resourceKind = null, int? page = null, int? pageSize = null) {
            // The lambda captures all six arguments and passes them in the synchronous method's
            // parameter order; a mismatch would silently shift filters between query keys.
            return System.Threading.Tasks.Task.Run(() => GetSymptomDefinitions(adapterKind, id, name, resourceKind, page, pageSize), cancellationToken);
        }
        
        [EmitterInfo(Operation="Get",Href="/api/symptomdefinitions")]
        public System.Threading.Tasks.Task<SymptomDefinitions> GetSymptomDefinitionsAsync(string adapterKind = null, string[] id = null, string name = null, string resourceKind = null, int? page = null, int? pageSize = null) {
            // Forwards all filters with CancellationToken.None.
            return GetSymptomDefinitionsAsync(System.Threading.CancellationToken.None, adapterKind, id, name, resourceKind, page, pageSize);
        }
        
        [EmitterInfo(Operation="Get",Href="/api/symptomdefinitions/{id}")]
        public SymptomDefinition GetSymptomDefinitionByKey(string id) {
            // Rejects null and "" before any request is built, throwing ArgumentException for
            // "id". A value such as " " passes this check and is sent as is.
            if ((id == null)
                        || (id == string.Empty)) {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "id");
            }
            Params parameters = new Params();
            // The template key "id" matches the {id} placeholder in the path it fills.
            AddTemplateArgument(parameters, "id", id);
            // Reads a single symptomDefinition, not a list, because the path names one item.
            return FromSchemaObject<SymptomDefinition>(Client, ExchangeForMessage<EvteTo.VimAutomation.VROps.Schema.symptomDefinition>("./api/symptomdefinitions/{id}", Spring.Http.HttpMethod.GET, null, parameters));
        }
        
        [EmitterInfo(Operation="Get",Href="/api/symptomdefinitions/{id}")]
        public System.Threading.Tasks.Task<SymptomDefinition> GetSymptomDefinitionByKeyAsync(System.Threading.CancellationToken cancellationToken, string id) {
            // The argument check runs inside Task.Run, so an empty id yields a faulted task rather
            // than an immediate exception.
            return System.Threading.Tasks.Task.Run(() => GetSymptomDefinitionByKey(id), cancellationToken);
        }
        
        [EmitterInfo(Operation="Get",Href="/api/symptomdefinitions/{id}")]
        public System.Threading.Tasks.Task<SymptomDefinition> GetSymptomDefinitionByKeyAsync(string id) {
            // Passes CancellationToken.None.
            return GetSymptomDefinitionByKeyAsync(System.Threading.CancellationToken.None, id);
        }
        
        [EmitterInfo(Operation="Post",Href="/api/alertdefinitions")]
        public AlertDefinition CreateAlertDefinition(AlertDefinition input) {
            Params parameters = new Params();
            // POSTs the converted alertDefinition and returns the definition mapped from the
            // server's reply.
            return FromSchemaObject<AlertDefinition>(Client, ExchangeForMessage<EvteTo.VimAutomation.VROps.Schema.alertDefinition>("./api/alertdefinitions", Spring.Http.HttpMethod.POST, ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.alertDefinition>(input), parameters));
        }
        
        [EmitterInfo(Operation="Post",Href="/api/alertdefinitions")]
        public System.Threading.Tasks.Task<AlertDefinition> CreateAlertDefinitionAsync(System.Threading.CancellationToken cancellationToken, AlertDefinition input) {
            // Exceptions from CreateAlertDefinition surface through the task.
            return System.Threading.Tasks.Task.Run(() => CreateAlertDefinition(input), cancellationToken);
        }
        
        [EmitterInfo(Operation="Post",Href="/api/alertdefinitions")]
        public System.Threading.Tasks.Task<AlertDefinition> CreateAlertDefinitionAsync(AlertDefinition input) {
            // Delegates with CancellationToken.None.
            return CreateAlertDefinitionAsync(System.Threading.CancellationToken.None, input);
        }
        
        [EmitterInfo(Operation="Get",Href="/api/alertdefinitions")]
        public AlertDefinitions GetAlertDefinitions(string adapterKind = null, string[] id = null, string resourceKind = null, int? page = null, int? pageSize = null) {
            // Same filtering as GetSymptomDefinitions except there is no name filter; only
            // adapterKind, id, resourceKind and paging are sent.
            Params parameters = new Params();
            AddQueryArgument(parameters, "adapterKind", adapterKind);
            AddQueryArgument(parameters, "id", ConvertArrayToString(id));
            AddQueryArgument(parameters, "resourceKind", resourceKind);
            AddQueryArgument(parameters, "page", ConvertToString(page));
            AddQueryArgument(parameters, "pageSize", ConvertToString(pageSize));
            // The reply is deserialized as alertDefinitions and mapped to the AlertDefinitions
            // view.
            return FromSchemaObject<AlertDefinitions>(Client, ExchangeForMessage<EvteTo.VimAutomation.VROps.Schema.alertDefinitions>("./api/alertdefinitions", Spring.Http.HttpMethod.GET, null, parameters));
        }
        
        [EmitterInfo(Operation="Get",Href="/api/alertdefinitions")]
        public System.Threading.Tasks.Task<AlertDefinitions> GetAlertDefinitionsAsync(System.Threading.CancellationToken cancellationToken, string adapterKind = null, string[] id = null, string resourceKind = null, int? page = null, int? pageSize = null) {
            // Arguments are passed in the synchronous parameter order: adapterKind, id,
            // resourceKind, page, pageSize.
            return System.Threading.Tasks.Task.Run(() => GetAlertDefinitions(adapterKind, id, resourceKind, page, pageSize), cancellationToken);
        }
        
        [EmitterInfo(Operation="Get",Href="/api/alertdefinitions")]
        public System.Threading.Tasks.Task<AlertDefinitions> GetAlertDefinitionsAsync(string adapterKind = null, string[] id = null, string resourceKind = null, int? page = null, int? pageSize = null) {
            // Uses CancellationToken.None.
            return GetAlertDefinitionsAsync(System.Threading.CancellationToken.None, adapterKind, id, resourceKind, page, pageSize);
        }
        
        [EmitterInfo(Operation="Get",Href="/api/alertdefinitions/{id}")]
        public AlertDefinition GetAlertDefinitionById(string id) {
            // null or "" throws ArgumentException naming "id" before any request; whitespace-only
            // ids are not rejected here.
            if ((id == null)
                        || (id == string.Empty)) {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "id");
            }
            Params parameters = new Params();
            // Fills the {id} placeholder of the alert definition path.
            AddTemplateArgument(parameters, "id", id);
            return FromSchemaObject<AlertDefinition>(Client, ExchangeForMessage<EvteTo.VimAutomation.VROps.Schema.alertDefinition>("./api/alertdefinitions/{id}", Spring.Http.HttpMethod.GET, null, parameters));
        }
        
        [EmitterInfo(Operation="Get",Href="/api/alertdefinitions/{id}")]
        public System.Threading.Tasks.Task<AlertDefinition> GetAlertDefinitionByIdAsync(System.Threading.CancellationToken cancellationToken, string id) {
            // An invalid id produces a faulted task, because the check runs inside the delegate.
            return System.Threading.Tasks.Task.Run(() => GetAlertDefinitionById(id), cancellationToken);
        }
        
        [EmitterInfo(Operation="Get",Href="/api/alertdefinitions/{id}")]
        public System.Threading.Tasks.Task<AlertDefinition> GetAlertDefinitionByIdAsync(string id) {
            // Passes CancellationToken.None.
            return GetAlertDefinitionByIdAsync(System.Threading.CancellationToken.None, id);
        }
        
        [EmitterInfo(Operation="Get",Href="/api/tasks")]
        public TaskStatuses GetTasksStatus(string[] taskId = null, string[] taskState = null) {
            Params parameters = new Params();
            // Both filters are arrays flattened by ConvertArrayToString, one query key each:
            // "taskId" and "taskState".
            AddQueryArgument(parameters, "taskId", ConvertArrayToString(taskId));
            AddQueryArgument(parameters, "taskState", ConvertArrayToString(taskState));
            // The reply is read as the schema taskStatuses collection and mapped to TaskStatuses.
            return FromSchemaObject<TaskStatuses>(Client, ExchangeForMessage<EvteTo.VimAutomation.VROps.Schema.taskStatuses>("./api/tasks", Spring.Http.HttpMethod.GET, null, parameters));
        }
        
        [EmitterInfo(Operation="Get",Href="/api/tasks")]
        public System.Threading.Tasks.Task<TaskStatuses> GetTasksStatusAsync(System.Threading.CancellationToken cancellationToken, string[] taskId = null, string[] taskState = null) {
            // Forwards taskId then taskState in the synchronous order.
            return System.Threading.Tasks.Task.Run(() => GetTasksStatus(taskId, taskState), cancellationToken);
        }
        
        [EmitterInfo(Operation="Get",Href="/api/tasks")]
        public System.Threading.Tasks.Task<TaskStatuses> GetTasksStatusAsync(string[] taskId = null, string[] taskState = null) {
            // Uses CancellationToken.None.
            return GetTasksStatusAsync(System.Threading.CancellationToken.None, taskId, taskState);
        }
        
        [EmitterInfo(Operation="Get",Href="/api/tasks/{taskId}")]
        public TaskStatus GetTaskStatus(string taskId) {
            // Only null and "" are rejected, with ArgumentException naming "taskId"; other strings
            // go to the server unchanged.
            if ((taskId == null)
                        || (taskId == string.Empty)) {
                throw new System.ArgumentException("Parameter cannot be null or empty.", "taskId");
            }
            Params parameters = new Params();
            // The key "taskId" must equal the {taskId} placeholder name for the path to be filled.
            AddTemplateArgument(parameters, "taskId", taskId);
            // Returns the status of one task, read as the schema taskStatus type.
            return FromSchemaObject<TaskStatus>(Client, ExchangeForMessage<EvteTo.VimAutomation.VROps.Schema.taskStatus>("./api/tasks/{taskId}", Spring.Http.HttpMethod.GET, null, parameters));
        }
        
        [EmitterInfo(Operation="Get",Href="/api/tasks/{taskId}")]
        public System.Threading.Tasks.Task<TaskStatus> GetTaskStatusAsync(System.Threading.CancellationToken cancellationToken, string taskId) {
            // The token only prevents the lookup from starting; an invalid taskId faults the task
            // instead of throwing at the call.
            return System.Threading.Tasks.Task.Run(() => GetTaskStatus(taskId), cancellationToken);
        }
        
        [EmitterInfo(Operation="Get",Href="/api/versions")]
        public ApplicationVersionList GetSupportedApplicationVersions() {
            // The versions endpoint takes no arguments, so the Params stays empty.
            Params parameters = new Params();
            // The reply is read as applicationVersionList and mapped to the ApplicationVersionList
            // view.
            return FromSchemaObject<ApplicationVersionList>(Client, ExchangeForMessage<EvteTo.VimAutomation.VROps.Schema.applicationVersionList>("./api/versions", Spring.Http.HttpMethod.GET, null, parameters));
        }
        
        [EmitterInfo(Operation="Get",Href="/api/versions")]
        public System.Threading.Tasks.Task<ApplicationVersionList> GetSupportedApplicationVersionsAsync(System.Threading.CancellationToken cancellationToken) {
            // Cancelling works only before the request begins.
            return System.Threading.Tasks.Task.Run(() => GetSupportedApplicationVersions(), cancellationToken);
        }
        
        [EmitterInfo(Operation="Get",Href="/api/versions")]
        public System.Threading.Tasks.Task<ApplicationVersionList> GetSupportedApplicationVersionsAsync() {
            // Passes CancellationToken.None.
            return GetSupportedApplicationVersionsAsync(System.Threading.CancellationToken.None);
        }
        
        [EmitterInfo(Operation="Get",Href="/api/versions/current")]
        public ApplicationVersion GetCurrentVersionOfServer() {
            Params parameters = new Params();
            // The "/current" path returns a single applicationVersion, mapped to
            // ApplicationVersion, rather than the list that the versions path returns.
            return FromSchemaObject<ApplicationVersion>(Client, ExchangeForMessage<EvteTo.VimAutomation.VROps.Schema.applicationVersion>("./api/versions/current", Spring.Http.HttpMethod.GET, null, parameters));
        }
        
        [EmitterInfo(Operation="Get",Href="/api/versions/current")]
        public System.Threading.Tasks.Task<ApplicationVersion> GetCurrentVersionOfServerAsync(System.Threading.CancellationToken cancellationToken) {
            // Like the other wrappers, the token does not interrupt a request already in progress.
            return System.Threading.Tasks.Task.Run(() => GetCurrentVersionOfServer(), cancellationToken);
        }
    }
}
