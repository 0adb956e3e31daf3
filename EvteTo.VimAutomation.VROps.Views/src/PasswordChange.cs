/*
 * Holds an id and two password strings and copies them to and from a passwordChange wire object,
 * each direction after the base step. ToSchemaObject builds a new passwordChange on each call and
 * fills it through PopulateSchemaObject.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// Password change request of a user.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.passwordChange))]
    public class PasswordChange : ViewBase {

        public PasswordChange(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.passwordChange schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public PasswordChange() {}

        /// <summary>
        /// The three strings are copied as given; null stays null and nothing compares the current
        /// and new password.
        /// </summary>
        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.passwordChange schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            Id = schemaObject.id;
            CurrentPassword = schemaObject.currentPassword;
            NewPassword = schemaObject.newPassword;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.passwordChange schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.id = Id;
            schemaObject.currentPassword = CurrentPassword;
            schemaObject.newPassword = NewPassword;
        }

        protected override object ToSchemaObject() {
            var _passwordChange = new EvteTo.VimAutomation.VROps.Schema.passwordChange();
            PopulateSchemaObject(_passwordChange);
            return _passwordChange;
        }

        /// <summary>
        /// PopulateSchemaObject writes out Id, CurrentPassword and NewPassword, so each must be set
        /// before ToSchemaObject if the wire object is to carry it.
        /// </summary>
        public String Id {get;set;}
        public String CurrentPassword {get;set;}
        public String NewPassword {get;set;}
    }
}
