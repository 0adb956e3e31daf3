using System;
using System.Text.RegularExpressions;
using System.Linq;

using System.Threading.Tasks;
using System.Threading;

using Spring.Http.Converters;
using Spring.Http;
using Spring.Rest.Client;

using EvteTo.VimAutomation.VROps.Schema;

namespace EvteTo.VimAutomation.VROps.Views
{
        public partial class ServerApi : ViewBase   
        {
    



	/// <summary>
	/// Retrieves the specified role.
	/// </summary>
	public async Task<Userrole> GetExistingRoleAsync(string roleName, CancellationToken cancellationToken)
	{
		// Verify all required params are set.
        {
            // The role name fills the {roleName} path segment, so an empty value would change the
            // URL to the roles collection; it is rejected before any request is built.
            if (string.IsNullOrEmpty(roleName))
            {
                throw new ArgumentException("Parameter cannot be null or empty.", "roleName");
            }
        }
        
		// Parse query path parameters.
		Params uriParams = new Params();
        // AddTemplateArgument binds the value to the {roleName} placeholder in the path rather
        // than appending it as a query argument.
        AddTemplateArgument(uriParams, "roleName", roleName);
		
		// Make the HTTP request.
		Schema.userrole response =
            await ExchangeForMessageAsync<Schema.userrole>("./api/auth/roles/{roleName}", HttpMethod.GET, null, uriParams, cancellationToken);
		
		// Transform the response from the schema type.
		return FromSchemaObject<Userrole>(Client, response);

	}
	
	/// <summary>
	/// Retrieves the specified role.
	/// </summary>
	public async Task<Userrole> GetExistingRoleAsync(string roleName)
	{
		// Verify all required params are set.
        {
            // This overload repeats the checks of the cancellable one with no token; keep the two
            // in step when either changes.
            if (string.IsNullOrEmpty(roleName))
            {
                throw new ArgumentException("Parameter cannot be null or empty.", "roleName");
            }
        }
        
		// Parse query path parameters.
		Params uriParams = new Params();
        AddTemplateArgument(uriParams, "roleName", roleName);
		
		// Make the HTTP request.
		Schema.userrole response =
            await ExchangeForMessageAsync<Schema.userrole>("./api/auth/roles/{roleName}", HttpMethod.GET, null, uriParams);
		
		// Transform the response from the schema type.
		return FromSchemaObject<Userrole>(Client, response);

	}
	
/// <summary>
	/// Get privilege set
	/// </summary>
	public async Task<Privileges> GetPrivilegesAsync(string[] key, CancellationToken cancellationToken)
	{
		
		// Parse query path parameters.
		Params uriParams = new Params();
		// The key array is collapsed by ConvertArrayToString into the one "key" query value; the
		// same conversion is used for every array filter in this class, so the server sees them in
		// one format.
		AddQueryArgument(uriParams, "key", ConvertArrayToString(key));
		
		// Make the HTTP request.
		Schema.privileges response =
            await ExchangeForMessageAsync<Schema.privileges>("./api/auth/privileges", HttpMethod.GET, null, uriParams, cancellationToken);
		
		// Transform the response from the schema type.
		return FromSchemaObject<Privileges>(Client, response);

	}
	
	/// <summary>
	/// Get privilege set
	/// </summary>
	public async Task<Privileges> GetPrivilegesAsync(string[] key)
	{
		
		// Parse query path parameters.
		Params uriParams = new Params();
		AddQueryArgument(uriParams, "key", ConvertArrayToString(key));
		
		// Make the HTTP request.
		Schema.privileges response =
            await ExchangeForMessageAsync<Schema.privileges>("./api/auth/privileges", HttpMethod.GET, null, uriParams);
		
		// Transform the response from the schema type.
		return FromSchemaObject<Privileges>(Client, response);

	}
	
	/// <summary>
	/// Retrieves the user groups.
	/// </summary>
	public async Task<UserGroups> GetUserGroupsAsync(string[] id, string[] name, CancellationToken cancellationToken)
	{
		
		// Parse query path parameters.
		Params uriParams = new Params();
		// Both id and name are sent as query filters and neither is required; each array goes
		// through ConvertArrayToString before being added.
		AddQueryArgument(uriParams, "id", ConvertArrayToString(id));
		AddQueryArgument(uriParams, "name", ConvertArrayToString(name));
		
		// Make the HTTP request.
		Schema.userGroups response =
            await ExchangeForMessageAsync<Schema.userGroups>("./api/auth/usergroups", HttpMethod.GET, null, uriParams, cancellationToken);
		
		// Transform the response from the schema type.
		return FromSchemaObject<UserGroups>(Client, response);

	}
	
	/// <summary>
	/// Retrieves the user groups.
	/// </summary>
	public async Task<UserGroups> GetUserGroupsAsync(string[] id, string[] name)
	{
		
		// Parse query path parameters.
		Params uriParams = new Params();
		// Mirrors the cancellable overload; the two must send identical query arguments.
		AddQueryArgument(uriParams, "id", ConvertArrayToString(id));
		AddQueryArgument(uriParams, "name", ConvertArrayToString(name));
		
		// Make the HTTP request.
		Schema.userGroups response =
            await ExchangeForMessageAsync<Schema.userGroups>("./api/auth/usergroups", HttpMethod.GET, null, uriParams);
		
		// Transform the response from the schema type.
		return FromSchemaObject<UserGroups>(Client, response);

	}
	

	/// <summary>
	/// Removes the specified user group.
	/// </summary>
	public async Task RemoveUserGroupAsync(string[] id, CancellationToken cancellationToken)
	{
		
		// Parse query path parameters.
		Params uriParams = new Params();
		// Unlike GetUserGroupAsync, this overload takes ids as a query filter and does no null or
		// empty check, so which groups are deleted depends on the server's handling of the id
		// filter.
		AddQueryArgument(uriParams, "id", ConvertArrayToString(id));
		
		// Make the HTTP request.
		await ExchangeAsync("./api/auth/usergroups", HttpMethod.DELETE, null, uriParams, cancellationToken);
		
	}
	
	/// <summary>
	/// Removes the specified user group.
	/// </summary>
	public async Task RemoveUserGroupAsync(string[] id)
	{
		
		// Parse query path parameters.
		Params uriParams = new Params();
		// Same request as the cancellable overload; edits to the query arguments must be mirrored
		// there.
		AddQueryArgument(uriParams, "id", ConvertArrayToString(id));
		
		// Make the HTTP request.
		await ExchangeAsync("./api/auth/usergroups", HttpMethod.DELETE, null, uriParams);
		
	}

	/// <summary>
	/// Creates a new User Group.
	/// </summary>
	public async Task<Usergroup> CreateUserGroupAsync(Usergroup input, CancellationToken cancellationToken)
	{
		
		// Parse query path parameters.
		Params uriParams = new Params();
		
		// Make the HTTP request.
		Schema.usergroup response =
            await ExchangeForMessageAsync<Schema.usergroup>("./api/auth/usergroups", HttpMethod.POST, ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.usergroup>(input), uriParams, cancellationToken);
		
		// Transform the response from the schema type.
		return FromSchemaObject<Usergroup>(Client, response);

	}
	
	/// <summary>
	/// Creates a new User Group.
	/// </summary>
	public async Task<Usergroup> CreateUserGroupAsync(Usergroup input)
	{
		
		// Parse query path parameters.
		Params uriParams = new Params();
		
		// Make the HTTP request.
		Schema.usergroup response =
            await ExchangeForMessageAsync<Schema.usergroup>("./api/auth/usergroups", HttpMethod.POST, ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.usergroup>(input), uriParams);
		
		// Transform the response from the schema type.
		return FromSchemaObject<Usergroup>(Client, response);

	}
	
	/// <summary>
	/// Retrieves the user group.
	/// </summary>
	public async Task<Usergroup> GetUserGroupAsync(string id, CancellationToken cancellationToken)
	{
		// Verify all required params are set.
        {
            // An empty id would turn "./api/auth/usergroups/{id}" into the collection path that
            // lists groups, so it is rejected before the request is built.
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentException("Parameter cannot be null or empty.", "id");
            }
        }
        
		// Parse query path parameters.
		Params uriParams = new Params();
        // The id is bound to the {id} placeholder of the path, not sent as a query filter as in
        // the list and delete calls.
        AddTemplateArgument(uriParams, "id", id);
		
		// Make the HTTP request.
		Schema.usergroup response =
            await ExchangeForMessageAsync<Schema.usergroup>("./api/auth/usergroups/{id}", HttpMethod.GET, null, uriParams, cancellationToken);
		
		// Transform the response from the schema type.
		return FromSchemaObject<Usergroup>(Client, response);

	}
	}
}
