/*
 * Userrole wraps a userrole schema object as a view bound to a REST client, copying its fields
 * into properties and back, and sends role-management requests to the auth roles endpoints. The
 * constructor fills the properties from the schema object. Outgoing bodies are rebuilt from the
 * properties through ToSchemaObject, and each response is wrapped again through FromSchemaObject
 * with the same client. All calls except the update bind the role's Name as the {roleName} path
 * argument, so Name must be set before they are used. Each operation comes in three forms:
 * synchronous, async with a cancellation token, and async without one.
 */
using System;
using System.Xml;
using System.Threading;
using System.Threading.Tasks;
using Spring.Http;
using Spring.Rest.Client;
using XmlElement = System.Xml.XmlElement;
using EvteTo.VimAutomation.VROps.Schema;

namespace EvteTo.VimAutomation.VROps.Views {
    using System.ComponentModel;
    using System.Runtime;
    using System.Xml.Serialization;
    using EvteTo.VimAutomation.VROps.Views;
    using EvteTo.VimAutomation.VROps.Schema;
    using System.Xml.Schema;
    using System;

    /// <summary>
    /// The attribute ties this view to the userrole schema type it converts to and from.
    /// </summary>
    [SchemaType(typeof(userrole))]
    public class Userrole
        : ViewBase
    {
        /// <summary>
        /// Stores the client through the base constructor, then copies the schema fields. A null
        /// schemaObject ends in an exception, because its fields are read directly.
        /// </summary>
        public Userrole(IRestOperations client, userrole schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        /// <summary>
        /// Leaves every property at its default: null strings and arrays, and Systemcreated false.
        /// </summary>
        public Userrole() : base()
        {
        }

        /// <summary>
        /// The base fields are copied first, then this type's own fields. The string and XML arrays
        /// are assigned by reference, so the view and the schema object share them.
        /// </summary>
        protected void PopulateFromSchemaObject(userrole schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            this.Name = schemaObject.name;
            this.Description = schemaObject.description;
            this.DisplayName = schemaObject.displayName;
            this.Privilegekeys = schemaObject.privilegekeys;
            // Each link is wrapped with this view's client, so link views built from it can issue
            // requests through the same connection.
            this.Links = ConvertArray<linkTag, LinkTag>(schemaObject.links, x => FromSchemaObject<LinkTag>(this.Client, x));
            this.Any = schemaObject.Any;
            this.Systemcreated = schemaObject.systemcreated;
            this.AnyAttr = schemaObject.AnyAttr;
        }

        /// <summary>
        /// Mirrors PopulateFromSchemaObject field for field. A property added to one method must
        /// also be added to the other, or it will be lost on a round trip.
        /// </summary>
        protected void PopulateSchemaObject(userrole schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.name = Name;
            schemaObject.description = Description;
            schemaObject.displayName = DisplayName;
            schemaObject.privilegekeys = Privilegekeys;
            // The reverse conversion needs no client, because schema objects are plain data.
            schemaObject.links = ConvertArray<LinkTag, linkTag>(Links, ToSchemaObject<linkTag>);
            schemaObject.Any = Any;
            schemaObject.systemcreated = Systemcreated;
            schemaObject.AnyAttr = AnyAttr;
        }

        /// <summary>
        /// Builds a new userrole on every call. Edits to the returned object's scalar fields do not
        /// reach this view, but its arrays are still shared.
        /// </summary>
        protected override Object ToSchemaObject() {
            userrole retObj = new userrole();
            PopulateSchemaObject(retObj);
            return retObj;
        }

        /// <summary>
        /// Besides being the role's own field, this value fills {roleName} in every role-scoped
        /// request.
        /// </summary>
        public string Name {get; set;}

        public string Description {get; set;}

        public string DisplayName {get; set;}

        public string[] Privilegekeys {get; set;}

        public LinkTag[] Links {get; set;}

        /// <summary>
        /// Holds XML elements that no typed property models, so they survive a read-then-update
        /// round trip.
        /// </summary>
        public XmlElement[] Any {get; set;}

        public bool Systemcreated {get; set;}

        /// <summary>
        /// Holds the matching unmodelled XML attributes, for the same round-trip reason.
        /// </summary>
        public XmlAttribute[] AnyAttr {get; set;}

        /**
         * Remove a user role.
         * 
         * @exception ClientException
         */
        [EmitterInfo("Href", "/api/auth/roles/{roleName}")]
        [EmitterInfo("Operation", "Delete")]
        public void DeleteUserRole() {
            // Each call builds its own Params, so nothing carries over between requests. The only
            // argument is the current Name, read at call time.
            Params _params = new Params();
            AddTemplateArgument(_params, "roleName", this.Name);


            // Sends no body and maps no response. Success shows only as the absence of an
            // exception.
            Exchange("./api/auth/roles/{roleName}", HttpMethod.DELETE, null, _params);
        }

        [EmitterInfo("Operation", "Delete")]
        [EmitterInfo("Href", "/api/auth/roles/{roleName}")]
        public async Task DeleteUserRoleAsync(CancellationToken cancellationToken) {
            Params _params = new Params();
            AddTemplateArgument(_params, "roleName", this.Name);

            await ExchangeAsync("./api/auth/roles/{roleName}", HttpMethod.DELETE, null, _params, cancellationToken);
        }

        [EmitterInfo("Operation", "Delete")]
        [EmitterInfo("Href", "/api/auth/roles/{roleName}")]
        public async Task DeleteUserRoleAsync() {
            Params _params = new Params();
            AddTemplateArgument(_params, "roleName", this.Name);

            await ExchangeAsync("./api/auth/roles/{roleName}", HttpMethod.DELETE, null, _params);
        }

        /**
         * Update a user role.
         * 
         * @exception ClientException
         */
        [EmitterInfo("Href", "/api/auth/roles")]
        [EmitterInfo("Operation", "Put")]
        public Userrole UpdateUserRole() {
            // Adds no path arguments, because the role is identified by the serialized body rather
            // than by the URL.
            Params _params = new Params();


            // Serializes this whole view, Name included, as the PUT body. The result is a new
            // Userrole built from the server's reply, and this instance is not changed.
            return FromSchemaObject<Userrole>(this.Client, ExchangeForMessage<userrole>("./api/auth/roles", HttpMethod.PUT, ToSchemaObject<userrole>(this), _params));
        }

        [EmitterInfo("Operation", "Put")]
        [EmitterInfo("Href", "/api/auth/roles")]
        public async Task<Userrole> UpdateUserRoleAsync(CancellationToken cancellationToken) {
            Params _params = new Params();


            // Async form of the update. Awaiting the exchange lets the reply be wrapped with the
            // same client, just as in the synchronous path.
            var _result = await ExchangeForMessageAsync<userrole>("./api/auth/roles", HttpMethod.PUT, ToSchemaObject<userrole>(this), _params, cancellationToken);
            return FromSchemaObject<Userrole>(this.Client, _result);
        }

        [EmitterInfo("Operation", "Put")]
        [EmitterInfo("Href", "/api/auth/roles")]
        public async Task<Userrole> UpdateUserRoleAsync() {
            Params _params = new Params();


            // Same as the token overload, but without cancellation.
            var _result = await ExchangeForMessageAsync<userrole>("./api/auth/roles", HttpMethod.PUT, ToSchemaObject<userrole>(this), _params);
            return FromSchemaObject<Userrole>(this.Client, _result);
        }

        /**
         * Add privilege keys to a user role.
         * 
         * @exception ClientException
         */
        [EmitterInfo("Operation", "Post")]
        [EmitterInfo("Href", "/api/auth/roles/{roleName}/privileges")]
        public PrivilegeKeys AddRolePrivileges(PrivilegeKeys input) {
            // Posts the given keys for the role named by Name and wraps the returned
            // privilegeKeys. AddRolePrivileges, SetRolePrivileges and RemoveRolePrivileges use the
            // same path and body type and differ only in HTTP method: POST, PUT and DELETE.
            Params _params = new Params();
            AddTemplateArgument(_params, "roleName", this.Name);


            // The input is converted to its schema form before sending. The reply is mapped to a
            // new PrivilegeKeys view rather than written back into input.
            return FromSchemaObject<PrivilegeKeys>(this.Client, ExchangeForMessage<privilegeKeys>("./api/auth/roles/{roleName}/privileges", HttpMethod.POST, ToSchemaObject<privilegeKeys>(input), _params));
        }

        [EmitterInfo("Operation", "Post")]
        [EmitterInfo("Href", "/api/auth/roles/{roleName}/privileges")]
        public async Task<PrivilegeKeys> AddRolePrivilegesAsync(CancellationToken cancellationToken, PrivilegeKeys input) {
            Params _params = new Params();
            AddTemplateArgument(_params, "roleName", this.Name);


            var _result = await ExchangeForMessageAsync<privilegeKeys>("./api/auth/roles/{roleName}/privileges", HttpMethod.POST, ToSchemaObject<privilegeKeys>(input), _params, cancellationToken);
            return FromSchemaObject<PrivilegeKeys>(this.Client, _result);
        }

        [EmitterInfo("Operation", "Post")]
        [EmitterInfo("Href", "/api/auth/roles/{roleName}/privileges")]
        public async Task<PrivilegeKeys> AddRolePrivilegesAsync(PrivilegeKeys input) {
            Params _params = new Params();
            AddTemplateArgument(_params, "roleName", this.Name);


            var _result = await ExchangeForMessageAsync<privilegeKeys>("./api/auth/roles/{roleName}/privileges", HttpMethod.POST, ToSchemaObject<privilegeKeys>(input), _params);
            return FromSchemaObject<PrivilegeKeys>(this.Client, _result);
        }

        /**
         * Set privilege keys to a user role.
         * 
         * @exception ClientException
         */
        [EmitterInfo("Operation", "Put")]
        [EmitterInfo("Href", "/api/auth/roles/{roleName}/privileges")]
        public PrivilegeKeys SetRolePrivileges(PrivilegeKeys input) {
            // Uses PUT on the same privileges path that AddRolePrivileges posts to. The difference
            // between adding and setting keys is decided by the server.
            Params _params = new Params();
            AddTemplateArgument(_params, "roleName", this.Name);


            return FromSchemaObject<PrivilegeKeys>(this.Client, ExchangeForMessage<privilegeKeys>("./api/auth/roles/{roleName}/privileges", HttpMethod.PUT, ToSchemaObject<privilegeKeys>(input), _params));
        }

        [EmitterInfo("Operation", "Put")]
        [EmitterInfo("Href", "/api/auth/roles/{roleName}/privileges")]
        public async Task<PrivilegeKeys> SetRolePrivilegesAsync(CancellationToken cancellationToken, PrivilegeKeys input) {
            Params _params = new Params();
            AddTemplateArgument(_params, "roleName", this.Name);


            // Async PUT that forwards the token, so the wait for the server's reply can be
            // cancelled.
            var _result = await ExchangeForMessageAsync<privilegeKeys>("./api/auth/roles/{roleName}/privileges", HttpMethod.PUT, ToSchemaObject<privilegeKeys>(input), _params, cancellationToken);
            return FromSchemaObject<PrivilegeKeys>(this.Client, _result);
        }

        [EmitterInfo("Operation", "Put")]
        [EmitterInfo("Href", "/api/auth/roles/{roleName}/privileges")]
        public async Task<PrivilegeKeys> SetRolePrivilegesAsync(PrivilegeKeys input) {
            Params _params = new Params();
            AddTemplateArgument(_params, "roleName", this.Name);


            var _result = await ExchangeForMessageAsync<privilegeKeys>("./api/auth/roles/{roleName}/privileges", HttpMethod.PUT, ToSchemaObject<privilegeKeys>(input), _params);
            return FromSchemaObject<PrivilegeKeys>(this.Client, _result);
        }

        /**
         * Get privilege keys of a user role.
         * 
         * @exception ClientException
         */
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/auth/roles/{roleName}/privileges")]
        public Privileges GetRolePrivileges() {
            // Sends no body. The reply is read as privileges and wrapped as a Privileges view, not
            // as the PrivilegeKeys type the add, set and remove calls use.
            Params _params = new Params();
            AddTemplateArgument(_params, "roleName", this.Name);


            return FromSchemaObject<Privileges>(this.Client, ExchangeForMessage<privileges>("./api/auth/roles/{roleName}/privileges", HttpMethod.GET, null, _params));
        }

        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/auth/roles/{roleName}/privileges")]
        public async Task<Privileges> GetRolePrivilegesAsync(CancellationToken cancellationToken) {
            Params _params = new Params();
            AddTemplateArgument(_params, "roleName", this.Name);


            // Async form of GetRolePrivileges that forwards the token to the exchange.
            var _result = await ExchangeForMessageAsync<privileges>("./api/auth/roles/{roleName}/privileges", HttpMethod.GET, null, _params, cancellationToken);
            return FromSchemaObject<Privileges>(this.Client, _result);
        }

        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/auth/roles/{roleName}/privileges")]
        public async Task<Privileges> GetRolePrivilegesAsync() {
            Params _params = new Params();
            AddTemplateArgument(_params, "roleName", this.Name);


            var _result = await ExchangeForMessageAsync<privileges>("./api/auth/roles/{roleName}/privileges", HttpMethod.GET, null, _params);
            return FromSchemaObject<Privileges>(this.Client, _result);
        }

        /**
         * Remove privilege keys of a user role.
         * 
         * @exception ClientException
         */
        [EmitterInfo("Operation", "Delete")]
        [EmitterInfo("Href", "/api/auth/roles/{roleName}/privileges")]
        public PrivilegeKeys RemoveRolePrivileges(PrivilegeKeys input) {
            // Sends a DELETE with a body holding the keys to remove. The reply is wrapped as
            // PrivilegeKeys with this view's client.
            Params _params = new Params();
            AddTemplateArgument(_params, "roleName", this.Name);


            return FromSchemaObject<PrivilegeKeys>(this.Client, ExchangeForMessage<privilegeKeys>("./api/auth/roles/{roleName}/privileges", HttpMethod.DELETE, ToSchemaObject<privilegeKeys>(input), _params));
        }

        [EmitterInfo("Operation", "Delete")]
        [EmitterInfo("Href", "/api/auth/roles/{roleName}/privileges")]
        public async Task<PrivilegeKeys> RemoveRolePrivilegesAsync(CancellationToken cancellationToken, PrivilegeKeys input) {
            Params _params = new Params();
            AddTemplateArgument(_params, "roleName", this.Name);


            // Async DELETE that forwards the token. The body and the result mapping are the same
            // as in the synchronous form.
            var _result = await ExchangeForMessageAsync<privilegeKeys>("./api/auth/roles/{roleName}/privileges", HttpMethod.DELETE, ToSchemaObject<privilegeKeys>(input), _params, cancellationToken);
            return FromSchemaObject<PrivilegeKeys>(this.Client, _result);
        }

        [EmitterInfo("Operation", "Delete")]
        [EmitterInfo("Href", "/api/auth/roles/{roleName}/privileges")]
        public async Task<PrivilegeKeys> RemoveRolePrivilegesAsync(PrivilegeKeys input) {
            Params _params = new Params();
            AddTemplateArgument(_params, "roleName", this.Name);


            // Same removal without a token, so the request cannot be cancelled from here.
            var _result = await ExchangeForMessageAsync<privilegeKeys>("./api/auth/roles/{roleName}/privileges", HttpMethod.DELETE, ToSchemaObject<privilegeKeys>(input), _params);
            return FromSchemaObject<PrivilegeKeys>(this.Client, _result);
        }

    }
}
