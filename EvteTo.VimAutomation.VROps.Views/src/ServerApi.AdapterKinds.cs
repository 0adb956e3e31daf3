using System;
using System.Threading.Tasks;
using System.Threading;
using EvteTo.VimAutomation.VROps.Schema;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace EvteTo.VimAutomation.VROps.Views {
	public partial class ServerApi : ViewBase {
		
		
		/// <remarks>
		/// Required Privileges:
		///     -  Administration.Solutions.Manage the collector groups and adapter instance associations with this collector.
		/// 
		/// </remarks>
		/// <exception cref="EvteTo.VimAutomation.VROps.Views.ViewException">Failed to get response from the server.</exception>
		/// <exception cref="System.ArgumentException">@adapterId cannot be null or empty</exception>
		/// <exception cref="EvteTo.VimAutomation.VROps.Views.NotFoundException">If the adapter with the specified identification is not available.</exception>
		public async Task<EvteTo.VimAutomation.VROps.Views.AdapterInstanceInfoDto> GetAdapterAsync(string adapterId) {
			// The id is checked before any request is built, so an empty id never reaches the
			// server as "./api/adapters/". The caller gets an ArgumentException at once, not a
			// server error.
			if (string.IsNullOrEmpty(adapterId)) 
				throw new ArgumentException("Parameter cannot be null or empty.", "adapterId");
		
			Params parameters = new Params();
			// Adding URL or Form template arguments/variables
			AddTemplateArgument(parameters, "adapterId", adapterId);
			// The client is read before the await, and the same instance is later handed to
			// FromSchemaObject to build the returned view object.
			var client_ = this.Client;
			// The response is read as the schema type adapterInstanceInfoDto and only then turned
			// into the view type. The two type arguments must stay paired with each other and with
			// the endpoint.
			var response = await ExchangeForMessageAsync<Schema.adapterInstanceInfoDto>("./api/adapters/{adapterId}", Spring.Http.HttpMethod.GET, null, parameters);
			// When this point is reached, the exchange has completed without throwing. A failed
			// response surfaces as the documented ViewException or NotFoundException from the
			// exchange instead.
			return FromSchemaObject<EvteTo.VimAutomation.VROps.Views.AdapterInstanceInfoDto>(client_, response);
		}
		
		
		/// <summary>
		/// Delete the adapter instance.
		/// </summary>
		/// <remarks>
		/// Required Privileges: 
		///     -  Administration.Solutions.Manage
		/// 
		/// </remarks>
		/// <exception cref="EvteTo.VimAutomation.VROps.Views.ViewException">Failed to get response from the server.</exception>
		/// <exception cref="System.ArgumentException">@id cannot be null or empty</exception>
		/// <exception cref="EvteTo.VimAutomation.VROps.Views.NotFoundException">If adapter is not available.</exception>
		public async Task DeleteAdapterAsync(string id, bool? deleteResources, CancellationToken cancellationToken) {
			// A null or empty id is rejected here. Without this check the template would collapse
			// to the collection path, and the DELETE would go to the wrong URL.
			if (string.IsNullOrEmpty(id)) 
				throw new ArgumentException("Parameter cannot be null or empty.", "id");
		
			Params parameters = new Params();
			// Adding URL or Form template arguments/variables
			AddQueryArgument(parameters, "deleteResources", ConvertToString(deleteResources));
			AddTemplateArgument(parameters, "id", id);
			// DELETE has no body, so both values travel outside it: the id in the path and
			// deleteResources in the query string.
			await ExchangeAsync("./api/adapters/{id}", Spring.Http.HttpMethod.DELETE, null, parameters, cancellationToken);
		}
		
		
		/// <summary>
		/// Delete the adapter instance.
		/// </summary>
		/// <remarks>
		/// Required Privileges: 
		///     -  Administration.Solutions.Manage
		/// 
		/// </remarks>
		/// <exception cref="EvteTo.VimAutomation.VROps.Views.ViewException">Failed to get response from the server.</exception>
		/// <exception cref="System.ArgumentException">@id cannot be null or empty</exception>
		/// <exception cref="EvteTo.VimAutomation.VROps.Views.NotFoundException">If adapter is not available.</exception>
		public async Task DeleteAdapterAsync(string id, bool? deleteResources) {
			if (string.IsNullOrEmpty(id)) 
				throw new ArgumentException("Parameter cannot be null or empty.", "id");
		
			Params parameters = new Params();
			// Adding URL or Form template arguments/variables
			AddQueryArgument(parameters, "deleteResources", ConvertToString(deleteResources));
			AddTemplateArgument(parameters, "id", id);
			await ExchangeAsync("./api/adapters/{id}", Spring.Http.HttpMethod.DELETE, null, parameters);
		}
		
		
		/// <remarks>
		/// Required Privileges:
		///     -  Administration.Solutions.View
		/// 
		/// </remarks>
		/// <exception cref="EvteTo.VimAutomation.VROps.Views.ViewException">Failed to get response from the server.</exception>
		public async Task<EvteTo.VimAutomation.VROps.Views.AdapterKinds> GetAdapterKindsAsync(CancellationToken cancellationToken) {
			// This endpoint has no template or query arguments, so the Params object goes out
			// empty.
			Params parameters = new Params();
			// Adding URL or Form template arguments/variables
			var client_ = this.Client;
			// Same request as the overload without a token, but the token is passed on to the
			// exchange, so cancelling it can end the call before a response arrives.
			var response = await ExchangeForMessageAsync<Schema.adapterKinds>("./api/adapterkinds", Spring.Http.HttpMethod.GET, null, parameters, cancellationToken);
			return FromSchemaObject<EvteTo.VimAutomation.VROps.Views.AdapterKinds>(client_, response);
		}
		
		
		/// <remarks>
		/// Required Privileges:
		///     -  Administration.Solutions.View
		/// 
		/// </remarks>
		/// <exception cref="EvteTo.VimAutomation.VROps.Views.ViewException">Failed to get response from the server.</exception>
		public async Task<EvteTo.VimAutomation.VROps.Views.AdapterKinds> GetAdapterKindsAsync() {
			Params parameters = new Params();
			// Adding URL or Form template arguments/variables
			var client_ = this.Client;
			var response = await ExchangeForMessageAsync<Schema.adapterKinds>("./api/adapterkinds", Spring.Http.HttpMethod.GET, null, parameters);
			return FromSchemaObject<EvteTo.VimAutomation.VROps.Views.AdapterKinds>(client_, response);
		}
		
		
		/// <remarks>
		/// Required Privileges:
		///     -  Administration.Solutions.View
		/// 
		/// </remarks>
		/// <exception cref="EvteTo.VimAutomation.VROps.Views.ViewException">Failed to get response from the server.</exception>
		/// <exception cref="System.ArgumentException">@id cannot be null or empty</exception>
		/// <exception cref="EvteTo.VimAutomation.VROps.Views.NotFoundException">when the adapter kind is not available.</exception>
		public async Task<EvteTo.VimAutomation.VROps.Views.AdapterKind> GetAdapterKindAsync(string id, CancellationToken cancellationToken) {
			// The check mirrors the one in the overload without a token. Both must reject the same
			// inputs so that the overloads stay interchangeable.
			if (string.IsNullOrEmpty(id)) 
				throw new ArgumentException("Parameter cannot be null or empty.", "id");
		
			Params parameters = new Params();
			// Adding URL or Form template arguments/variables
			AddTemplateArgument(parameters, "id", id);
			var client_ = this.Client;
			var response = await ExchangeForMessageAsync<Schema.adapterKind>("./api/adapterkinds/{id}", Spring.Http.HttpMethod.GET, null, parameters, cancellationToken);
			return FromSchemaObject<EvteTo.VimAutomation.VROps.Views.AdapterKind>(client_, response);
		}
		
		
		/// <remarks>
		/// Required Privileges:
		///     -  Administration.Solutions.View
		/// 
		/// </remarks>
		/// <exception cref="EvteTo.VimAutomation.VROps.Views.ViewException">Failed to get response from the server.</exception>
		/// <exception cref="System.ArgumentException">@id cannot be null or empty</exception>
		/// <exception cref="EvteTo.VimAutomation.VROps.Views.NotFoundException">when the adapter kind is not available.</exception>
		public async Task<EvteTo.VimAutomation.VROps.Views.AdapterKind> GetAdapterKindAsync(string id) {
			if (string.IsNullOrEmpty(id)) 
				throw new ArgumentException("Parameter cannot be null or empty.", "id");
		
			Params parameters = new Params();
			// Adding URL or Form template arguments/variables
			AddTemplateArgument(parameters, "id", id);
			var client_ = this.Client;
			var response = await ExchangeForMessageAsync<Schema.adapterKind>("./api/adapterkinds/{id}", Spring.Http.HttpMethod.GET, null, parameters);
			return FromSchemaObject<EvteTo.VimAutomation.VROps.Views.AdapterKind>(client_, response);
		}
		
		
		/// <remarks>
		/// Required Privileges:
		///     -  Administration.Supported solutions.Broadcast information to registered adapter instances
		/// 
		/// </remarks>
		/// <exception cref="EvteTo.VimAutomation.VROps.Views.ViewException">Failed to get response from the server.</exception>
		public async Task PostEventAsync(Event input, CancellationToken cancellationToken) {
			// No argument is required here: the path has no template variables, and the body
			// carries the whole event.
			Params parameters = new Params();
			// Adding URL or Form template arguments/variables
			await ExchangeAsync("./api/events", Spring.Http.HttpMethod.POST, ToSchemaObject<Schema.@event>(input), parameters, cancellationToken);
		}
		
		
		/// <remarks>
		/// Required Privileges:
		///     -  Administration.Supported solutions.Broadcast information to registered adapter instances
		/// 
		/// </remarks>
		/// <exception cref="EvteTo.VimAutomation.VROps.Views.ViewException">Failed to get response from the server.</exception>
		public async Task PostEventAsync(Event input) {
			Params parameters = new Params();
			// Adding URL or Form template arguments/variables
			await ExchangeAsync("./api/events", Spring.Http.HttpMethod.POST, ToSchemaObject<Schema.@event>(input), parameters);
		}
		
		
		/// <remarks>
		/// Required Privileges:
		///     -  Administration.Supported solutions.Broadcast information to registered adapter instances
		/// 
		/// </remarks>
		/// <exception cref="EvteTo.VimAutomation.VROps.Views.ViewException">Failed to get response from the server.</exception>
		/// <exception cref="System.ArgumentException">@adapterKind cannot be null or empty</exception>
		/// <exception cref="EvteTo.VimAutomation.VROps.Views.NotFoundException">If the adapter kind is not registered with the specified UUID, an error is returned</exception>
		public async Task PostEventAsync(string adapterKind, Event input, CancellationToken cancellationToken) {
			// The adapter kind is checked before conversion of the input. An empty kind therefore
			// fails fast, even when the event itself is valid.
			if (string.IsNullOrEmpty(adapterKind)) 
				throw new ArgumentException("Parameter cannot be null or empty.", "adapterKind");
		
			Params parameters = new Params();
			// Adding URL or Form template arguments/variables
			AddTemplateArgument(parameters, "adapterKind", adapterKind);
			// The adapter kind fills the {adapterKind} segment of the path, so this posts to a
			// different resource than "./api/events". The event body is built the same way in both
			// cases.
			await ExchangeAsync("./api/events/adapterkinds/{adapterKind}", Spring.Http.HttpMethod.POST, ToSchemaObject<Schema.@event>(input), parameters, cancellationToken);
		}
		
		
		/// <remarks>
		/// Required Privileges:
		///     -  Administration.Supported solutions.Broadcast information to registered adapter instances
		/// 
		/// </remarks>
		/// <exception cref="EvteTo.VimAutomation.VROps.Views.ViewException">Failed to get response from the server.</exception>
		/// <exception cref="System.ArgumentException">@adapterKind cannot be null or empty</exception>
		/// <exception cref="EvteTo.VimAutomation.VROps.Views.NotFoundException">If the adapter kind is not registered with the specified UUID, an error is returned</exception>
		public async Task PostEventAsync(string adapterKind, Event input) {
			if (string.IsNullOrEmpty(adapterKind)) 
				throw new ArgumentException("Parameter cannot be null or empty.", "adapterKind");
		
			Params parameters = new Params();
			// Adding URL or Form template arguments/variables
			AddTemplateArgument(parameters, "adapterKind", adapterKind);
			await ExchangeAsync("./api/events/adapterkinds/{adapterKind}", Spring.Http.HttpMethod.POST, ToSchemaObject<Schema.@event>(input), parameters);
		}
		
		
		/// <remarks>
		/// Required Privileges:
		///     -  Administration.Supported solutions.Broadcast information to registered adapter instances
		/// 
		/// </remarks>
		/// <exception cref="EvteTo.VimAutomation.VROps.Views.ViewException">Failed to get response from the server.</exception>
		public async Task PostEventsAsync(Events input, CancellationToken cancellationToken) {
			Params parameters = new Params();
			// Adding URL or Form template arguments/variables
			await ExchangeAsync("./api/events/bulk", Spring.Http.HttpMethod.POST, ToSchemaObject<Schema.events>(input), parameters, cancellationToken);
		}
	}
}
