using System;
using System.Linq;

using EvteTo.VimAutomation.Cloud.Views.Util;

using Spring.Rest.Client;
using Spring.Http.Converters;
using Spring.Http;
using Spring.Rest.Client.Support;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// This class represents the Resource type Org Email Settings.
    /// </summary>
    public class OrgEmailSettings : Resource {
        //Elements
        /// <summary>
        /// This is a read-only attribute. True if this organization has no custom SMTP settings and the default SMTP server is used.
        /// </summary>
        private bool _isDefaultSmtpServer;

        /// <summary>
        /// This is a read-only attribute.  True is default server is used.
        /// </summary>
        private bool _isDefaultOrgEmail;

        /// <summary>
        /// Represents the from email address for organization email. This element is mandatory if IsDefaultOrgEmailSet is set to false.
        /// </summary>
        private string _fromEmailAddress;

        /// <summary>
        /// Represents the default subject prefix for all organization emails.
        /// </summary>
        private string _defaultSubjectPrefix;

        /// <summary>
        /// Represents all administrators of this organization.
        /// </summary>
        private bool _isAlertEmailToAllAdmins;

        /// <summary>
        /// Represents the additional email addresses to sent alerts.
        /// </summary>
        private string[] _alertEmailTo;

        /// <summary>
        /// Represents the organization admin’s SMTP server setting.
        /// </summary>
        private SmtpServerSettings _smtpServerSettings;

        /// <summary>
        /// Initializes a new instance of the OrgEmailSettings class.
        /// </summary>
        /// <param name="schemaObject">The schema object.</param>
        /// <param name="client">The client.</param>
        internal OrgEmailSettings(
            Schema.OrgEmailSettingsType schemaObject,
            CloudClient client)
            : base(schemaObject, client) {
            // Fills the e-mail fields after the base constructor has copied the shared resource
            // fields.
            PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Populates the data members from the passed schema object.
        /// </summary>
        /// <param name="schemaObjectData">The schema object.</param>
        /// <param name="client">The client.</param>
        internal override void PopulateFromSchemaObject(
            object schemaObjectData,
            CloudClient client) {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            var schemaObject =
                (Schema.OrgEmailSettingsType)schemaObjectData;
            // The boolean flags are plain values in the schema, so an omitted element reads as
            // false rather than unknown.
            this._isDefaultSmtpServer = schemaObject.IsDefaultSmtpServer;
            this._isDefaultOrgEmail = schemaObject.IsDefaultOrgEmail;
            this._fromEmailAddress = schemaObject.FromEmailAddress;
            this._defaultSubjectPrefix = schemaObject.DefaultSubjectPrefix;
            this._isAlertEmailToAllAdmins = schemaObject.IsAlertEmailToAllAdmins;
            // The schema array is shared, not copied; editing its elements changes the schema
            // object too.
            this._alertEmailTo = schemaObject.AlertEmailTo;
            // Converted without a null check here, so the result for an absent element depends on
            // the conversion helper.
            this._smtpServerSettings = SchemaConvertable.
                ConvertFromSchemaObject<SmtpServerSettings>(
                schemaObject.SmtpServerSettings,
                client);

            // Runs only after every field, including SMTP settings, has been set.
            this.AfterUpdateFromServer();

        }

        /// <summary>
        /// Creates a new instance of the OrgEmailSettings class, using the provided HREF and connecting to the specified CloudClient.
        /// </summary>
        public OrgEmailSettings(
            string href,
            CloudClient client)
            : base(href, client) {
        }

        /// <summary>
        /// Creates a new instance of the OrgEmailSettings class.
        /// </summary>
        public OrgEmailSettings()
            : base() {
        }

        /// <summary>
        /// Gets and sets the IsDefaultSmtpServer
        /// This is a read-only attribute. True if this organization has no custom SMTP settings and the default SMTP server is used.
        /// </summary>
        public bool IsDefaultSmtpServer {
            get { return this._isDefaultSmtpServer; }
            set { this._isDefaultSmtpServer = value; }
        }

        /// <summary>
        /// Gets and sets the IsDefaultOrgEmail
        /// This is a read-only attribute.  True is default server is used.
        /// </summary>
        public bool IsDefaultOrgEmail {
            get { return this._isDefaultOrgEmail; }
            set { this._isDefaultOrgEmail = value; }
        }

        /// <summary>
        /// Gets and sets the FromEmailAddress
        /// Represents the from email address for organization email. This element is mandatory if IsDefaultOrgEmailSet is set to false.
        /// </summary>
        public string FromEmailAddress {
            get { return this._fromEmailAddress; }
            set { this._fromEmailAddress = value; }
        }

        /// <summary>
        /// Gets and sets the DefaultSubjectPrefix
        /// Represents the default subject prefix for all organization emails.
        /// </summary>
        public string DefaultSubjectPrefix {
            get { return this._defaultSubjectPrefix; }
            set { this._defaultSubjectPrefix = value; }
        }

        /// <summary>
        /// Gets and sets the IsAlertEmailToAllAdmins
        /// Represents all administrators of this organization.
        /// </summary>
        public bool IsAlertEmailToAllAdmins {
            get { return this._isAlertEmailToAllAdmins; }
            set { this._isAlertEmailToAllAdmins = value; }
        }

        /// <summary>
        /// Gets and sets the AlertEmailTo
        /// Represents the additional email addresses to sent alerts.
        /// </summary>
        public string[] AlertEmailTo {
            get { return this._alertEmailTo; }
            set { this._alertEmailTo = value; }
        }

        /// <summary>
        /// Gets and sets the SmtpServerSettings
        /// Represents the organization admin’s SMTP server setting.
        /// </summary>
        public SmtpServerSettings SmtpServerSettings {
            get { return this._smtpServerSettings; }
            set { this._smtpServerSettings = value; }
        }

        /// <summary>
        /// Gets the schema object corresponding to this object.
        /// </summary>
        internal override object GetSchemaObject() {
            var schemaObject = new Schema.OrgEmailSettingsType();
            schemaObject.type = this.Type;
            schemaObject.href = this.Href;
            schemaObject.AnyAttr = this.AnyAttr;
            if (this.VCloudExtension != null) {
                schemaObject.VCloudExtension =
                    new Schema.VCloudExtensionType[VCloudExtension.Length];
                for (int i = 0; i < VCloudExtension.Length; i++) {
                    schemaObject.VCloudExtension[i] =
                        (Schema.VCloudExtensionType)VCloudExtension[i].GetSchemaObject();
                }
            }
            if (this.Link != null) {
                schemaObject.Link = new Schema.LinkType[Link.Length];
                for (int i = 0; i < Link.Length; i++) {
                    schemaObject.Link[i] =
                        (Schema.LinkType)Link[i].GetSchemaObject();
                }
            }
            // The read-only flags are still written into the request; the server decides whether
            // to honour them.
            schemaObject.IsDefaultSmtpServer = IsDefaultSmtpServer;
            schemaObject.IsDefaultOrgEmail = IsDefaultOrgEmail;
            schemaObject.FromEmailAddress = FromEmailAddress;
            schemaObject.DefaultSubjectPrefix = DefaultSubjectPrefix;
            schemaObject.IsAlertEmailToAllAdmins = IsAlertEmailToAllAdmins;
            // Sent as the same array instance the view holds.
            schemaObject.AlertEmailTo = AlertEmailTo;
            // Absent SMTP settings are left out of the request instead of being sent empty.
            if (this.SmtpServerSettings != null) {
                schemaObject.SmtpServerSettings =
                    (Schema.SmtpServerSettingsType)SmtpServerSettings.GetSchemaObject();
            }
            return schemaObject;

        }

        /// <summary>
        /// Reloads this view in place; unsent local edits are lost.
        /// </summary>
        public override void UpdateViewData() {
            Schema.OrgEmailSettingsType schemaObject;
            try {
                schemaObject = this.Client.RestClient
                    .GetForObject<Schema.OrgEmailSettingsType>(
                        this.GetHref());
            } catch (Exception e) {
                throw ExceptionUtil.ConvertException(e, Client);
            }
            this.PopulateFromSchemaObject(schemaObject, Client);
        }

        /// <summary>
        /// Sends the whole settings object with PUT and returns a new view built from the server's
        /// reply; this instance is not changed.
        /// </summary>
        public OrgEmailSettings UpdateServerData() {
            Schema.OrgEmailSettingsType schemaObject =
                (Schema.OrgEmailSettingsType)
                this.GetSchemaObject();
            // Runs before the request body is built so the hook can still adjust the schema object
            // that gets sent.
            BeforeUpdateServerData(schemaObject);

            // The body is serialized with the client's own message converters, the same ones used
            // to read the reply.
            var requestCallback = new HttpEntityRequestCallback(
                schemaObject,
                typeof(Schema.OrgEmailSettingsType),
                this.Client.RestClient.MessageConverters);
            var responseExtractor =
                new MessageConverterResponseExtractor<Schema.OrgEmailSettingsType>(
                    this.Client.RestClient.MessageConverters);

            Schema.OrgEmailSettingsType updatedSchemaObject;
            try {
                // Uses the stored Href directly, so it must be set before saving.
                updatedSchemaObject = this.Client.RestClient.Execute(
                    this.Href,
                    HttpMethod.PUT,
                    requestCallback,
                    responseExtractor);
            } catch (Exception e) {
                throw ExceptionUtil.ConvertException(e, Client);
            }

            // The reply is authoritative; callers should use the returned view, not this one,
            // afterward.
            var updatedView = new OrgEmailSettings(updatedSchemaObject, this.Client);
            return updatedView;
        }
    }
}
