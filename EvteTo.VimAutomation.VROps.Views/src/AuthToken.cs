/*
 * Maps the authToken schema object to a view that holds the token string, a 64-bit validity and an
 * expiry string, copying each field unchanged in both directions. No parsing or conversion happens
 * here, so the expiry stays in whatever text form it arrived in. ToSchemaObject rebuilds a new
 * authToken from these three values.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// Token returned when a session is acquired, with its validity.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.authToken))]
    public class AuthToken : ViewBase {

        public AuthToken(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.authToken schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public AuthToken() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.authToken schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            Token = schemaObject.token;
            Validity = schemaObject.validity;
            ExpiresAt = schemaObject.expiresAt;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.authToken schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.token = Token;
            schemaObject.validity = Validity;
            schemaObject.expiresAt = ExpiresAt;
        }

        protected override object ToSchemaObject() {
            var _authToken = new EvteTo.VimAutomation.VROps.Schema.authToken();
            PopulateSchemaObject(_authToken);
            return _authToken;
        }

        public String Token {get;set;}
        /// <summary>
        /// Int64 keeps the validity value at full width. A view built with the parameterless
        /// constructor sends 0 here, with Token and ExpiresAt left null.
        /// </summary>
        public Int64 Validity {get;set;}
        public String ExpiresAt {get;set;}
    }
}
