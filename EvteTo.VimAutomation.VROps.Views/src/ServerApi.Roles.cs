namespace EvteTo.VimAutomation.VROps.Views
{
   using System;
   using System.Linq;
   using System.Threading;
   using System.Threading.Tasks;

   using EvteTo.VimAutomation.VROps.Schema;

   using Spring.Http;

   /// <summary>
   /// This class defines a set of proxy methods which wraps a set of related REST API methods, exposed by the vROPs server.
   /// These methods enable a user to login into the vROPs server and logof from the server.
   /// These methods also enable a user to perform CRUD operations on the Roles present on the server.
   /// When all the methods in one instance of the class return, that instance may have allocated system resources such
   /// as file descriptors, sockets, handles, or other native resources. Therefore, to free those resources, a user MUST
   /// call Dispose() on that instance of the class at the end.
   /// </summary>
   public partial class ServerApi : ViewBase
   {
      #region Public methods

      /// <summary>
      /// This method get the resource TraversalSpecification objects which are true for specified filters asynchronously.
      //  You can filter by resource kind, adapter kind, and/or resource name.
      /// </summary>
      /// <param name="resourceKind">Resource kind of the resource.</param>
      /// <param name="adapterKind">Adapter kind of the resource.</param>
      /// <param name="name">Resource name of the resource.</param>
      /// <param name="cancellationToken">A CancellationToken for the server which services this Proxy method.</param>
      /// <returns>
      /// This method returns a task that represents the asynchronous operation.
      /// The TResult parameter contains a set of TraversalSpecification object.
      /// </returns>
      /// <exception cref="Spring.Rest.Client.RestClientException">
      /// This exception may be thrown if an error occurs when making the HTTP request.
      /// </exception>
      /// <exception cref="System.ArgumentException">
      /// This exception may be thrown if one or more of the input parameters are invalid.
      /// </exception>
      /// <exception cref="System.InvalidOperationException">
      /// This exception may be thrown if this method call takes more time than the RestTemplate.Timeout period.
      /// </exception>
      /// <exception cref="System.Threading.Tasks.TaskCanceledException">
      /// This exception may be thrown if the Cancel method is CALLED on the auto-generated TaskCompletionSource object.
      /// </exception>
      public async Task<TraversalSpecs> GetTraversalspecsAsync(CancellationToken cancellationToken, string[] adapterKind = null, string[] resourceKind = null, string[] name = null)
      {
         // A fresh Params per call keeps filters from one request from leaking into the next.
         Params args = new Params();
         // All three filters go into the same args in a fixed order: adapterKind, resourceKind,
         // then name. Each array is flattened to one string value per query key by
         // ConvertArrayToString.
         AddQueryArgument(args, "adapterKind", ConvertArrayToString(adapterKind));
         AddQueryArgument(args, "resourceKind", ConvertArrayToString(resourceKind));
         AddQueryArgument(args, "name", ConvertArrayToString(name));

         // The client is captured before the await so the result is wrapped with the client that
         // made the request, not whatever Client holds once the task resumes.
         var client = this.Client;

         // The response is read as the schema type traversalSpecs and only then wrapped, so the
         // generic argument must match what this endpoint returns.
         var message = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.traversalSpecs>("./api/auth/traversalspecs", HttpMethod.GET, null, args, cancellationToken);

         // The schema object is wrapped with the captured client into the public TraversalSpecs
         // type.
         return FromSchemaObject<TraversalSpecs>(client, message);
      }

      /// <summary>
      /// This method get the resource TraversalSpecification objects which are true for specified filters asynchronously.
      //  You can filter by resource kind, adapter kind, and/or resource name.
      /// </summary>
      /// <param name="resourceKind">Resource kind of the resource.</param>
      /// <param name="adapterKind">Adapter kind of the resource.</param>
      /// <param name="name">Resource name of the resource.</param>
      /// <returns>
      /// This method returns a task that represents the asynchronous operation.
      /// The TResult parameter contains a set of TraversalSpecification object.
      /// </returns>
      /// <exception cref="Spring.Rest.Client.RestClientException">
      /// This exception may be thrown if an error occurs when making the HTTP request.
      /// </exception>
      /// <exception cref="System.ArgumentException">
      /// This exception may be thrown if one or more of the input parameters are invalid.
      /// </exception>
      /// <exception cref="System.InvalidOperationException">
      /// This exception may be thrown if this method call takes more time than the RestTemplate.Timeout period.
      /// </exception>
      /// <exception cref="System.Threading.Tasks.TaskCanceledException">
      /// This exception may be thrown if the Cancel method is CALLED on the auto-generated TaskCompletionSource object.
      /// </exception>
      public async Task<TraversalSpecs> GetTraversalspecsAsync(string[] adapterKind = null, string[] resourceKind = null, string[] name = null)
      {
         Params args = new Params();
         // Same filter order as the cancellable overload; keep the two in step if a filter is
         // added.
         AddQueryArgument(args, "adapterKind", ConvertArrayToString(adapterKind));
         AddQueryArgument(args, "resourceKind", ConvertArrayToString(resourceKind));
         AddQueryArgument(args, "name", ConvertArrayToString(name));

         var client = this.Client;

         // This matches the overload above except that no cancellation token is passed, so this
         // request cannot be cancelled by the caller.
         var message = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.traversalSpecs>("./api/auth/traversalspecs", HttpMethod.GET, null, args);

         return FromSchemaObject<TraversalSpecs>(client, message);
      }

      /// <summary>
      /// This method acquires a token object which is valid for 6 hours as per the input credentials.
      /// These credentials contain username, password and auth source.
      /// </summary>
      /// <param name="cancellationToken">A CancellationToken for the server which services this Proxy method.</param>
      /// <returns>
      /// This method returns a task that represents the asynchronous operation.
      /// The TResult parameter contains an AuthToken object.
      /// </returns>
      /// <exception cref="Spring.Rest.Client.RestClientException">
      /// This exception may be thrown if an error occurs when making the HTTP request.
      /// </exception>
      /// <exception cref="System.ArgumentException">
      /// This exception may be thrown if input credentials are invalid.
      /// </exception>
      /// <exception cref="System.InvalidOperationException">
      /// This exception may be thrown if this method call takes more time than the RestTemplate.Timeout period.
      /// </exception>
      /// <exception cref="System.Threading.Tasks.TaskCanceledException">
      /// This exception may be thrown if the Cancel method is CALLED on the auto-generated TaskCompletionSource object.
      /// </exception>
      public async Task<AuthToken> AcquireTokenAsync(CancellationToken cancellationToken,
         UsernamePassword input)
      {
         // No query arguments are needed, but an empty Params is still passed because the exchange
         // call takes one.
         Params args = new Params();

         // The client is captured before the await so the token is wrapped with the client that
         // acquired it.
         var client = this.Client;

         // The request body is the credentials converted to the schema usernamePassword type; the
         // response is read as the schema authToken type.
         var message = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.authToken>("./api/auth/token/acquire", HttpMethod.POST, ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.usernamePassword>(input), args, cancellationToken);

         return FromSchemaObject<AuthToken>(client, message);
      }

      /// <summary>
      /// This method acquires a token object which is valid for 6 hours as per the input credentials.
      /// These credentials contain username, password and auth source.
      /// </summary>
      /// <returns>
      /// This method returns a task that represents the asynchronous operation.
      /// The TResult parameter contains an AuthToken object.
      /// </returns>
      /// <exception cref="Spring.Rest.Client.RestClientException">
      /// This exception may be thrown if an error occurs when making the HTTP request.
      /// </exception>
      /// <exception cref="System.ArgumentException">
      /// This exception may be thrown if input credentials are invalid.
      /// </exception>
      /// <exception cref="System.InvalidOperationException">
      /// This exception may be thrown if this method call takes more time than the RestTemplate.Timeout period.
      /// </exception>
      /// <exception cref="System.Threading.Tasks.TaskCanceledException">
      /// This exception may be thrown if the Cancel method is CALLED on the auto-generated TaskCompletionSource object.
      /// </exception>
      public async Task<AuthToken> AcquireTokenAsync(
         UsernamePassword input)
      {
         Params args = new Params();

         var client = this.Client;

         // This matches the cancellable acquire call except that no token is passed, so the login
         // cannot be cancelled once started.
         var message = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.authToken>("./api/auth/token/acquire", HttpMethod.POST, ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.usernamePassword>(input), args);

         return FromSchemaObject<AuthToken>(client, message);
      }

      /// <summary>
      /// This method invalidates the current token instance value asynchronously.
      /// </summary>
      /// <param name="cancellationToken">A CancellationToken for the server which services this Proxy method.</param>
      /// <returns>
      /// This method returns a task that represents the asynchronous operation.
      /// The TResult parameter does not return anything.
      /// </returns>
      /// <exception cref="Spring.Rest.Client.RestClientException">
      /// This exception may be thrown if an error occurs when making the HTTP request.
      /// </exception>
      /// <exception cref="System.ArgumentException">
      /// This exception may be thrown if one or more of the input parameters are invalid.
      /// </exception>
      /// <exception cref="System.InvalidOperationException">
      /// This exception may be thrown if this method call takes more time than the RestTemplate.Timeout period.
      /// </exception>
      /// <exception cref="System.Threading.Tasks.TaskCanceledException">
      /// This exception may be thrown if the Cancel method is CALLED on the auto-generated TaskCompletionSource object.
      /// </exception>
      public async Task ReleaseTokenAsync(CancellationToken cancellationToken)
      {
         // Release takes no arguments; the empty Params only satisfies the exchange signature.
         Params args = new Params();

         // ExchangeAsync is used instead of ExchangeForMessageAsync because release returns no
         // body to deserialize; the task completes once the POST has been answered.
         await this.ExchangeAsync("./api/auth/token/release", HttpMethod.POST, null, args, cancellationToken);
      }

      /// <summary>
      /// This method invalidates the current token instance value asynchronously.
      /// </summary>
      /// <returns>
      /// This method returns a task that represents the asynchronous operation.
      /// The TResult parameter does not return anything.
      /// </returns>
      /// <exception cref="Spring.Rest.Client.RestClientException">
      /// This exception may be thrown if an error occurs when making the HTTP request.
      /// </exception>
      /// <exception cref="System.ArgumentException">
      /// This exception may be thrown if one or more of the input parameters are invalid.
      /// </exception>
      /// <exception cref="System.InvalidOperationException">
      /// This exception may be thrown if this method call takes more time than the RestTemplate.Timeout period.
      /// </exception>
      /// <exception cref="System.Threading.Tasks.TaskCanceledException">
      /// This exception may be thrown if the Cancel method is CALLED on the auto-generated TaskCompletionSource object.
      /// </exception>
      public async Task ReleaseTokenAsync()
      {
         Params args = new Params();

         // Same POST as the cancellable overload, with no cancellation token.
         await this.ExchangeAsync("./api/auth/token/release", HttpMethod.POST, null, args);
      }

      /// <summary>
      /// This method get the roles on the vROPs server which are true for specified roleName filter asynchronously.
      /// The roles returned are login role.
      /// Custom Roles are not returned.
      /// </summary>
      /// <param name="roleName">Name of the role.</param>
      /// <param name="cancellationToken">A CancellationToken for the server which services this Proxy method.</param>
      /// <returns>
      /// This method returns a task that represents the asynchronous operation.
      /// The TResult parameter contains the set of zero or more global user Role objects.
      /// If there are no login roles present on vROPs server, then the Items list in this TResult will be empty.
      /// </returns>
      /// <exception cref="Spring.Rest.Client.RestClientException">
      /// This exception may be thrown if an error occurs when making the HTTP request.
      /// </exception>
      /// <exception cref="System.ArgumentException">
      /// This exception may be thrown if one or more of the input parameters are invalid.
      /// </exception>
      /// <exception cref="System.InvalidOperationException">
      /// This exception may be thrown if this method call takes more time than the RestTemplate.Timeout period.
      /// </exception>
      /// <exception cref="System.Threading.Tasks.TaskCanceledException">
      /// This exception may be thrown if the Cancel method is CALLED on the auto-generated TaskCompletionSource object.
      /// </exception>
      public async Task<UserRoles> GetRolesAsync(CancellationToken cancellationToken, string[] roleName = null)
      {
         Params args = new Params();
         // A null or empty roleName array goes through the same conversion as the other filters.
         // roleName is the only filter this endpoint takes.
         AddQueryArgument(args, "roleName", ConvertArrayToString(roleName));

         var client = this.Client;

         // The response is read as the schema userRoles collection and then wrapped by
         // FromSchemaObject.
         var message = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.userRoles>("./api/auth/roles", HttpMethod.GET, null, args, cancellationToken);

         return FromSchemaObject<UserRoles>(client, message);
      }

      /// <summary>
      /// This method get the roles on the vROPs server which are true for specified roleName filter asynchronously.
      /// The roles returned are login role.
      /// Custom Roles are not returned.
      /// </summary>
      /// <param name="roleName">Name of the role.</param>
      /// <returns>
      /// This method returns a task that represents the asynchronous operation.
      /// The TResult parameter contains the set of zero or more global user Role objects.
      /// If there are no login roles present on vROPs server, then the Items list in this TResult will be empty.
      /// </returns>
      /// <exception cref="Spring.Rest.Client.RestClientException">
      /// This exception may be thrown if an error occurs when making the HTTP request.
      /// </exception>
      /// <exception cref="System.ArgumentException">
      /// This exception may be thrown if one or more of the input parameters are invalid.
      /// </exception>
      /// <exception cref="System.InvalidOperationException">
      /// This exception may be thrown if this method call takes more time than the RestTemplate.Timeout period.
      /// </exception>
      /// <exception cref="System.Threading.Tasks.TaskCanceledException">
      /// This exception may be thrown if the Cancel method is CALLED on the auto-generated TaskCompletionSource object.
      /// </exception>
      public async Task<UserRoles> GetRolesAsync(string[] roleName = null)
      {
         Params args = new Params();
         AddQueryArgument(args, "roleName", ConvertArrayToString(roleName));

         var client = this.Client;

         // This matches the cancellable list call except that no cancellation token is passed.
         var message = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.userRoles>("./api/auth/roles", HttpMethod.GET, null, args);

         return FromSchemaObject<UserRoles>(client, message);
      }

      /// <summary>
      /// This method creates a role and sets the permissions specified in the input parameters asynchronously.
      /// </summary>
      /// <param name="cancellationToken">A CancellationToken for the server which services this Proxy method.</param>
      /// <returns>
      /// This method returns a task that represents the asynchronous operation.
      /// The TResult parameter contains the global user role object.
      /// </returns>
      /// <exception cref="Spring.Rest.Client.RestClientException">
      /// This exception may be thrown if an error occurs when making the HTTP request.
      /// </exception>
      /// <exception cref="System.ArgumentException">
      /// This exception may be thrown if one or more of the input parameters are invalid.
      /// </exception>
      /// <exception cref="System.InvalidOperationException">
      /// This exception may be thrown if this method call takes more time than the RestTemplate.Timeout period.
      /// </exception>
      /// <exception cref="System.Threading.Tasks.TaskCanceledException">
      /// This exception may be thrown if the Cancel method is CALLED on the auto-generated TaskCompletionSource object.
      /// </exception>
      public async Task<Userrole> CreateRoleAsync(CancellationToken cancellationToken,
         Userrole input)
      {
         // Create sends everything in the body, so no query arguments are added.
         Params args = new Params();

         var client = this.Client;

         // This path is the same one the role list uses; only the POST method makes this a create.
         // The input is sent as the schema userrole type, and the created role comes back in the
         // same type.
         var message = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.userrole>("./api/auth/roles", HttpMethod.POST, ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.userrole>(input), args, cancellationToken);

         return FromSchemaObject<Userrole>(client, message);
      }

      /// <summary>
      /// This method creates a role and sets the permissions specified in the input parameters asynchronously.
      /// </summary>
      /// <returns>
      /// This method returns a task that represents the asynchronous operation.
      /// The TResult parameter contains the global user role object.
      /// </returns>
      /// <exception cref="Spring.Rest.Client.RestClientException">
      /// This exception may be thrown if an error occurs when making the HTTP request.
      /// </exception>
      /// <exception cref="System.ArgumentException">
      /// This exception may be thrown if one or more of the input parameters are invalid.
      /// </exception>
      /// <exception cref="System.InvalidOperationException">
      /// This exception may be thrown if this method call takes more time than the RestTemplate.Timeout period.
      /// </exception>
      /// <exception cref="System.Threading.Tasks.TaskCanceledException">
      /// This exception may be thrown if the Cancel method is CALLED on the auto-generated TaskCompletionSource object.
      /// </exception>
      public async Task<Userrole> CreateRoleAsync(
         Userrole input)
      {
         Params args = new Params();

         var client = this.Client;

         // Same create request as the cancellable overload, with no cancellation token.
         var message = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.userrole>("./api/auth/roles", HttpMethod.POST, ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.userrole>(input), args);

         return FromSchemaObject<Userrole>(client, message);
      }

      /// <summary>
      /// This method gets a login role instance which is identified by the roleName input parameter.
      /// It returns null if that login role is not found.
      /// Custom Role is not returned.
      /// </summary>
      /// <param name="roleName">Name of the role.</param>
      /// <param name="cancellationToken">A CancellationToken for the server which services this Proxy method.</param>
      /// <returns>
      /// This method returns a task that represents the asynchronous operation.
      /// The TResult parameter contains the global user role object.
      /// If there is no global user role object corresponding to that roleName input parameter on vROPs server,
      /// then the Value in that TResult will be null.
      /// </returns>
      /// <exception cref="Spring.Rest.Client.RestClientException">
      /// This exception may be thrown if an error occurs when making the HTTP request.
      /// </exception>
      /// <exception cref="System.ArgumentException">
      /// This exception may be thrown if one or more of the input parameters are invalid.
      /// </exception>
      /// <exception cref="System.InvalidOperationException">
      /// This exception may be thrown if this method call takes more time than the RestTemplate.Timeout period.
      /// </exception>
      /// <exception cref="System.Threading.Tasks.TaskCanceledException">
      /// This exception may be thrown if the Cancel method is CALLED on the auto-generated TaskCompletionSource object.
      /// </exception>
      public async Task<Userrole> GetRoleAsync(CancellationToken cancellationToken,
         string roleName)
      {
         Params args = new Params();

         // The client is read before the await, so the returned role is bound to the same client
         // that made the request, even if Client changes while the call is pending.
         var client = this.Client;

         // The role name fills the {roleName} placeholder in the path rather than being added to
         // args, so args stays empty and the name travels as a path segment, not as a query
         // parameter.
         var message = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.userrole>("./api/auth/roles/{roleName}", HttpMethod.GET, null, args, cancellationToken);

         // The wire type userrole is turned into the public Userrole wrapper here; callers never
         // see the schema object.
         return FromSchemaObject<Userrole>(client, message);
      }

      #endregion Public methods
   }
}
