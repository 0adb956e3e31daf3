using System;
using System.Linq;
using EvteTo.VimAutomation.VROps.Schema;
using Spring.Http;
using System.Threading.Tasks;
using System.Threading;

namespace EvteTo.VimAutomation.VROps.Views
{
   public partial class ServerApi : ViewBase
   {
      /// <param name="id" cref="string" collectionModifier="Array">The id of the user(s) to be deleted</param>
      [EmitterInfo("Href", "/api/auth/users")]
      [EmitterInfo("Operation", "Delete")]
      public async Task DeleteUsersAsync(CancellationToken cancellationToken, string[] id = null)
      {
         // Each call builds its own Params, so query and template arguments never leak between
         // calls or between concurrent tasks on the same ServerApi.
         ServerApi.Params parameters = new ServerApi.Params();
         // The whole id array is flattened into one query value by ConvertArrayToString. When id
         // is left at its default of null, the delete is still sent, and what it matches is up to
         // the server's handling of the missing or empty argument.
         AddQueryArgument(parameters, "id", ConvertArrayToString(id));
         // A DELETE has no body, hence the untyped null Message; only the query string selects the
         // users.
         await ExchangeAsync("./api/auth/users", HttpMethod.DELETE, null, parameters, cancellationToken);
      }
      /// <summary>
      /// The User view is turned into its schema form before sending, and the server's reply is
      /// mapped back into a new User bound to this Client, so the returned object is not the input
      /// instance.
      /// </summary>
      [EmitterInfo("Href", "/api/auth/users")]
      [EmitterInfo("Operation", "Post")]
      public User CreateUser(User input)
      {
         ServerApi.Params parameters = new ServerApi.Params();
         // ExchangeForMessage<user> names the wire type; the view type User and schema type user
         // must stay paired, and so must each other pair below, or mapping back through
         // FromSchemaObject fails.
         return FromSchemaObject<User>(Client, ExchangeForMessage<user>("./api/auth/users", HttpMethod.POST, ToSchemaObject<user>(input), parameters));
      }
      [EmitterInfo("Href", "/api/auth/users")]
      [EmitterInfo("Operation", "Post")]
      public async Task<User> CreateUserAsync(CancellationToken cancellationToken, User input)
      {
         ServerApi.Params parameters = new ServerApi.Params();
         return FromSchemaObject<User>(Client, await ExchangeForMessageAsync<user>("./api/auth/users", HttpMethod.POST, ToSchemaObject<user>(input), parameters, cancellationToken));
      }
      [EmitterInfo("Href", "/api/auth/users")]
      [EmitterInfo("Operation", "Post")]
      public async Task<User> CreateUserAsync(User input)
      {
         ServerApi.Params parameters = new ServerApi.Params();
         return FromSchemaObject<User>(Client, await ExchangeForMessageAsync<user>("./api/auth/users", HttpMethod.POST, ToSchemaObject<user>(input), parameters, default(CancellationToken)));
      }
      /// <summary>
      /// The password change returns no body, so the blocking form uses Exchange rather than
      /// ExchangeForMessage and returns void.
      /// </summary>
      [EmitterInfo("Href", "/api/auth/users/passwordchange")]
      [EmitterInfo("Operation", "Put")]
      public void ChangePassword(PasswordChange input)
      {
         ServerApi.Params parameters = new ServerApi.Params();
         Exchange("./api/auth/users/passwordchange", HttpMethod.PUT, ToSchemaObject<passwordChange>(input), parameters);
      }
      [EmitterInfo("Href", "/api/auth/users/passwordchange")]
      [EmitterInfo("Operation", "Put")]
      public async Task ChangePasswordAsync(CancellationToken cancellationToken, PasswordChange input)
      {
         ServerApi.Params parameters = new ServerApi.Params();
         await ExchangeAsync("./api/auth/users/passwordchange", HttpMethod.PUT, ToSchemaObject<passwordChange>(input), parameters, cancellationToken);
      }
      /// <param name="id" cref="string" pathParameter="true">The username of the user</param>
      [EmitterInfo("Href", "/api/auth/users/{id}")]
      [EmitterInfo("Operation", "Get")]
      public User GetUser(string id)
      {
         // Only the blocking overload checks the id before any request is built; the async
         // overloads of GetUser pass a null or empty id straight to the template, so a bad id
         // reaches the server there instead of raising ArgumentException here.
         if (string.IsNullOrEmpty(id))
            throw new ArgumentException("Parameter cannot be null or empty.", "id");
         ServerApi.Params parameters = new ServerApi.Params();
         // The value is bound to the "{id}" placeholder in the relative path, so the path string
         // and the argument name must match exactly.
         AddTemplateArgument(parameters, "id", id);
         return FromSchemaObject<User>(Client, ExchangeForMessage<user>("./api/auth/users/{id}", HttpMethod.GET, null, parameters));
      }
      /// <param name="id" cref="string" pathParameter="true">The username of the user</param>
      [EmitterInfo("Href", "/api/auth/users/{id}")]
      [EmitterInfo("Operation", "Get")]
      public async Task<User> GetUserAsync(CancellationToken cancellationToken, string id)
      {
         // No null or empty check here, unlike GetUser.
         ServerApi.Params parameters = new ServerApi.Params();
         AddTemplateArgument(parameters, "id", id);
         return FromSchemaObject<User>(Client, await ExchangeForMessageAsync<user>("./api/auth/users/{id}", HttpMethod.GET, null, parameters, cancellationToken));
      }
      /// <param name="id" cref="string" pathParameter="true">The username of the user</param>
      [EmitterInfo("Href", "/api/auth/users/{id}")]
      [EmitterInfo("Operation", "Get")]
      public async Task<User> GetUserAsync(string id)
      {
         ServerApi.Params parameters = new ServerApi.Params();
         AddTemplateArgument(parameters, "id", id);
         return FromSchemaObject<User>(Client, await ExchangeForMessageAsync<user>("./api/auth/users/{id}", HttpMethod.GET, null, parameters, default(CancellationToken)));
      }
      /// <param name="adapterKind" cref="string" collectionModifier="Array">Filter on the adapter kind of the traversal spec. If no filter is provided, all are returned. Note that multiple filtering across different fields is supported and will be treated as an AND (eg. if caller supplies adapterKind=a && resourceKind=b, only objects matching both values are returned). However, multiple filtering within the same field is supported as an OR - so caller can supply adapterKind=a||b to get all traversal specs that make use of either adapter type.</param>
      /// <param name="resourceKind" cref="string" collectionModifier="Array">Filter on the resource kind of the traversal spec. If no filter is provided, all are returned. Follows the same rules as adapterKind.</param>
      /// <param name="name" cref="string" collectionModifier="Array">Filter on the name of the traversal spec. If no filter is provided, all are returned. Follows the same rules as adapterKind.</param>
      [EmitterInfo("Href", "/api/auth/traversalspecs")]
      [EmitterInfo("Operation", "Get")]
      public TraversalSpecs GetTraversalSpecs(string[] adapterKind = null, string[] resourceKind = null, string[] name = null)
      {
         // The three filters are added in a fixed order, each as a single flattened value; by the
         // parameter docs, different fields combine as AND and several values in one field as OR
         // on the server side.
         ServerApi.Params parameters = new ServerApi.Params();
         // A null filter array is passed through ConvertArrayToString like any other, so leaving
         // all three at null asks for every traversal spec.
         AddQueryArgument(parameters, "adapterKind", ConvertArrayToString(adapterKind));
         AddQueryArgument(parameters, "resourceKind", ConvertArrayToString(resourceKind));
         AddQueryArgument(parameters, "name", ConvertArrayToString(name));
         return FromSchemaObject<TraversalSpecs>(Client, ExchangeForMessage<traversalSpecs>("./api/auth/traversalspecs", HttpMethod.GET, null, parameters));
      }
      /// <param name="adapterKind" cref="string" collectionModifier="Array">Filter on the adapter kind of the traversal spec. If no filter is provided, all are returned. Note that multiple filtering across different fields is supported and will be treated as an AND (eg. if caller supplies adapterKind=a && resourceKind=b, only objects matching both values are returned). However, multiple filtering within the same field is supported as an OR - so caller can supply adapterKind=a||b to get all traversal specs that make use of either adapter type.</param>
      /// <param name="resourceKind" cref="string" collectionModifier="Array">Filter on the resource kind of the traversal spec. If no filter is provided, all are returned. Follows the same rules as adapterKind.</param>
      /// <param name="name" cref="string" collectionModifier="Array">Filter on the name of the traversal spec. If no filter is provided, all are returned. Follows the same rules as adapterKind.</param>
      [EmitterInfo("Href", "/api/auth/traversalspecs")]
      [EmitterInfo("Operation", "Get")]
      public async Task<TraversalSpecs> GetTraversalSpecsAsync(CancellationToken cancellationToken, string[] adapterKind = null, string[] resourceKind = null, string[] name = null)
      {
         ServerApi.Params parameters = new ServerApi.Params();
         AddQueryArgument(parameters, "adapterKind", ConvertArrayToString(adapterKind));
         AddQueryArgument(parameters, "resourceKind", ConvertArrayToString(resourceKind));
         AddQueryArgument(parameters, "name", ConvertArrayToString(name));
         return FromSchemaObject<TraversalSpecs>(Client, await ExchangeForMessageAsync<traversalSpecs>("./api/auth/traversalspecs", HttpMethod.GET, null, parameters, cancellationToken));
      }
      /// <param name="adapterKind" cref="string" collectionModifier="Array">Filter on the adapter kind of the traversal spec. If no filter is provided, all are returned. Note that multiple filtering across different fields is supported and will be treated as an AND (eg. if caller supplies adapterKind=a && resourceKind=b, only objects matching both values are returned). However, multiple filtering within the same field is supported as an OR - so caller can supply adapterKind=a||b to get all traversal specs that make use of either adapter type.</param>
      /// <param name="resourceKind" cref="string" collectionModifier="Array">Filter on the resource kind of the traversal spec. If no filter is provided, all are returned. Follows the same rules as adapterKind.</param>
      /// <param name="name" cref="string" collectionModifier="Array">Filter on the name of the traversal spec. If no filter is provided, all are returned. Follows the same rules as adapterKind.</param>
      [EmitterInfo("Href", "/api/auth/traversalspecs")]
      [EmitterInfo("Operation", "Get")]
      public async Task<TraversalSpecs> GetTraversalSpecsAsync(string[] adapterKind = null, string[] resourceKind = null, string[] name = null)
      {
         ServerApi.Params parameters = new ServerApi.Params();
         AddQueryArgument(parameters, "adapterKind", ConvertArrayToString(adapterKind));
         AddQueryArgument(parameters, "resourceKind", ConvertArrayToString(resourceKind));
         AddQueryArgument(parameters, "name", ConvertArrayToString(name));
         return FromSchemaObject<TraversalSpecs>(Client, await ExchangeForMessageAsync<traversalSpecs>("./api/auth/traversalspecs", HttpMethod.GET, null, parameters, default(CancellationToken)));
      }
      /// <description>
      /// Produce authentication tokens, with embedded privileges, that can be used for subsequent operations. A token can be acquired from this endpoint using a specific set of credentials combined with information about the set of privileges that should be present in the newly created token. The specific set of privileges in the set of credentials for accepted authentication sources and correctly formed headers are described in the User Interface guide
      /// </description>
      [EmitterInfo("Href", "/api/auth/token/acquire")]
      [EmitterInfo("Operation", "Post")]
      public AuthToken AcquireToken(UsernamePassword input)
      {
         // The credentials go in the POST body as a usernamePassword schema object and the reply
         // is read as authToken; nothing here stores the token on Client, so the caller must keep
         // it.
         ServerApi.Params parameters = new ServerApi.Params();
         return FromSchemaObject<AuthToken>(Client, ExchangeForMessage<authToken>("./api/auth/token/acquire", HttpMethod.POST, ToSchemaObject<usernamePassword>(input), parameters));
      }
      /// <description>
      /// Allows the caller to release a previously acquired token. If the release succeeds, the token can no longer be used for subsequent operations and must be replaced with a new token.
      /// </description>
      [EmitterInfo("Href", "/api/auth/token/release")]
      [EmitterInfo("Operation", "Post")]
      public void ReleaseToken()
      {
         // Release sends no body and names no token; the server has to work out which token to
         // release from the request as the Client sends it.
         ServerApi.Params parameters = new ServerApi.Params();
         Exchange("./api/auth/token/release", HttpMethod.POST, null, parameters);
      }
      /// <param name="roleName" cref="string" collectionModifier="Array">GET roles? to return all role names in the system</param>
      [EmitterInfo("Href", "/api/auth/roles")]
      [EmitterInfo("Operation", "Get")]
      public UserRoles GetRoles(string[] roleName = null)
      {
         ServerApi.Params parameters = new ServerApi.Params();
         // roleName, like every array filter, goes through ConvertArrayToString into one
         // "roleName" query argument; null leaves the filter open so all roles come back.
         AddQueryArgument(parameters, "roleName", ConvertArrayToString(roleName));
         return FromSchemaObject<UserRoles>(Client, ExchangeForMessage<userRoles>("./api/auth/roles", HttpMethod.GET, null, parameters));
      }
      /// <summary>
      /// Creating a role POSTs to the same path that GetRoles reads; only the HTTP method tells the
      /// two operations apart.
      /// </summary>
      [EmitterInfo("Href", "/api/auth/roles")]
      [EmitterInfo("Operation", "Post")]
      public Userrole CreateUserRole(Userrole input)
      {
         ServerApi.Params parameters = new ServerApi.Params();
         return FromSchemaObject<Userrole>(Client, ExchangeForMessage<userrole>("./api/auth/roles", HttpMethod.POST, ToSchemaObject<userrole>(input), parameters));
      }
      [EmitterInfo("Href", "/api/auth/roles")]
      [EmitterInfo("Operation", "Post")]
      public async Task<Userrole> CreateUserRoleAsync(CancellationToken cancellationToken, Userrole input)
      {
         ServerApi.Params parameters = new ServerApi.Params();
         return FromSchemaObject<Userrole>(Client, await ExchangeForMessageAsync<userrole>("./api/auth/roles", HttpMethod.POST, ToSchemaObject<userrole>(input), parameters, cancellationToken));
      }
      [EmitterInfo("Href", "/api/auth/roles")]
      [EmitterInfo("Operation", "Post")]
      public async Task<Userrole> CreateUserRoleAsync(Userrole input)
      {
         ServerApi.Params parameters = new ServerApi.Params();
         return FromSchemaObject<Userrole>(Client, await ExchangeForMessageAsync<userrole>("./api/auth/roles", HttpMethod.POST, ToSchemaObject<userrole>(input), parameters, default(CancellationToken)));
      }
      /// <param name="roleName" cref="string" pathParameter="true">The name of the role to update, read, or delete</param>
      [EmitterInfo("Href", "/api/auth/roles/{roleName}")]
      [EmitterInfo("Operation", "Get")]
      public Userrole GetRoleByName(string roleName)
      {
         // Same guard as GetUser: an empty roleName would leave "{roleName}" filled with nothing
         // and address the roles collection instead of one role, so the blocking call rejects it
         // up front. GetRoleByNameAsync has no such check.
         if (string.IsNullOrEmpty(roleName))
            throw new ArgumentException("Parameter cannot be null or empty.", "roleName");
         ServerApi.Params parameters = new ServerApi.Params();
         // The role name is bound into the path template, so it is the only thing that selects the
         // role.
         AddTemplateArgument(parameters, "roleName", roleName);
         return FromSchemaObject<Userrole>(Client, ExchangeForMessage<userrole>("./api/auth/roles/{roleName}", HttpMethod.GET, null, parameters));
      }
      /// <param name="roleName" cref="string" pathParameter="true">The name of the role to update, read, or delete</param>
      [EmitterInfo("Href", "/api/auth/roles/{roleName}")]
      [EmitterInfo("Operation", "Get")]
      public async Task<Userrole> GetRoleByNameAsync(CancellationToken cancellationToken, string roleName)
      {
         // This overload does not reject a null or empty roleName.
         ServerApi.Params parameters = new ServerApi.Params();
         AddTemplateArgument(parameters, "roleName", roleName);
         return FromSchemaObject<Userrole>(Client, await ExchangeForMessageAsync<userrole>("./api/auth/roles/{roleName}", HttpMethod.GET, null, parameters, cancellationToken));
      }
      /// <param name="roleName" cref="string" pathParameter="true">The name of the role to update, read, or delete</param>
      [EmitterInfo("Href", "/api/auth/roles/{roleName}")]
      [EmitterInfo("Operation", "Get")]
      public async Task<Userrole> GetRoleByNameAsync(string roleName)
      {
         ServerApi.Params parameters = new ServerApi.Params();
         AddTemplateArgument(parameters, "roleName", roleName);
         return FromSchemaObject<Userrole>(Client, await ExchangeForMessageAsync<userrole>("./api/auth/roles/{roleName}", HttpMethod.GET, null, parameters, default(CancellationToken)));
      }
      /// <param name="key" cref="string" collectionModifier="Array">Comma separated list of privilege keys to lookup. If none is passed, all privileges will be returned</param>
      [EmitterInfo("Href", "/api/auth/privileges")]
      [EmitterInfo("Operation", "Get")]
      public Privileges GetAvailablePrivileges(string[] key = null)
      {
         ServerApi.Params parameters = new ServerApi.Params();
         // Several keys are joined by ConvertArrayToString into one "key" value, matching the
         // comma separated list the server takes; null returns all privileges.
         AddQueryArgument(parameters, "key", ConvertArrayToString(key));
         return FromSchemaObject<Privileges>(Client, ExchangeForMessage<privileges>("./api/auth/privileges", HttpMethod.GET, null, parameters));
      }
      /// <param name="key" cref="string" collectionModifier="Array">Comma separated list of privilege keys to lookup. If none is passed, all privileges will be returned</param>
      [EmitterInfo("Href", "/api/auth/privileges")]
      [EmitterInfo("Operation", "Get")]
      public async Task<Privileges> GetAvailablePrivilegesAsync(CancellationToken cancellationToken, string[] key = null)
      {
         ServerApi.Params parameters = new ServerApi.Params();
         AddQueryArgument(parameters, "key", ConvertArrayToString(key));
         return FromSchemaObject<Privileges>(Client, await ExchangeForMessageAsync<privileges>("./api/auth/privileges", HttpMethod.GET, null, parameters, cancellationToken));
      }
      /// <param name="key" cref="string" collectionModifier="Array">Comma separated list of privilege keys to lookup. If none is passed, all privileges will be returned</param>
      [EmitterInfo("Href", "/api/auth/privileges")]
      [EmitterInfo("Operation", "Get")]
      public async Task<Privileges> GetAvailablePrivilegesAsync(string[] key = null)
      {
         ServerApi.Params parameters = new ServerApi.Params();
         AddQueryArgument(parameters, "key", ConvertArrayToString(key));
         return FromSchemaObject<Privileges>(Client, await ExchangeForMessageAsync<privileges>("./api/auth/privileges", HttpMethod.GET, null, parameters, default(CancellationToken)));
      }
      /// <param name="id" cref="string" collectionModifier="Array">Filter on the user group ID. If no filter is provided, all are returned.</param>
      /// <param name="name" cref="string" collectionModifier="Array">Filter on the name of the user group. If no filter is provided, all are returned.</param>
      [EmitterInfo("Href", "/api/auth/usergroups")]
      [EmitterInfo("Operation", "Get")]
      public UserGroups GetUserGroups(string[] id = null, string[] name = null)
      {
         ServerApi.Params parameters = new ServerApi.Params();
         // id and name are independent filters, each added even when null, so the server sees both
         // arguments on every call.
         AddQueryArgument(parameters, "id", ConvertArrayToString(id));
         AddQueryArgument(parameters, "name", ConvertArrayToString(name));
         return FromSchemaObject<UserGroups>(Client, ExchangeForMessage<userGroups>("./api/auth/usergroups", HttpMethod.GET, null, parameters));
      }
      /// <param name="id" cref="string" collectionModifier="Array">Filter on the user group ID. If no filter is provided, all are returned.</param>
      /// <param name="name" cref="string" collectionModifier="Array">Filter on the name of the user group. If no filter is provided, all are returned.</param>
      [EmitterInfo("Href", "/api/auth/usergroups")]
      [EmitterInfo("Operation", "Get")]
      public async Task<UserGroups> GetUserGroupsAsync(CancellationToken cancellationToken, string[] id = null, string[] name = null)
      {
         ServerApi.Params parameters = new ServerApi.Params();
         AddQueryArgument(parameters, "id", ConvertArrayToString(id));
         AddQueryArgument(parameters, "name", ConvertArrayToString(name));
         return FromSchemaObject<UserGroups>(Client, await ExchangeForMessageAsync<userGroups>("./api/auth/usergroups", HttpMethod.GET, null, parameters, cancellationToken));
      }
      /// <param name="id" cref="string" collectionModifier="Array">The id of the user group(s) to be deleted</param>
      [EmitterInfo("Href", "/api/auth/usergroups")]
      [EmitterInfo("Operation", "Delete")]
      public void DeleteUserGroups(string[] id = null)
      {
         ServerApi.Params parameters = new ServerApi.Params();
         // Deleting user groups uses the same path as listing and creating them; the DELETE method
         // and the "id" query argument are all that pick the groups.
         AddQueryArgument(parameters, "id", ConvertArrayToString(id));
         // No body is sent with the DELETE, and the blocking form returns nothing.
         Exchange("./api/auth/usergroups", HttpMethod.DELETE, null, parameters);
      }
      /// <param name="id" cref="string" collectionModifier="Array">The id of the user group(s) to be deleted</param>
      [EmitterInfo("Href", "/api/auth/usergroups")]
      [EmitterInfo("Operation", "Delete")]
      public async Task DeleteUserGroupsAsync(CancellationToken cancellationToken, string[] id = null)
      {
         ServerApi.Params parameters = new ServerApi.Params();
         AddQueryArgument(parameters, "id", ConvertArrayToString(id));
         await ExchangeAsync("./api/auth/usergroups", HttpMethod.DELETE, null, parameters, cancellationToken);
      }
      /// <param name="id" cref="string" collectionModifier="Array">The id of the user group(s) to be deleted</param>
      [EmitterInfo("Href", "/api/auth/usergroups")]
      [EmitterInfo("Operation", "Delete")]
      public async Task DeleteUserGroupsAsync(string[] id = null)
      {
         ServerApi.Params parameters = new ServerApi.Params();
         AddQueryArgument(parameters, "id", ConvertArrayToString(id));
         await ExchangeAsync("./api/auth/usergroups", HttpMethod.DELETE, null, parameters, default(CancellationToken));
      }
      /// <summary>
      /// The Usergroup view is converted to its usergroup schema form for the body, and the created
      /// group the server returns comes back as a fresh Usergroup.
      /// </summary>
      [EmitterInfo("Href", "/api/auth/usergroups")]
      [EmitterInfo("Operation", "Post")]
      public Usergroup CreateUserGroup(Usergroup input)
      {
         ServerApi.Params parameters = new ServerApi.Params();
         return FromSchemaObject<Usergroup>(Client, ExchangeForMessage<usergroup>("./api/auth/usergroups", HttpMethod.POST, ToSchemaObject<usergroup>(input), parameters));
      }
      [EmitterInfo("Href", "/api/auth/usergroups")]
      [EmitterInfo("Operation", "Post")]
      public async Task<Usergroup> CreateUserGroupAsync(CancellationToken cancellationToken, Usergroup input)
      {
         ServerApi.Params parameters = new ServerApi.Params();
         return FromSchemaObject<Usergroup>(Client, await ExchangeForMessageAsync<usergroup>("./api/auth/usergroups", HttpMethod.POST, ToSchemaObject<usergroup>(input), parameters, cancellationToken));
      }
      /// <param name="id" cref="string" pathParameter="true">The user group ID of the user group</param>
      [EmitterInfo("Href", "/api/auth/usergroups/{id}")]
      [EmitterInfo("Operation", "Get")]
      public Usergroup GetUserGroup(string id)
      {
         // A null or empty id is refused before the URL is built, so "./api/auth/usergroups/{id}"
         // is never sent with an empty segment from this overload. GetUserGroupAsync does not
         // repeat the check.
         if (string.IsNullOrEmpty(id))
            throw new ArgumentException("Parameter cannot be null or empty.", "id");
         ServerApi.Params parameters = new ServerApi.Params();
         // The group id fills the "{id}" placeholder, so it selects one group by path rather than
         // filtering by query.
         AddTemplateArgument(parameters, "id", id);
         return FromSchemaObject<Usergroup>(Client, ExchangeForMessage<usergroup>("./api/auth/usergroups/{id}", HttpMethod.GET, null, parameters));
      }
      /// <param name="id" cref="string" pathParameter="true">The user group ID of the user group</param>
      [EmitterInfo("Href", "/api/auth/usergroups/{id}")]
      [EmitterInfo("Operation", "Get")]
      public async Task<Usergroup> GetUserGroupAsync(CancellationToken cancellationToken, string id)
      {
         // No guard on id here, unlike GetUserGroup.
         ServerApi.Params parameters = new ServerApi.Params();
         AddTemplateArgument(parameters, "id", id);
         return FromSchemaObject<Usergroup>(Client, await ExchangeForMessageAsync<usergroup>("./api/auth/usergroups/{id}", HttpMethod.GET, null, parameters, cancellationToken));
      }
   }
}
