using System;
using System.Xml;
using System.Xml.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Spring.Http;
using Spring.Rest.Client;

using EvteTo.VimAutomation.VROps.Views;
using EvteTo.VimAutomation.VROps.Schema;
namespace EvteTo.VimAutomation.VROps.Views
{
	/// <summary>
	/// Provides a user model that has the required information to log in to vRealize Operations Manager.
	/// </summary>
	[SchemaType( typeof( EvteTo.VimAutomation.VROps.Schema.user ) )]
	public  class User : ViewBase
	{
		/// <summary>
		/// Binds the view to the client used by its operations and copies every field from the wire
		/// object.
		/// </summary>
		public User( IRestOperations client, EvteTo.VimAutomation.VROps.Schema.user schemaObject ) : base(client)
		{
			PopulateFromSchemaObject( schemaObject );
		}
		/// <summary>
		/// No client is passed here. The object can be filled by hand, but it has none to send
		/// requests with until one is supplied elsewhere.
		/// </summary>
		public User()
		{
		}

		protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.user schemaObject)
		{
			// The base fields are filled first, then this type's own fields. PopulateSchemaObject
			// keeps the same order.
			base.PopulateFromSchemaObject(schemaObject);

			Id = schemaObject.id;
			Username = schemaObject.username;
			FirstName = schemaObject.firstName;
			LastName = schemaObject.lastName;
			Password = schemaObject.password;
			EmailAddress = schemaObject.emailAddress;
			GroupIds = schemaObject.groupIds;
			RoleNames = schemaObject.roleNames;
			// Each wire link becomes a LinkTag bound to the same Client, so links taken from this
			// user can run their own requests.
			Links = ConvertArray<EvteTo.VimAutomation.VROps.Schema.linkTag,LinkTag>(schemaObject.links, x => (LinkTag)FromSchemaObject<LinkTag>(Client, x));
			Any = schemaObject.Any;
			Enabled = schemaObject.enabled;

			AnyAttr = schemaObject.AnyAttr;
		}

		protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.user schemaObject)
		{
			base.PopulateSchemaObject(schemaObject);

			schemaObject.id = Id;
			schemaObject.username = Username;
			schemaObject.firstName = FirstName;
			schemaObject.lastName = LastName;
			// Password is copied onto the wire object, so a PUT built from this view sends
			// whatever Password holds at that moment.
			schemaObject.password = Password;
			schemaObject.emailAddress = EmailAddress;
			schemaObject.groupIds = GroupIds;
			schemaObject.roleNames = RoleNames;
			// Links are converted element by element back to the wire link type, mirroring the
			// conversion done when reading.
			schemaObject.links = ConvertArray<LinkTag,EvteTo.VimAutomation.VROps.Schema.linkTag>(Links, ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.linkTag>);
			schemaObject.Any = Any;
			// Enabled is a plain bool, so a User made with the parameterless constructor and never
			// filled sends false here.
			schemaObject.enabled = Enabled;

			schemaObject.AnyAttr = AnyAttr;
		}

		/// <summary>
		/// Each call builds a fresh wire object, so changing the result never touches this view.
		/// </summary>
		protected override object ToSchemaObject()
		{
			EvteTo.VimAutomation.VROps.Schema.user schemaObject = new EvteTo.VimAutomation.VROps.Schema.user();

			PopulateSchemaObject(schemaObject);

			return schemaObject;
		}

		/// <summary>
		/// Unique identifier of the user account.
		/// </summary>
		public  string Id { get; set; }
		/// <summary>
		/// User login name.
		/// </summary>
		public  string Username { get; set; }
		/// <summary>
		/// First name of the user.
		/// </summary>
		public  string FirstName { get; set; }
		/// <summary>
		/// Last name of the user.
		/// </summary>
		public  string LastName { get; set; }
		/// <summary>
		/// Password of the user that is accessing the vRealize Operations Manager application. User name is mandatory if the password is given in the request.
		/// </summary>
		public  string Password { get; set; }
		/// <summary>
		/// E-mail address of the user.
		/// </summary>
		public  string EmailAddress { get; set; }
		/// <summary>
		/// Unique IDs that identify external user groups.
		/// </summary>
		public  string GroupIds { get; set; }
		/// <summary>
		/// Names of roles for which you assign permissions.
		/// </summary>
		public  string[] RoleNames { get; set; }
		/// <summary>
		/// Links that describe the relationships of the users.
		/// </summary>
		public  LinkTag[] Links { get; set; }
		/// <summary>
		/// Any holds XML elements with no matching property. It is copied both ways so they survive
		/// a read-then-modify round trip.
		/// </summary>
		public  XmlElement[] Any { get; set; }
		/// <summary>
		/// Indicates whether the user is enabled or disabled. A user that is imported from an LDAP server is disabled, by default.
		/// </summary>
		public  bool Enabled { get; set; }

		/// <summary>
		/// AnyAttr carries unmatched XML attributes through the round trip in the same way.
		/// </summary>
		public  XmlAttribute[] AnyAttr { get; set; }


		#region Operations

		/// <summary>
		/// Deletes a specific user from vRealize Operations Manager.
		/// </summary>
		[EmitterInfo("Operation", "Delete")]
		[EmitterInfo("Href", "/api/auth/users/{id}")]
		public  void DeleteUser( )
		{
			Params opArgs = new Params();

			// Id fills the {id} placeholder, so it must be set before the call. The name given
			// here has to match the placeholder text in the path below.
			AddTemplateArgument(opArgs, "id", Id);

			Exchange("./api/auth/users/{id}", HttpMethod.DELETE, null, opArgs);


		}

		/// <summary>
		/// Deletes a specific user from vRealize Operations Manager.
		/// </summary>
		[EmitterInfo("Operation", "Delete")]
		[EmitterInfo("Href", "/api/auth/users/{id}")]
		public async Task DeleteUserAsync(CancellationToken cancellationToken)
		{
			Params opArgs = new Params();

			AddTemplateArgument(opArgs, "id", Id);

			await ExchangeAsync("./api/auth/users/{id}", HttpMethod.DELETE, null, opArgs, cancellationToken);


		}

		/// <summary>
		/// Deletes a specific user from vRealize Operations Manager.
		/// </summary>
		[EmitterInfo("Operation", "Delete")]
		[EmitterInfo("Href", "/api/auth/users/{id}")]
		public async Task DeleteUserAsync()
		{
			Params opArgs = new Params();

			AddTemplateArgument(opArgs, "id", Id);

			// Same as the overload above, but without a cancellation token.
			await ExchangeAsync("./api/auth/users/{id}", HttpMethod.DELETE, null, opArgs);


		}

		/// <summary>
		/// Modifies a user in vRealize Operations Manager.
		/// </summary>
		[EmitterInfo("Operation", "Put")]
		[EmitterInfo("Href", "/api/auth/users")]
		public  User ModifyUser()
		{
			Params opArgs = new Params();

			// The PUT goes to the collection path with no template argument, so the server can
			// only tell which account to change from the Id inside the body. The result is a new
			// User built from the response, and this instance is left unchanged.
			return FromSchemaObject<User>(Client, ExchangeForMessage<EvteTo.VimAutomation.VROps.Schema.user>("./api/auth/users", HttpMethod.PUT, (EvteTo.VimAutomation.VROps.Schema.user)ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.user>(this), opArgs));
		}

		/// <summary>
		/// Modifies a user in vRealize Operations Manager.
		/// </summary>
		[EmitterInfo("Operation", "Put")]
		[EmitterInfo("Href", "/api/auth/users")]
		public async Task<User> ModifyUserAsync(CancellationToken cancellationToken)
		{
			Params opArgs = new Params();

			return FromSchemaObject<User>(Client, await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.user>("./api/auth/users", HttpMethod.PUT, (EvteTo.VimAutomation.VROps.Schema.user)ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.user>(this), opArgs, cancellationToken));
		}

		/// <summary>
		/// Modifies a user in vRealize Operations Manager.
		/// </summary>
		[EmitterInfo("Operation", "Put")]
		[EmitterInfo("Href", "/api/auth/users")]
		public async Task<User> ModifyUserAsync()
		{
			Params opArgs = new Params();

			// Same as ModifyUser: the Id goes in the body, and the updated user is returned as a
			// new object.
			return FromSchemaObject<User>(Client, await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.user>("./api/auth/users", HttpMethod.PUT, (EvteTo.VimAutomation.VROps.Schema.user)ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.user>(this), opArgs));
		}

		/// <summary>
		/// Assigns a collection of traversal specs to a user in vRealize Operations Manager.
		/// </summary>
		[EmitterInfo("Operation", "Put")]
		[EmitterInfo("Href", "/api/auth/users/{userId}/traversalspecs")]
		public  void AssignTraversalSpecToUser( TraversalSpecInstance input )
		{
			Params opArgs = new Params();

			// This path's placeholder is {userId}, not {id}. The argument name must follow the
			// path string, or the template stays unfilled.
			AddTemplateArgument(opArgs, "userId", Id);

			// The caller's view object is turned into its wire type before sending. Nothing is
			// read back, so any server reply is discarded.
			Exchange("./api/auth/users/{userId}/traversalspecs", HttpMethod.PUT, (traversalSpecInstance)ToSchemaObject<traversalSpecInstance>(input), opArgs);
		}

		/// <summary>
		/// Assigns a collection of traversal specs to a user in vRealize Operations Manager.
		/// </summary>
		[EmitterInfo("Operation", "Put")]
		[EmitterInfo("Href", "/api/auth/users/{userId}/traversalspecs")]
		public async Task AssignTraversalSpecToUserAsync( CancellationToken cancellationToken, TraversalSpecInstance input )
		{
			Params opArgs = new Params();

			AddTemplateArgument(opArgs, "userId", Id);

			await ExchangeAsync("./api/auth/users/{userId}/traversalspecs", HttpMethod.PUT, (traversalSpecInstance)ToSchemaObject<traversalSpecInstance>(input), opArgs, cancellationToken);
		}

		/// <summary>
		/// Assigns a collection of traversal specs to a user in vRealize Operations Manager.
		/// </summary>
		[EmitterInfo("Operation", "Put")]
		[EmitterInfo("Href", "/api/auth/users/{userId}/traversalspecs")]
		public async Task AssignTraversalSpecToUserAsync( TraversalSpecInstance input )
		{
			Params opArgs = new Params();

			AddTemplateArgument(opArgs, "userId", Id);

			await ExchangeAsync("./api/auth/users/{userId}/traversalspecs", HttpMethod.PUT, (traversalSpecInstance)ToSchemaObject<traversalSpecInstance>(input), opArgs);
		}



		#endregion

	}
}
