/*
 * Wraps XML schema objects for user groups, user lists and username/password credentials in view
 * classes, copying each field between the view and its schema type in both directions. Each view
 * has two constructors: one takes an IRestOperations client and a schema object and fills the view
 * through PopulateFromSchemaObject, and a parameterless one is used for serialization.
 * ToSchemaObject builds a fresh schema object and fills it through PopulateSchemaObject, which
 * handles base fields first. Usergroup can also call the REST API for its own group: each call
 * fills a Params set, binds Id to a URL template placeholder, and passes everything to Exchange or
 * ExchangeAsync.
 */
using Spring.Http;
using Spring.Http.Client;
using Spring.Rest.Client;
using System;
using System.Threading;
using System.Threading.Tasks;
using EvteTo.VimAutomation.VROps.Schema;
using System.Xml;
using EvteTo.VimAutomation.VROps.Views;
using System.Xml.Serialization;

namespace EvteTo.VimAutomation.VROps.Views
{
    /// <summary>
    /// The attribute pairs this view with the usergroup schema type, which the generic ViewBase
    /// conversions below use for this class.
    /// </summary>
    [SchemaType(typeof(usergroup))]
    public class Usergroup : ViewBase
    {

        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Assigned straight from the schema object, so the view and the schema object share the
        /// same array instance rather than separate copies.
        /// </summary>
        public string[] UserIds { get; set; }
        public string[] RoleNames { get; set; }
        /// <summary>
        /// Unlike the string arrays, links are converted element by element into LinkTag views and
        /// back into linkTag schema objects.
        /// </summary>
        public LinkTag[] Links { get; set; }
        /// <summary>
        /// Together with AnyAttr, holds XML elements and attributes with no named property, passed
        /// through unchanged in both directions.
        /// </summary>
        public XmlElement[] Any { get; set; }
        public XmlAttribute[] AnyAttr { get; set; }
        /// <summary>
        /// For deserialization
        /// </summary>
        public Usergroup(IRestOperations client, usergroup schemaObject)
            : base(client)
        {
            // The base constructor has already run with client, so Client is available when the
            // nested links are turned into views here.
            PopulateFromSchemaObject(schemaObject);
        }
        /// <summary>
        /// For serialization
        /// </summary>
        public Usergroup()
        {
        }
        protected void PopulateFromSchemaObject(usergroup schemaObject)
        {
            // Base-level fields are filled first, then the fields declared on usergroup.
            base.PopulateFromSchemaObject(schemaObject);
                Id = schemaObject.id;
                Name = schemaObject.name;
                Description = schemaObject.description;
                UserIds = schemaObject.userIds;
                RoleNames = schemaObject.roleNames;
                // Each nested LinkTag view gets this view's Client, so it shares the same REST
                // connection as its parent.
                Links = ViewBase.ConvertArray(schemaObject.links, x => ViewBase.FromSchemaObject<LinkTag>(Client, x));
                Any = schemaObject.Any;
                AnyAttr = schemaObject.AnyAttr;
        }
        protected void PopulateSchemaObject(usergroup schemaObject)
        {
            // Mirrors PopulateFromSchemaObject field for field, so a round trip through both keeps
            // every listed property.
            base.PopulateSchemaObject(schemaObject);
                schemaObject.id = Id;
                schemaObject.name = Name;
                schemaObject.description = Description;
                schemaObject.userIds = UserIds;
                schemaObject.roleNames = RoleNames;
                // The Links views are converted back into linkTag schema objects, while the other
                // arrays are assigned by reference.
                schemaObject.links = ViewBase.ConvertArray(Links, x => ViewBase.ToSchemaObject<linkTag>(x));
                schemaObject.Any = Any;
                schemaObject.AnyAttr = AnyAttr;
        }
        protected override object ToSchemaObject()
        {
            // A new usergroup is created on each call. Scalar fields are therefore independent
            // between calls, but the arrays are still shared with this view.
            var retValue = new usergroup();
            PopulateSchemaObject(retValue);
            return retValue;
        }
        [EmitterInfo("Operation", "Delete")]
        [EmitterInfo("Href","/api/auth/usergroups/{id}")]
        public void DeleteUserGroup()
        {
            var WEBWorkSpaceNameValue = new Params();
            // Fills the "{id}" placeholder in the path from this group's Id. For example, an Id of
            // "g1" targets "./api/auth/usergroups/g1".
            ViewBase.AddTemplateArgument(WEBWorkSpaceNameValue, "id", this.Id);
            // DELETE sends no body (null), so the only input is the id bound into the URL.
            Exchange("./api/auth/usergroups/{id}", HttpMethod.DELETE, null, WEBWorkSpaceNameValue);
        }
        [EmitterInfo("Operation", "Delete")]
        [EmitterInfo("Href","/api/auth/usergroups/{id}")]
        public async Task DeleteUserGroupAsync(CancellationToken cancellationToken)
        {
            var WEBWorkSpaceNameValue = new Params();
            ViewBase.AddTemplateArgument(WEBWorkSpaceNameValue, "id", this.Id);
            // The cancellationToken is passed to ExchangeAsync, so the caller can cancel the
            // request.
            await ExchangeAsync("./api/auth/usergroups/{id}", HttpMethod.DELETE, null, WEBWorkSpaceNameValue, cancellationToken);
        }
        [EmitterInfo("Operation", "Delete")]
        [EmitterInfo("Href","/api/auth/usergroups/{id}")]
        public async Task DeleteUserGroupAsync()
        {
            var WEBWorkSpaceNameValue = new Params();
            ViewBase.AddTemplateArgument(WEBWorkSpaceNameValue, "id", this.Id);
            // Same request as the cancellable overload, but no token is passed to ExchangeAsync.
            await ExchangeAsync("./api/auth/usergroups/{id}", HttpMethod.DELETE, null, WEBWorkSpaceNameValue);
        }
        [EmitterInfo("Operation", "Put")]
        [EmitterInfo("Href","/api/auth/usergroups")]
        public void ModifyUserGroup()
        {
            // No template arguments are added, because the path has no placeholder and the Params
            // set stays empty.
            var WEBWorkSpaceNameValue = new Params();
            // The whole view, including Id, Links and the Any content, is converted into a
            // usergroup schema object to become the PUT body. That body is the only way the server
            // can tell which group is meant.
            Object schemaObject = ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.usergroup>(this);
            Exchange("./api/auth/usergroups", HttpMethod.PUT, schemaObject, WEBWorkSpaceNameValue);
        }
        [EmitterInfo("Operation", "Put")]
        [EmitterInfo("Href","/api/auth/usergroups")]
        public async Task ModifyUserGroupAsync(CancellationToken cancellationToken)
        {
            var WEBWorkSpaceNameValue = new Params();
            Object schemaObject = ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.usergroup>(this);
            await ExchangeAsync("./api/auth/usergroups", HttpMethod.PUT, schemaObject, WEBWorkSpaceNameValue, cancellationToken);
        }
        [EmitterInfo("Operation", "Put")]
        [EmitterInfo("Href","/api/auth/usergroups")]
        public async Task ModifyUserGroupAsync()
        {
            var WEBWorkSpaceNameValue = new Params();
            Object schemaObject = ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.usergroup>(this);
            await ExchangeAsync("./api/auth/usergroups", HttpMethod.PUT, schemaObject, WEBWorkSpaceNameValue);
        }
        [EmitterInfo("Operation", "Put")]
        [EmitterInfo("Href","/api/auth/usergroups/{groupId}/traversalspecs")]
        public void AssignTraversalSpecToUserGroup(TraversalSpecInstance input)
        {
            var WEBWorkSpaceNameValue = new Params();
            // The placeholder here is named "groupId" instead of "id", and it must match the
            // literal "{groupId}" in the path passed to Exchange.
            ViewBase.AddTemplateArgument(WEBWorkSpaceNameValue, "groupId", this.Id);
            // The body is the supplied traversal spec, not this group. The group is identified
            // only by its Id in the URL.
            Object schemaObject = ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.traversalSpecInstance>(input);
            Exchange("./api/auth/usergroups/{groupId}/traversalspecs", HttpMethod.PUT, schemaObject, WEBWorkSpaceNameValue);
        }
        [EmitterInfo("Operation", "Put")]
        [EmitterInfo("Href","/api/auth/usergroups/{groupId}/traversalspecs")]
        public async Task AssignTraversalSpecToUserGroupAsync(CancellationToken cancellationToken, TraversalSpecInstance input)
        {
            var WEBWorkSpaceNameValue = new Params();
            ViewBase.AddTemplateArgument(WEBWorkSpaceNameValue, "groupId", this.Id);
            Object schemaObject = ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.traversalSpecInstance>(input);
            await ExchangeAsync("./api/auth/usergroups/{groupId}/traversalspecs", HttpMethod.PUT, schemaObject, WEBWorkSpaceNameValue, cancellationToken);
        }
        [EmitterInfo("Operation", "Put")]
        [EmitterInfo("Href","/api/auth/usergroups/{groupId}/traversalspecs")]
        public async Task AssignTraversalSpecToUserGroupAsync(TraversalSpecInstance input)
        {
            var WEBWorkSpaceNameValue = new Params();
            ViewBase.AddTemplateArgument(WEBWorkSpaceNameValue, "groupId", this.Id);
            Object schemaObject = ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.traversalSpecInstance>(input);
            // Same request as the cancellable overload, but without a token.
            await ExchangeAsync("./api/auth/usergroups/{groupId}/traversalspecs", HttpMethod.PUT, schemaObject, WEBWorkSpaceNameValue);
        }
    }
    /// <summary>
    /// Wraps a userGroups collection as an array of Usergroup views.
    /// </summary>
    [SchemaType(typeof(userGroups))]
    public class UserGroups : ViewBase
    {

        public Usergroup[] Usergroup { get; set; }
        /// <summary>
        /// For deserialization
        /// </summary>
        public UserGroups(IRestOperations client, userGroups schemaObject)
            : base(client)
        {
            PopulateFromSchemaObject(schemaObject);
        }
        /// <summary>
        /// For serialization
        /// </summary>
        public UserGroups()
        {
        }
        protected void PopulateFromSchemaObject(userGroups schemaObject)
        {
            base.PopulateFromSchemaObject(schemaObject);
                // Each schema usergroup becomes a Usergroup view sharing this collection's Client,
                // so a group read from a list can call DeleteUserGroup or ModifyUserGroup
                // directly.
                Usergroup = ViewBase.ConvertArray(schemaObject.usergroup, x => ViewBase.FromSchemaObject<Usergroup>(Client, x));
        }
        protected void PopulateSchemaObject(userGroups schemaObject)
        {
            base.PopulateSchemaObject(schemaObject);
                // Each Usergroup view is turned back into a usergroup schema object through its
                // own conversion.
                schemaObject.usergroup = ViewBase.ConvertArray(Usergroup, x => ViewBase.ToSchemaObject<usergroup>(x));
        }
        protected override object ToSchemaObject()
        {
            var retValue = new userGroups();
            PopulateSchemaObject(retValue);
            return retValue;
        }
    }
    /// <summary>
    /// Wraps a userlist as an array of User views, using the same convert-per-element pattern as
    /// UserGroups.
    /// </summary>
    [SchemaType(typeof(userlist))]
    public class Userlist : ViewBase
    {

        public User[] User { get; set; }
        /// <summary>
        /// For deserialization
        /// </summary>
        public Userlist(IRestOperations client, userlist schemaObject)
            : base(client)
        {
            PopulateFromSchemaObject(schemaObject);
        }
        /// <summary>
        /// For serialization
        /// </summary>
        public Userlist()
        {
        }
        protected void PopulateFromSchemaObject(userlist schemaObject)
        {
            base.PopulateFromSchemaObject(schemaObject);
                // Each schema user becomes a User view created with this list's Client.
                User = ViewBase.ConvertArray(schemaObject.user, x => ViewBase.FromSchemaObject<User>(Client, x));
        }
        protected void PopulateSchemaObject(userlist schemaObject)
        {
            base.PopulateSchemaObject(schemaObject);
                schemaObject.user = ViewBase.ConvertArray(User, x => ViewBase.ToSchemaObject<user>(x));
        }
        protected override object ToSchemaObject()
        {
            var retValue = new userlist();
            PopulateSchemaObject(retValue);
            return retValue;
        }
    }
    /// <summary>
    /// Credential view with username, authSource and password fields. It makes no REST calls itself
    /// and only converts between the view and the schema object.
    /// </summary>
    [SchemaType(typeof(usernamePassword))]
    public class UsernamePassword : ViewBase
    {

        public string Username { get; set; }
        public string AuthSource { get; set; }
        /// <summary>
        /// Carried as a plain string in both directions, exactly as held in the schema object.
        /// </summary>
        public string Password { get; set; }
        public XmlElement[] Any { get; set; }
        public XmlAttribute[] AnyAttr { get; set; }
        /// <summary>
        /// For deserialization
        /// </summary>
        public UsernamePassword(IRestOperations client, usernamePassword schemaObject)
            : base(client)
        {
            PopulateFromSchemaObject(schemaObject);
        }
        /// <summary>
        /// For serialization
        /// </summary>
        public UsernamePassword()
        {
        }
        protected void PopulateFromSchemaObject(usernamePassword schemaObject)
        {
            base.PopulateFromSchemaObject(schemaObject);
                Username = schemaObject.username;
                AuthSource = schemaObject.authSource;
                Password = schemaObject.password;
                Any = schemaObject.Any;
                AnyAttr = schemaObject.AnyAttr;
        }
        protected void PopulateSchemaObject(usernamePassword schemaObject)
        {
            base.PopulateSchemaObject(schemaObject);
                schemaObject.username = Username;
                schemaObject.authSource = AuthSource;
                schemaObject.password = Password;
                schemaObject.Any = Any;
                schemaObject.AnyAttr = AnyAttr;
        }
        protected override object ToSchemaObject()
        {
            // As in the other views, a new schema object is created per call and filled through
            // PopulateSchemaObject.
            var retValue = new usernamePassword();
            PopulateSchemaObject(retValue);
            return retValue;
        }
    }
}
