using System;
using System.Threading;
using System.Threading.Tasks;

using Spring.Rest.Client;
using Spring.Http;

using EvteTo.VimAutomation.VROps;
using EvteTo.VimAutomation.VROps.Schema; 

namespace EvteTo.VimAutomation.VROps.Views
{
	public partial class ServerApi : ViewBase
	{


		///<summary>
		///Query credential type based on the adapter kind
		///</summary>
		///<param name="adapterKind">
		///A parameter that is a string value to represent the adapter kind.
		///</param>
		///<remarks>
		///Result returned from this opertion - 
		///<see cref="EvteTo.VimAutomation.VROps.CredentialTypes"/>   
		///All exceptions thrown by this operation: 
		///<see cref="EvteTo.VimAutomation.VROps.Common.ServerOperationException"/>
		///</remarks>
		public async Task<CredentialTypes> GetCredentialkindsAsync(string[] adapterKind)
		{
			var parameters = new Params();
			AddQueryArgument(parameters, "adapterKind", ConvertArrayToString(adapterKind));
			// The client is kept as the template so FromSchemaObject can convert the schema
			// response into the public CredentialTypes type after the await completes.
			IRestOperations template = Client;
			// The overload without a token uses the same request as the others; this file gives no
			// overload of this method that takes a CancellationToken.
			var response = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.credentialTypes>("./api/credentialkinds",HttpMethod.GET,null,parameters);
			return FromSchemaObject<CredentialTypes>(template, response);
		}
		///<summary>
		///Search users that meet the criteria of query parameters
		///</summary>
		///<param name="id">
		///A parameter that is a string value to represent the user id.
		///</param>
		///<param name="roleName">
		///A parameter that is a string value to represent the vrops role name.
		///</param>
		///<param name="username">
		///A parameter that is a string value to represent the user name.
		///</param>
		///<remarks>
		///Result returned from this opertion - 
		///<see cref="EvteTo.VimAutomation.VROps.Userlist"/>   
		///All exceptions thrown by this operation: 
		///<see cref="EvteTo.VimAutomation.VROps.Common.ServerOperationException"/>
		///</remarks>
		public async Task<Userlist> GetUsersAsync(string[] id, string[] roleName, string[] username
			, CancellationToken cancellationToken)
		{
			var parameters = new Params();
			// Each filter array is turned into one query string value by ConvertArrayToString
			// before it is added, so id, roleName and username each go out as a single "id",
			// "roleName" and "username" argument.
			AddQueryArgument(parameters, "id", ConvertArrayToString(id));
			AddQueryArgument(parameters, "roleName", ConvertArrayToString(roleName));
			AddQueryArgument(parameters, "username", ConvertArrayToString(username));
			IRestOperations template = Client;
			// The schema type named here must match what the server returns for
			// "./api/auth/users", because FromSchemaObject converts that response into Userlist.
			var response = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.userlist>("./api/auth/users",HttpMethod.GET,null,parameters, cancellationToken);
			return FromSchemaObject<Userlist>(template, response);
		}
		///<summary>
		///Search users that meet the criteria of query parameters
		///</summary>
		///<param name="id">
		///A parameter that is a string value to represent the user id.
		///</param>
		///<param name="roleName">
		///A parameter that is a string value to represent the vrops role name.
		///</param>
		///<param name="username">
		///A parameter that is a string value to represent the user name.
		///</param>
		///<remarks>
		///Result returned from this opertion - 
		///<see cref="EvteTo.VimAutomation.VROps.Userlist"/>   
		///All exceptions thrown by this operation: 
		///<see cref="EvteTo.VimAutomation.VROps.Common.ServerOperationException"/>
		///</remarks>
		public async Task<Userlist> GetUsersAsync(string[] id, string[] roleName, string[] username
			)
		{
			var parameters = new Params();
			AddQueryArgument(parameters, "id", ConvertArrayToString(id));
			AddQueryArgument(parameters, "roleName", ConvertArrayToString(roleName));
			AddQueryArgument(parameters, "username", ConvertArrayToString(username));
			IRestOperations template = Client;
			// This overload repeats the request above without a CancellationToken, so the two must
			// be kept the same when the query or the path changes.
			var response = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.userlist>("./api/auth/users",HttpMethod.GET,null,parameters);
			return FromSchemaObject<Userlist>(template, response);
		}
		///<summary>
		///Delete all users that meet the criteria of query parameters
		///</summary>
		///<param name="id">
		///A parameter that is a string value to represent the user id.
		///</param>
		///<remarks>
		///All exceptions thrown by this operation: 
		///<see cref="EvteTo.VimAutomation.VROps.Common.ServerOperationException"/>
		///</remarks>
		public async Task DeleteUsersAsync(string[] id
			, CancellationToken cancellationToken)
		{
			// Unlike the lookup by id, this method does no null or empty check on the id array;
			// what is deleted depends only on the "id" query argument built from it.
			var parameters = new Params();
			AddQueryArgument(parameters, "id", ConvertArrayToString(id));
			await ExchangeAsync("./api/auth/users",HttpMethod.DELETE,null,parameters, cancellationToken);
		}
		///<summary>
		///Delete all users that meet the criteria of query parameters
		///</summary>
		///<param name="id">
		///A parameter that is a string value to represent the user id.
		///</param>
		///<remarks>
		///All exceptions thrown by this operation: 
		///<see cref="EvteTo.VimAutomation.VROps.Common.ServerOperationException"/>
		///</remarks>
		public async Task DeleteUsersAsync(string[] id
			)
		{
			var parameters = new Params();
			AddQueryArgument(parameters, "id", ConvertArrayToString(id));
			// This is the same DELETE as the overload above, without a CancellationToken; keep the
			// path and the arguments the same in both.
			await ExchangeAsync("./api/auth/users",HttpMethod.DELETE,null,parameters);
		}
		///<summary>
		///Create a new user or update an existing one
		///</summary>
		///<remarks>
		///Result returned from this opertion - 
		///<see cref="EvteTo.VimAutomation.VROps.User"/>   
		///All exceptions thrown by this operation: 
		///<see cref="EvteTo.VimAutomation.VROps.Common.ServerOperationException"/>
		///</remarks>
		public async Task<User> CreateOrUpdateUsersAsync(User input
			, CancellationToken cancellationToken)
		{
			// An empty Params object is still passed because the exchange helpers take a parameter
			// set even when the request has no query or template arguments.
			var parameters = new Params();
			IRestOperations template = Client;
			// Creation and update share one POST to "./api/auth/users"; the client sends the same
			// converted schema object either way, and the returned user is converted back through
			// the same template.
			var response = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.user>("./api/auth/users",HttpMethod.POST, ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.user>(input),parameters, cancellationToken);
			return FromSchemaObject<User>(template, response);
		}
		///<summary>
		///Create a new user or update an existing one
		///</summary>
		///<remarks>
		///Result returned from this opertion - 
		///<see cref="EvteTo.VimAutomation.VROps.User"/>   
		///All exceptions thrown by this operation: 
		///<see cref="EvteTo.VimAutomation.VROps.Common.ServerOperationException"/>
		///</remarks>
		public async Task<User> CreateOrUpdateUsersAsync(User input
			)
		{
			var parameters = new Params();
			IRestOperations template = Client;
			// The input is converted with ToSchemaObject before sending, so fields the schema type
			// does not carry are not sent.
			var response = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.user>("./api/auth/users",HttpMethod.POST, ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.user>(input),parameters);
			return FromSchemaObject<User>(template, response);
		}
		///<summary>
		///Change password for an existing user
		///</summary>
		///<remarks>
		///All exceptions thrown by this operation: 
		///<see cref="EvteTo.VimAutomation.VROps.Common.ServerOperationException"/>
		///</remarks>
		public async Task ChangePasswordAsync(PasswordChange input
			, CancellationToken cancellationToken)
		{
			var parameters = new Params();
			// Password change uses PUT on its own sub-path and returns no body, so ExchangeAsync
			// is used instead of ExchangeForMessageAsync and nothing is converted back.
			await ExchangeAsync("./api/auth/users/passwordchange",HttpMethod.PUT, ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.passwordChange>(input),parameters, cancellationToken);
		}
		///<summary>
		///Change password for an existing user
		///</summary>
		///<remarks>
		///All exceptions thrown by this operation: 
		///<see cref="EvteTo.VimAutomation.VROps.Common.ServerOperationException"/>
		///</remarks>
		public async Task ChangePasswordAsync(PasswordChange input
			)
		{
			var parameters = new Params();
			// This is the same PUT as the overload above, without a CancellationToken.
			await ExchangeAsync("./api/auth/users/passwordchange",HttpMethod.PUT, ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.passwordChange>(input),parameters);
		}
		///<summary>
		///Query a user by its id
		///</summary>
		///<param name="id">
		///A parameter that is a string value to represent the user id.
		///</param>
		///<remarks>
		///Result returned from this opertion - 
		///<see cref="EvteTo.VimAutomation.VROps.User"/>   
		///All exceptions thrown by this operation: 
		///<see cref="EvteTo.VimAutomation.VROps.Common.ServerOperationException"/>
		///</remarks>
		public async Task<User> GetUsersByIdAsync(string id
			, CancellationToken cancellationToken)
		{
			// The id is checked before any request is built, so a null or empty value fails here
			// with ArgumentException naming "id" instead of reaching the server as an empty path
			// segment in "./api/auth/users/{id}".
			if(string.IsNullOrEmpty(id)) 
			{
				throw new ArgumentException("Parameter cannot be null or empty.", "id");
			}

			var parameters = new Params();
			// The id goes in as a template argument, not a query argument, so it fills the {id}
			// placeholder in the path rather than being appended as "?id=".
			AddTemplateArgument(parameters, "id", id);
			IRestOperations template = Client;
			var response = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.user>("./api/auth/users/{id}",HttpMethod.GET,null,parameters, cancellationToken);
			return FromSchemaObject<User>(template, response);
		}
		///<summary>
		///Query a user by its id
		///</summary>
		///<param name="id">
		///A parameter that is a string value to represent the user id.
		///</param>
		///<remarks>
		///Result returned from this opertion - 
		///<see cref="EvteTo.VimAutomation.VROps.User"/>   
		///All exceptions thrown by this operation: 
		///<see cref="EvteTo.VimAutomation.VROps.Common.ServerOperationException"/>
		///</remarks>
		public async Task<User> GetUsersByIdAsync(string id
			)
		{
			if(string.IsNullOrEmpty(id)) 
			{
				// This is the same check as in the overload above, so both overloads reject a null
				// or empty id the same way.
				throw new ArgumentException("Parameter cannot be null or empty.", "id");
			}

			var parameters = new Params();
			AddTemplateArgument(parameters, "id", id);
			IRestOperations template = Client;
			// This is the same GET as the overload above, without a CancellationToken.
			var response = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.user>("./api/auth/users/{id}",HttpMethod.GET,null,parameters);
			return FromSchemaObject<User>(template, response);
		}
		///<summary>
		///Query relation specifications based on the adapter kind, resource kind, or name
		///</summary>
		///<param name="adapterKind">
		///A parameter that is a string value to represent the name of the adapter kind.
		///</param>
		///<param name="resourceKind">
		///A parameter that is a string value to represent the name of the resource kind.
		///</param>
		///<param name="name">
		///A parameter that is a string value to represent the name of the instance of the traversal spec representing a relationship.
		///</param>
		///<remarks>
		///Result returned from this opertion - 
		///<see cref="EvteTo.VimAutomation.VROps.TraversalSpecs"/>   
		///All exceptions thrown by this operation: 
		///<see cref="EvteTo.VimAutomation.VROps.Common.ServerOperationException"/>
		///</remarks>
		public async Task<TraversalSpecs> GetTraversalspecsAsync(string[] adapterKind, string[] resourceKind, string[] name
			, CancellationToken cancellationToken)
		{
			var parameters = new Params();
			// The three filters, adapterKind, resourceKind and name, are added as separate query
			// arguments, each built from its array by ConvertArrayToString.
			AddQueryArgument(parameters, "adapterKind", ConvertArrayToString(adapterKind));
			AddQueryArgument(parameters, "resourceKind", ConvertArrayToString(resourceKind));
			AddQueryArgument(parameters, "name", ConvertArrayToString(name));
			IRestOperations template = Client;
			// The response is read as the schema traversalSpecs type and then converted to the
			// public TraversalSpecs type.
			var response = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.traversalSpecs>("./api/traversalspecs",HttpMethod.GET,null,parameters, cancellationToken);
			return FromSchemaObject<TraversalSpecs>(template, response);
		}
	}
}
