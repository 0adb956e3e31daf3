/*
 * Converts a list of user roles between wire form and an array of Userrole views. Reading wraps
 * each wire userRole with FromSchemaObject and this view's Client. Writing turns each view back
 * with ViewBase.ToSchemaObject into a new wire object built by ToSchemaObject.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// List of userrole items.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.userRoles))]
    public class UserRoles : ViewBase {

        public UserRoles(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.userRoles schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public UserRoles() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.userRoles schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // The wire field is userRole with element type userrole. The view uses Userrole for
            // each element and UserRole for the array.
            UserRole = ViewBase.ConvertArray(schemaObject.userRole,x=>FromSchemaObject<Userrole>(Client,x));
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.userRoles schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.userRole = ViewBase.ConvertArray(UserRole,ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.userrole>);
        }

        protected override object ToSchemaObject() {
            var _userRoles = new EvteTo.VimAutomation.VROps.Schema.userRoles();
            PopulateSchemaObject(_userRoles);
            return _userRoles;
        }

        public Userrole[] UserRole {get;set;}
    }
}
