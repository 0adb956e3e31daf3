/*
 * Turns an emailTemplateList wire object into a view holding an array of EmailTemplate views, and
 * back. Reading converts each wire item through FromSchemaObject, given this view's Client.
 * Writing converts each view through ViewBase.ToSchemaObject into an emailTemplate wire item.
 * ToSchemaObject makes a fresh wire list on every call.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// List of emailTemplate items.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.emailTemplateList))]
    public class EmailTemplateList : ViewBase {

        public EmailTemplateList(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.emailTemplateList schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public EmailTemplateList() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.emailTemplateList schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // Each element is built by FromSchemaObject<EmailTemplate>, which is handed this
            // list's Client.
            EmailTemplate = ViewBase.ConvertArray(schemaObject.emailTemplate,x=>FromSchemaObject<EmailTemplate>(Client,x));
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.emailTemplateList schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            // The wire list gets emailTemplate items made from the views, not the views
            // themselves.
            schemaObject.emailTemplate = ViewBase.ConvertArray(EmailTemplate,ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.emailTemplate>);
        }

        protected override object ToSchemaObject() {
            var _emailTemplateList = new EvteTo.VimAutomation.VROps.Schema.emailTemplateList();
            PopulateSchemaObject(_emailTemplateList);
            return _emailTemplateList;
        }

        public EmailTemplate[] EmailTemplate {get;set;}
    }
}
