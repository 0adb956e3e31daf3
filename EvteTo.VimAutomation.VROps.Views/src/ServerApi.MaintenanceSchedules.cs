#pragma warning disable 108

using System;
using System.Threading.Tasks;
using Spring.Http;
using Spring.Rest.Client;
using EvteTo.VimAutomation.VROps.Schema;

namespace EvteTo.VimAutomation.VROps.Views
{
    /// <summary>
    /// auto-generated low-level client class for control_ServerStatusServices
    /// </summary>
#pragma warning disable 169
    public partial class ServerApi : ViewBase
    {

        /// <returns>OK</returns>
        public async Task OwnsEventsAsync(Events input)
        {
            // The parameter set stays empty because this route has no template or query arguments.
            var parameters = new ViewBase.Params();
            // The bulk events post has no overload that takes a cancellation token. Its response
            // body is not read.
            await ExchangeAsync("./api/events/bulk", HttpMethod.POST, ToSchemaObject<events>(input), parameters);
        }

        /// <returns>OK</returns>
        public async Task OwnsEventsForAdapterKindAsync(string adapterKind, Events input, System.Threading.CancellationToken cancellationToken)
        {
            // The adapter kind fills the {adapterKind} path segment, so it is rejected before any
            // request is built. An empty value would otherwise change the route instead of
            // failing.
            if (string.IsNullOrEmpty(adapterKind))
                throw new ArgumentException("Parameter cannot be null or empty.", "adapterKind");

            var parameters = new ViewBase.Params();
            AddTemplateArgument(parameters, "adapterKind", adapterKind);
            await ExchangeAsync("./api/events/bulk/adapterkinds/{adapterKind}", HttpMethod.POST, ToSchemaObject<events>(input), parameters, cancellationToken);
        }

        /// <returns>OK</returns>
        public async Task OwnsEventsForAdapterKindAsync(string adapterKind, Events input)
        {
            // This check must stay the same as in the overload that takes a cancellation token.
            // The two bodies differ only in whether the token is passed on.
            if (string.IsNullOrEmpty(adapterKind))
                throw new ArgumentException("Parameter cannot be null or empty.", "adapterKind");

            var parameters = new ViewBase.Params();
            AddTemplateArgument(parameters, "adapterKind", adapterKind);
            await ExchangeAsync("./api/events/bulk/adapterkinds/{adapterKind}", HttpMethod.POST, ToSchemaObject<events>(input), parameters);
        }

        /// <summary>
        /// Return information on existing scheduled multi-resource maintenance tasks.
        /// If no arguments are specified the API will return a list of all defined maintenance schedules.
        /// User can specify name, id or both to filter
        /// </summary>
        /// <returns>OK</returns>
        public async Task<MaintenanceSchedules> GetMultiResourceMaintenanceSchedulesAsync(string[] id, string[] name, System.Threading.CancellationToken cancellationToken)
        {
            var parameters = new ViewBase.Params();
            // Id and name are sent in the same query. According to the summary, giving both
            // filters by both, and giving neither lists every schedule.
            AddQueryArgument(parameters, "id", ConvertArrayToString(id));
            AddQueryArgument(parameters, "name", ConvertArrayToString(name));
            var client = Client;
            // The response is read as the lowercase wire type maintenanceSchedules and then
            // converted into the public MaintenanceSchedules view type. Both type arguments must
            // change together.
            return FromSchemaObject<MaintenanceSchedules>(client, await ExchangeForMessageAsync<maintenanceSchedules>("./api/maintenanceschedules", HttpMethod.GET, null, parameters, cancellationToken));
        }

        /// <summary>
        /// Return information on existing scheduled multi-resource maintenance tasks.
        /// If no arguments are specified the API will return a list of all defined maintenance schedules.
        /// User can specify name, id or both to filter
        /// </summary>
        /// <returns>OK</returns>
        public async Task<MaintenanceSchedules> GetMultiResourceMaintenanceSchedulesAsync(string[] id, string[] name)
        {
            var parameters = new ViewBase.Params();
            // This overload mirrors the cancellable one above. Any change to its query arguments
            // or route has to be made in both.
            AddQueryArgument(parameters, "id", ConvertArrayToString(id));
            AddQueryArgument(parameters, "name", ConvertArrayToString(name));
            var client = Client;
            return FromSchemaObject<MaintenanceSchedules>(client, await ExchangeForMessageAsync<maintenanceSchedules>("./api/maintenanceschedules", HttpMethod.GET, null, parameters));
        }

        /// <summary>
        /// Deletes the maintenance schedules with the given ids.
        /// </summary>
        /// <returns>OK</returns>
        public async Task DeleteMultiResourceMaintenanceSchedulesAsync(string[] id, System.Threading.CancellationToken cancellationToken)
        {
            var parameters = new ViewBase.Params();
            // The ids go in the query string of a DELETE, with no body. This is the same id
            // encoding the list call uses.
            AddQueryArgument(parameters, "id", ConvertArrayToString(id));
            await ExchangeAsync("./api/maintenanceschedules", HttpMethod.DELETE, null, parameters, cancellationToken);
        }

        /// <summary>
        /// Deletes the maintenance schedules with the given ids.
        /// </summary>
        /// <returns>OK</returns>
        public async Task DeleteMultiResourceMaintenanceSchedulesAsync(string[] id)
        {
            var parameters = new ViewBase.Params();
            AddQueryArgument(parameters, "id", ConvertArrayToString(id));
            await ExchangeAsync("./api/maintenanceschedules", HttpMethod.DELETE, null, parameters);
        }

        /// <summary>
        /// Create a new maintenance schedule.
        /// </summary>
        /// <returns>OK</returns>
        public async Task<MaintenanceSchedule> CreateMultiResourceMaintenanceScheduleAsync(MaintenanceSchedule input, System.Threading.CancellationToken cancellationToken)
        {
            var parameters = new ViewBase.Params();
            var client = Client;
            // The created schedule comes back from the server, so callers should use the returned
            // object rather than their input.
            return FromSchemaObject<MaintenanceSchedule>(client, await ExchangeForMessageAsync<maintenanceSchedule>("./api/maintenanceschedules", HttpMethod.POST, ToSchemaObject<maintenanceSchedule>(input), parameters, cancellationToken));
        }

        /// <summary>
        /// Create a new maintenance schedule.
        /// </summary>
        /// <returns>OK</returns>
        public async Task<MaintenanceSchedule> CreateMultiResourceMaintenanceScheduleAsync(MaintenanceSchedule input)
        {
            var parameters = new ViewBase.Params();
            var client = Client;
            // This overload mirrors the cancellable create, using the same route, body and
            // conversion through the wire type maintenanceSchedule.
            return FromSchemaObject<MaintenanceSchedule>(client, await ExchangeForMessageAsync<maintenanceSchedule>("./api/maintenanceschedules", HttpMethod.POST, ToSchemaObject<maintenanceSchedule>(input), parameters));
        }

        /// <summary>
        /// Updates an existing maintenance schedule.  If an attribute is not specified, it will be set to null on the SVC. 
        /// To retain an attribute value, an update request must include the existing attribute value.
        /// A scheduled repeat maintenance can not be modified to an Unscheduled repeat maintenance.
        /// </summary>
        /// <returns>OK</returns>
        public async Task UpdateMultiResourceMaintenanceScheduleAsync(MaintenanceSchedule input, System.Threading.CancellationToken cancellationToken)
        {
            var parameters = new ViewBase.Params();
            // The PUT sends the whole schedule, as the summary above describes. Callers should
            // start from a schedule they have already fetched, so that fields they do not set are
            // not sent as missing.
            await ExchangeAsync("./api/maintenanceschedules", HttpMethod.PUT, ToSchemaObject<maintenanceSchedule>(input), parameters, cancellationToken);
        }

        /// <summary>
        /// Updates an existing maintenance schedule.  If an attribute is not specified, it will be set to null on the SVC. 
        /// To retain an attribute value, an update request must include the existing attribute value.
        /// A scheduled repeat maintenance can not be modified to an Unscheduled repeat maintenance.
        /// </summary>
        /// <returns>OK</returns>
        public async Task UpdateMultiResourceMaintenanceScheduleAsync(MaintenanceSchedule input)
        {
            var parameters = new ViewBase.Params();
            // This overload mirrors the cancellable update, using the same route and body. It has
            // no way to abandon the request once it has started.
            await ExchangeAsync("./api/maintenanceschedules", HttpMethod.PUT, ToSchemaObject<maintenanceSchedule>(input), parameters);
        }

        /// <summary>
        /// Updates the state of a specific symptom definition.
        /// </summary>
        /// <returns>OK</returns>
        public async Task<SymptomDefinition> UpdateSymptomDefinitionAsync(SymptomDefinition input, System.Threading.CancellationToken cancellationToken)
        {
            var parameters = new ViewBase.Params();
            var client = Client;
            // Only this cancellable form of the symptom definition update exists. The result is
            // converted from the wire type symptomDefinition.
            return FromSchemaObject<SymptomDefinition>(client, await ExchangeForMessageAsync<symptomDefinition>("./api/symptomdefinitions", HttpMethod.PUT, ToSchemaObject<symptomDefinition>(input), parameters, cancellationToken));
        }

    }
#pragma warning restore 1591
}
#pragma warning restore 108
