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
    /// This class represents the Resource type Org Federation Settings.
    /// </summary>
    public class OrgFederationSettings : Resource {
        //Elements
        /// <summary>
        /// This is XML metadata of local Identity Provider.
        /// </summary>
        private string _sAMLMetadata;

        /// <summary>
        /// Represents if the SSO is enabled for the organization.
        /// </summary>
        private bool? _enabled;

        /// <summary>
        /// This is a read-only attribute. This is expiration date of signing certificate of the organization.
        /// </summary>
        private DateTime? _certificateExpiration;

        /// <summary>
        /// Initializes a new instance of the OrgFederationSettings class.
        /// </summary>
        /// <param name="schemaObject">The schema object.</param>
        /// <param name="client">The client.</param>
        internal OrgFederationSettings(
            Schema.OrgFederationSettingsType schemaObject,
            CloudClient client)
            : base(schemaObject, client) {
            // Fills the federation fields after the base constructor has copied the shared fields.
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
                (Schema.OrgFederationSettingsType)schemaObjectData;
            this._sAMLMetadata = schemaObject.SAMLMetadata;
            // Enabled is taken only when the element was present; otherwise the earlier value
            // stays, so a refresh never resets it to null.
            if (schemaObject.EnabledSpecified) {
                this._enabled = schemaObject.Enabled;

            }
            // Same rule as Enabled: an absent expiration keeps whatever value this view already
            // held.
            if (schemaObject.CertificateExpirationSpecified) {
                this._certificateExpiration = schemaObject.CertificateExpiration;
            }

            this.AfterUpdateFromServer();

        }

        /// <summary>
        /// Creates a new instance of the OrgFederationSettings class, using the provided HREF and connecting to the specified CloudClient.
        /// </summary>
        public OrgFederationSettings(
            string href,
            CloudClient client)
            : base(href, client) {
        }

        /// <summary>
        /// Creates a new instance of the OrgFederationSettings class.
        /// </summary>
        public OrgFederationSettings()
            : base() {
        }

        /// <summary>
        /// Gets and sets the SAMLMetadata
        /// This is XML metadata of local Identity Provider.
        /// </summary>
        public string SAMLMetadata {
            get { return this._sAMLMetadata; }
            set { this._sAMLMetadata = value; }
        }

        /// <summary>
        /// Gets and sets the Enabled
        /// Represents if the SSO is enabled for the organization.
        /// </summary>
        public bool? Enabled {
            get { return this._enabled; }
            set { this._enabled = value; }
        }

        /// <summary>
        /// Gets and sets the CertificateExpiration
        /// This is a read-only attribute. This is expiration date of signing certificate of the organization.
        /// </summary>
        public DateTime? CertificateExpiration {
            get { return this._certificateExpiration; }
            set { this._certificateExpiration = value; }
        }

        /// <summary>
        /// Gets the schema object corresponding to this object.
        /// </summary>
        internal override object GetSchemaObject() {
            var schemaObject = new Schema.OrgFederationSettingsType();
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
            schemaObject.SAMLMetadata = SAMLMetadata;
            // Null maps to EnabledSpecified false so the element is omitted; without the flag the
            // serializer would emit a default of false.
            if (Enabled != null) {
                schemaObject.Enabled = Enabled.Value;
                schemaObject.EnabledSpecified = true;
            } else {
                schemaObject.EnabledSpecified = false;
            }
            // The read-only expiration is sent back when known; null omits it rather than sending
            // a default date.
            if (CertificateExpiration != null) {
                schemaObject.CertificateExpiration = CertificateExpiration.Value;
                schemaObject.CertificateExpirationSpecified = true;
            } else {
                schemaObject.CertificateExpirationSpecified = false;
            }
            return schemaObject;

        }

        /// <summary>
        /// Reloads this view in place; unsent local edits are lost.
        /// </summary>
        public override void UpdateViewData() {
            Schema.OrgFederationSettingsType schemaObject;
            try {
                schemaObject = this.Client.RestClient
                    .GetForObject<Schema.OrgFederationSettingsType>(
                        this.GetHref());
            } catch (Exception e) {
                throw ExceptionUtil.ConvertException(e, Client);
            }
            this.PopulateFromSchemaObject(schemaObject, Client);
        }

        /// <summary>
        /// Sends the settings with PUT and returns a new view from the reply; this instance keeps
        /// its old values.
        /// </summary>
        public OrgFederationSettings UpdateServerData() {
            Schema.OrgFederationSettingsType schemaObject =
                (Schema.OrgFederationSettingsType)
                this.GetSchemaObject();
            // Called before serialization so any change the hook makes is included in the body.
            BeforeUpdateServerData(schemaObject);

            var requestCallback = new HttpEntityRequestCallback(
                schemaObject,
                typeof(Schema.OrgFederationSettingsType),
                this.Client.RestClient.MessageConverters);
            var responseExtractor =
                new MessageConverterResponseExtractor<Schema.OrgFederationSettingsType>(
                    this.Client.RestClient.MessageConverters);

            Schema.OrgFederationSettingsType updatedSchemaObject;
            try {
                updatedSchemaObject = this.Client.RestClient.Execute(
                    this.Href,
                    HttpMethod.PUT,
                    requestCallback,
                    responseExtractor);
            } catch (Exception e) {
                throw ExceptionUtil.ConvertException(e, Client);
            }

            var updatedView = new OrgFederationSettings(updatedSchemaObject, this.Client);
            return updatedView;
        }

        /// <summary>
        /// Asks the server for a new signing certificate; nothing is returned, so call
        /// UpdateViewData to see the new expiration.
        /// </summary>
        public virtual void RegenerateFederationCertificate() {
            object requestObject = null;
            // The operation address is built from the base address, the resource href and the
            // given path pattern.
            string opHref = CommonUtils.ComposeOperationHref(
                this.Client.RestClient.BaseAddress.AbsoluteUri,
                this.Href,
                "/admin/org/{id}/settings/federation/action/regenerateFederationCertificate");
          
            try {
                // The POST carries no body.
                this.Client.RestClient.PostForMessage(
                   opHref,
                   requestObject);
            } catch (Exception e) {
                throw ExceptionUtil.ConvertException(e, this.Client);
            }

        }
    }
}
