/*
 * Client-side views of an organization's settings resource and of its vApp template lease
 * settings, each mirroring a generated schema type. Data comes in through
 * PopulateFromSchemaObject. The internal constructor calls it, and so does UpdateViewData, in both
 * cases after the base class has filled the inherited members. Data goes out through
 * GetSchemaObject, which UpdateServerData sends as a PUT body; the response becomes a new view
 * object. OrgSettings also has per-section getters that request each section from its own URL
 * under Href instead of reading the cached fields. REST failures in the request paths are rethrown
 * through ExceptionUtil.ConvertException with the owning client.
 */
using System;
using System.Xml;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// Holds one field per settings section, filled together from a single OrgSettingsType.
    /// GetSchemaObject accepts null in any of them and leaves that section unset on the outgoing
    /// schema object, so a partly filled instance can still be serialized.
    /// </summary>
    public class OrgSettings : Resource
    {
        //Attribute Members
        private OrgGeneralSettings orgGeneralSettingsField;
        private OrgLeaseSettings vAppLeaseSettingsField;
        private OrgVAppTemplateLeaseSettings vAppTemplateLeaseSettingsField;
        private OrgLdapSettings orgLdapSettingsField;
        private OrgEmailSettings orgEmailSettingsField;
        private OrgPasswordPolicySettings orgPasswordPolicySettingsField;  
        private OrgOperationLimitsSettings orgOperationLimitsSettingsField;
        /// <summary>
        /// Unlike the other backing fields, this one has no Field suffix; the OrgFederationSettings
        /// property reads and writes it directly.
        /// </summary>
        private OrgFederationSettings orgFederationSettings;

        //Constructors
        internal OrgSettings(OrgSettingsType schemaObject, CloudClient client)
            : base((ResourceType)schemaObject, client)
        {
            // Filling this level's fields after the base constructor returns is what makes an
            // instance built from a server response complete. UpdateViewData reuses the same
            // method to refresh an existing instance in place.
            PopulateFromSchemaObject(schemaObject, client);
        }

        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // The base call comes first so the inherited members are filled before this level's
            // fields and before AfterUpdateFromServer runs at the end.
            base.PopulateFromSchemaObject(schemaObjectData, client);
            // The direct cast throws InvalidCastException if any other schema type is passed.
            // Within this file, only OrgSettingsType objects from the constructor or from
            // UpdateViewData arrive here.
            OrgSettingsType schemaObject = (OrgSettingsType)schemaObjectData;
            // Each section is converted to its view type with the same client, so the nested views
            // share this view's client for any later requests they make.
            this.orgGeneralSettingsField = SchemaConvertable.ConvertFromSchemaObject<OrgGeneralSettings>(schemaObject.OrgGeneralSettings, client);
            this.vAppLeaseSettingsField = SchemaConvertable.ConvertFromSchemaObject<OrgLeaseSettings>(schemaObject.VAppLeaseSettings, client);
            this.vAppTemplateLeaseSettingsField = SchemaConvertable.ConvertFromSchemaObject<OrgVAppTemplateLeaseSettings>(schemaObject.VAppTemplateLeaseSettings, client);
            this.orgLdapSettingsField = SchemaConvertable.ConvertFromSchemaObject<OrgLdapSettings>(schemaObject.OrgLdapSettings, client);
            this.orgEmailSettingsField = SchemaConvertable.ConvertFromSchemaObject<OrgEmailSettings>(schemaObject.OrgEmailSettings, client);
            this.orgPasswordPolicySettingsField = SchemaConvertable.ConvertFromSchemaObject<OrgPasswordPolicySettings>(schemaObject.OrgPasswordPolicySettings, client);
            this.orgOperationLimitsSettingsField = SchemaConvertable.ConvertFromSchemaObject<OrgOperationLimitsSettings>(schemaObject.OrgOperationLimitsSettings, client);
            this.orgFederationSettings = SchemaConvertable.ConvertFromSchemaObject<OrgFederationSettings>(schemaObject.OrgFederationSettings, client);            
            // Runs only after every section field has been reassigned, so whatever it triggers
            // sees the new state of all sections at once.
            AfterUpdateFromServer();
        }

        /// <summary>
        /// No section fields are set here. UpdateViewData fetches the settings from GetHref() and
        /// fills them.
        /// </summary>
        public OrgSettings(string href, CloudClient client)
            : base(href, client)
        {
        }

        /// <summary>
        /// Leaves every section null, so GetSchemaObject on such an instance yields a schema object
        /// with only type, href, AnyAttr, extensions and links copied.
        /// </summary>
        public OrgSettings()
            : base()
        {
        }

        public OrgGeneralSettings OrgGeneralSettings
        {
            get
            {
                return this.orgGeneralSettingsField;
            }
            set
            {
                this.orgGeneralSettingsField = value;
            }
        }
        public OrgLeaseSettings VAppLeaseSettings
        {
            get
            {
                return this.vAppLeaseSettingsField;
            }
            set
            {
                this.vAppLeaseSettingsField = value;
            }
        }
        public OrgVAppTemplateLeaseSettings VAppTemplateLeaseSettings
        {
            get
            {
                return this.vAppTemplateLeaseSettingsField;
            }
            set
            {
                this.vAppTemplateLeaseSettingsField = value;
            }
        }
        public OrgLdapSettings OrgLdapSettings
        {
            get
            {
                return this.orgLdapSettingsField;
            }
            set
            {
                this.orgLdapSettingsField = value;
            }
        }

        public OrgEmailSettings OrgEmailSettings
        {
            get
            {
                return this.orgEmailSettingsField;
            }
            set
            {
                this.orgEmailSettingsField = value;
            }
        }
        public OrgPasswordPolicySettings OrgPasswordPolicySettings
        {
            get
            {
                return this.orgPasswordPolicySettingsField;
            }
            set
            {
                this.orgPasswordPolicySettingsField = value;
            }
        }
        public OrgOperationLimitsSettings OrgOperationLimitsSettings
        {
            get
            {
                return this.orgOperationLimitsSettingsField;
            }
            set
            {
                this.orgOperationLimitsSettingsField = value;
            }
        }
        public OrgFederationSettings OrgFederationSettings
        {
            get
            {
                return this.orgFederationSettings;
            }
            set
            {
                this.orgFederationSettings = value;
            }
        }        


        /// <summary>
        /// Builds a fresh OrgSettingsType instead of reusing the received one, so the values set
        /// through the properties are what get sent. Among the plain inherited members, only type,
        /// href and AnyAttr are copied.
        /// </summary>
        internal override object GetSchemaObject()
        {
            OrgSettingsType schemaObject = new OrgSettingsType();
            schemaObject.type = this.Type;
            schemaObject.href = this.Href;
            schemaObject.AnyAttr = (XmlAttribute[])this.AnyAttr;

            // Arrays are rebuilt element by element at the same indexes, each element converted by
            // its own GetSchemaObject. A null array stays null on the schema object rather than
            // becoming an empty array.
            if (this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                    schemaObject.VCloudExtension[i] = (VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
                }
            }
            if (this.Link != null)
            {
                schemaObject.Link = new LinkType[this.Link.Length];
                for (int i = 0; i < this.Link.Length; i++)
                {
                    schemaObject.Link[i] = (LinkType)this.Link[i].GetSchemaObject();
                }
            }

            // Each section is converted only when its property is non-null. A null section leaves
            // the schema member as the new object had it, instead of failing on a GetSchemaObject
            // call.
            if (this.OrgGeneralSettings != null)
            {
                schemaObject.OrgGeneralSettings = (OrgGeneralSettingsType)this.OrgGeneralSettings.GetSchemaObject();
            }
            if (this.VAppLeaseSettings != null)
            {
                schemaObject.VAppLeaseSettings = (OrgLeaseSettingsType)this.VAppLeaseSettings.GetSchemaObject();
            }
            if (this.VAppTemplateLeaseSettings != null)
            {
                schemaObject.VAppTemplateLeaseSettings = (OrgVAppTemplateLeaseSettingsType)this.VAppTemplateLeaseSettings.GetSchemaObject();
            }
            if (this.OrgLdapSettings != null)
            {
                schemaObject.OrgLdapSettings = (OrgLdapSettingsType)this.OrgLdapSettings.GetSchemaObject();
            }
            if (this.OrgEmailSettings != null)
            {
                schemaObject.OrgEmailSettings = (OrgEmailSettingsType)this.OrgEmailSettings.GetSchemaObject();
            }
            if (this.OrgPasswordPolicySettings != null)
            {
                schemaObject.OrgPasswordPolicySettings = (OrgPasswordPolicySettingsType)this.OrgPasswordPolicySettings.GetSchemaObject();
            }
            if (this.OrgOperationLimitsSettings != null)
            {
                schemaObject.OrgOperationLimitsSettings = (OrgOperationLimitsSettingsType)this.OrgOperationLimitsSettings.GetSchemaObject();
            }
            if (this.OrgFederationSettings != null)
            {
                schemaObject.OrgFederationSettings = (OrgFederationSettingsType)this.OrgFederationSettings.GetSchemaObject();
            }

            return schemaObject;
        }

        /// <summary>
        /// Refreshes this instance in place: a GET on GetHref() is deserialized as OrgSettingsType
        /// and then passed through the same populate path the constructor uses. Only the request
        /// sits inside the try, so an exception raised while populating is not passed through
        /// ConvertException.
        /// </summary>
        public override void UpdateViewData()
        {
            OrgSettingsType schemaObject = null;
            try
            {
                schemaObject = Client.RestClient.GetForObject<OrgSettingsType>(this.GetHref());
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, Client);
            }
            this.PopulateFromSchemaObject(schemaObject, Client);
        }

        /// <summary>
        /// Sends the current property values with PUT to Href and returns a new OrgSettings built
        /// from the response body. This instance is not updated, so callers should continue with
        /// the returned object to see what the server stored.
        /// </summary>
        public OrgSettings UpdateServerData()
        {
            OrgSettingsType schemaObject = (OrgSettingsType)this.GetSchemaObject();

            // The hook receives the finished schema object before it is handed to the request
            // callback. Because the callback gets the same reference, any change the hook makes is
            // what gets written.
            BeforeUpdateServerData(schemaObject);

            // Writing the body and reading the response both use the client's registered message
            // converters, with OrgSettingsType as the declared type in each direction.
            Spring.Rest.Client.Support.HttpEntityRequestCallback requestCallback = new Spring.Rest.Client.Support.HttpEntityRequestCallback(schemaObject, typeof(OrgSettingsType), Client.RestClient.MessageConverters);
            Spring.Rest.Client.Support.MessageConverterResponseExtractor<OrgSettingsType> responseExtractor = new Spring.Rest.Client.Support.MessageConverterResponseExtractor<OrgSettingsType>(Client.RestClient.MessageConverters);
            OrgSettingsType result = null;
            try
            {
                result = Client.RestClient.Execute<OrgSettingsType>(this.Href, Spring.Http.HttpMethod.PUT, requestCallback, responseExtractor);
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, Client);
            }
            // The internal constructor populates every section from the server's returned copy,
            // not from the local values that were sent.
            OrgSettings output = new OrgSettings(result, Client);
            return output;
        }
        #region Methods
        /// <summary>
        /// Retrieves the email settings of the organization.
        /// </summary>
        /// <returns>An object containing the email settings of the organization.</returns>
        public virtual OrgEmailSettings GetEmail()
        {
            // Unlike the cached OrgEmailSettings property, this issues a new request on every
            // call, to a URL built from Href and the email segment. The cast sits inside the try,
            // so a returned view of another type also surfaces through
            // ExceptionUtil.ConvertException.
            string url = CommonUtils.BuildUrl(this.Href, "/email");
            try
            {
                return (OrgEmailSettings)Client.GetView(url);
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, Client);
            }
        }

        /// <summary>
        /// Retrieve the federation settings for this organization
        /// </summary>
        /// <returns>The organization's federation settings.</returns>
        public virtual OrgFederationSettings GetFederation()
        {
            // Uses the same request pattern as GetEmail. The returned object is separate from the
            // cached OrgFederationSettings field, which this call leaves unchanged; assign the
            // result to the property if it should be sent by UpdateServerData.
            string url = CommonUtils.BuildUrl(this.Href, "/federation");
            try
            {
                return (OrgFederationSettings)Client.GetView(url);
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, Client);
            }

        }

        /// <summary>
        /// Retrieves the general settings of an organization.
        /// </summary>
        /// <returns>A object containing the general settings of an organization.</returns>
        public virtual OrgGeneralSettings GetGeneral()
        {
            // Fetches the general section again from the server rather than returning the cached
            // OrgGeneralSettings field. Two calls therefore return two distinct objects.
            string url = CommonUtils.BuildUrl(this.Href, "/general");
            try
            {
                return (OrgGeneralSettings)Client.GetView(url);
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, Client);
            }
        }
        /// <summary>
        /// Retrieve the guest personalization settings for an organization
        /// </summary>
        /// <returns>The organization's guest personalization settings.</returns>
        public virtual OrgGuestPersonalizationSettings GetGuestPersonalizationSettings()
        {
            // This class has no cached field or property for guest personalization settings, so
            // this request is the only way to reach them from an OrgSettings view. GetSchemaObject
            // never includes them in the PUT body.
            string url = CommonUtils.BuildUrl(this.Href, "/guestPersonalizationSettings");
            try
            {
                return (OrgGuestPersonalizationSettings)Client.GetView(url);
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, Client);
            }
        }
        /// <summary>
        /// Retrieve the LDAP settings for an organization
        /// </summary>
        /// <returns>The organization's LDAP settings.</returns>
        public virtual OrgLdapSettings GetLdap()
        {
            // The warning is sent before the URL is built or any request is made, so it appears
            // even when the retrieval then fails.
            DeprecationWarningWriter.SendWarningClientSide("This operation is obsolete. It will be removed in a future release. For alternatives compatible with future releases, check PowerCLI documentations and vCloud API documentation. The following additional information is available: since 5.1", true);

            string url = CommonUtils.BuildUrl(this.Href, "/ldap");
            try
            {
                return (OrgLdapSettings)Client.GetView(url);
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, Client);
            }
        }
        /// <summary>
        /// Retrieves the operation limit settings of an organization.
        /// </summary>
        /// <returns>A object containing the operation limit settings of the organization</returns>
        public virtual OrgOperationLimitsSettings GetOperationLimitsSettings()
        {
            // Returns a freshly fetched OrgOperationLimitsSettings. Failures from the request or
            // the cast are converted with the same client.
            string url = CommonUtils.BuildUrl(this.Href, "/operationLimitsSettings");
            try
            {
                return (OrgOperationLimitsSettings)Client.GetView(url);
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, Client);
            }
        }

        /// <summary>
        /// Retrieve the password policy settings for an organization
        /// </summary>
        /// <returns>The organization's password policy settings.</returns>
        public virtual OrgPasswordPolicySettings GetPasswordPolicy()
        {
            // Same pattern as the other getters; changes to the returned object reach the server
            // only through that object's own update path or by assigning it to
            // OrgPasswordPolicySettings before UpdateServerData.
            string url = CommonUtils.BuildUrl(this.Href, "/passwordPolicy");
            try
            {
                return (OrgPasswordPolicySettings)Client.GetView(url);
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, Client);
            }
        }
        /// <summary>
        /// Retrieve the vApp lease settings for an organization
        /// </summary>
        /// <returns>The organization's vApp lease settings.</returns>
        public virtual OrgLeaseSettings GetVAppLeaseSettings()
        {
            // The result type is OrgLeaseSettings, the same type as the VAppLeaseSettings
            // property, not the template lease class defined below.
            string url = CommonUtils.BuildUrl(this.Href, "/vAppLeaseSettings");
            try
            {
                return (OrgLeaseSettings)Client.GetView(url);
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, Client);
            }
        }
        /// <summary>
        /// Retrieve the vApp template lease settings for an organization
        /// </summary>
        /// <returns>The organization's vApp template lease settings.</returns>
        public virtual OrgVAppTemplateLeaseSettings GetVAppTemplateLeaseSettings()
        {
            // Returns the class defined below, fetched from its own sub-resource. That view can
            // update itself through its own UpdateServerData without sending the whole
            // organization settings.
            string url = CommonUtils.BuildUrl(this.Href, "/vAppTemplateLeaseSettings");
            try
            {
                return (OrgVAppTemplateLeaseSettings)Client.GetView(url);
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, Client);
            }
        }
        #endregion
    }

    /// <summary>
    /// Maps the schema's value and Specified pairs onto nullable properties. Null means the value
    /// is absent and is sent with its flag cleared; a non-null value is sent with its flag set.
    /// </summary>
    public class OrgVAppTemplateLeaseSettings : Resource
    {
        //Attribute Members
        private bool? deleteOnStorageLeaseExpirationField;
        /// <summary>
        /// Stays null until a server response has StorageLeaseSecondsSpecified set or a caller
        /// assigns it.
        /// </summary>
        private int? storageLeaseSecondsField;

        //Constructors
        internal OrgVAppTemplateLeaseSettings(OrgVAppTemplateLeaseSettingsType schemaObject, CloudClient client)
            : base((ResourceType)schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            OrgVAppTemplateLeaseSettingsType schemaObject = (OrgVAppTemplateLeaseSettingsType)schemaObjectData;
            // A cleared Specified flag leaves the field untouched rather than resetting it to
            // null.
            if (schemaObject.DeleteOnStorageLeaseExpirationSpecified)
            {
                this.deleteOnStorageLeaseExpirationField = schemaObject.DeleteOnStorageLeaseExpiration;
            }
            if (schemaObject.StorageLeaseSecondsSpecified)
            {
                this.storageLeaseSecondsField = schemaObject.StorageLeaseSeconds;
            }
            AfterUpdateFromServer();
        }

        public OrgVAppTemplateLeaseSettings(string href, CloudClient client)
            : base(href, client)
        {
        }

        public OrgVAppTemplateLeaseSettings()
            : base()
        {
        }
        public bool? DeleteOnStorageLeaseExpiration
        {
            get
            {
                return this.deleteOnStorageLeaseExpirationField;
            }
            set
            {
                this.deleteOnStorageLeaseExpirationField = value;
            }
        }
        public int? StorageLeaseSeconds
        {
            get
            {
                return this.storageLeaseSecondsField;
            }
            set
            {
                this.storageLeaseSecondsField = value;
            }
        }
        internal override object GetSchemaObject()
        {
            OrgVAppTemplateLeaseSettingsType schemaObject = new OrgVAppTemplateLeaseSettingsType();
            schemaObject.type = this.Type;
            schemaObject.href = this.Href;
            schemaObject.AnyAttr = (XmlAttribute[])this.AnyAttr;

            if (this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                    schemaObject.VCloudExtension[i] = (VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
                }
            }
            if (this.Link != null)
            {
                schemaObject.Link = new LinkType[this.Link.Length];
                for (int i = 0; i < this.Link.Length; i++)
                {
                    schemaObject.Link[i] = (LinkType)this.Link[i].GetSchemaObject();
                }
            }

            // Worked case: DeleteOnStorageLeaseExpiration = true gives the value true with its
            // flag true. Null sets only the flag to false and leaves the value member as the new
            // schema object had it.
            if (this.DeleteOnStorageLeaseExpiration != null)
            {
                schemaObject.DeleteOnStorageLeaseExpiration = (bool)this.DeleteOnStorageLeaseExpiration;
                schemaObject.DeleteOnStorageLeaseExpirationSpecified = true;
            }
            else
            {
                schemaObject.DeleteOnStorageLeaseExpirationSpecified = false;
            }
            // Example: StorageLeaseSeconds = 3600 becomes StorageLeaseSeconds 3600 with
            // StorageLeaseSecondsSpecified true. The int cast runs only inside the non-null
            // branch, so it cannot throw.
            if (this.StorageLeaseSeconds != null)
            {
                schemaObject.StorageLeaseSeconds = (int)this.StorageLeaseSeconds;
                schemaObject.StorageLeaseSecondsSpecified = true;
            }
            else
            {
                schemaObject.StorageLeaseSecondsSpecified = false;
            }

            return schemaObject;
        }

        /// <summary>
        /// Reloads this instance from GetHref() through the same populate path as the constructor.
        /// Only the GET is wrapped by ConvertException.
        /// </summary>
        public override void UpdateViewData()
        {
            OrgVAppTemplateLeaseSettingsType schemaObject = null;
            try
            {
                schemaObject = Client.RestClient.GetForObject<OrgVAppTemplateLeaseSettingsType>(this.GetHref());
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, Client);
            }
            this.PopulateFromSchemaObject(schemaObject, Client);
        }

        /// <summary>
        /// PUTs the current values to Href and returns a new view built from the response; this
        /// instance keeps its own values.
        /// </summary>
        public OrgVAppTemplateLeaseSettings UpdateServerData()
        {
            OrgVAppTemplateLeaseSettingsType schemaObject = (OrgVAppTemplateLeaseSettingsType)this.GetSchemaObject();

            BeforeUpdateServerData(schemaObject);

            Spring.Rest.Client.Support.HttpEntityRequestCallback requestCallback = new Spring.Rest.Client.Support.HttpEntityRequestCallback(schemaObject, typeof(OrgVAppTemplateLeaseSettingsType), Client.RestClient.MessageConverters);
            Spring.Rest.Client.Support.MessageConverterResponseExtractor<OrgVAppTemplateLeaseSettingsType> responseExtractor = new Spring.Rest.Client.Support.MessageConverterResponseExtractor<OrgVAppTemplateLeaseSettingsType>(Client.RestClient.MessageConverters);
            OrgVAppTemplateLeaseSettingsType result = null;
            try
            {
                result = Client.RestClient.Execute<OrgVAppTemplateLeaseSettingsType>(this.Href, Spring.Http.HttpMethod.PUT, requestCallback, responseExtractor);
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, Client);
            }
            OrgVAppTemplateLeaseSettings output = new OrgVAppTemplateLeaseSettings(result, Client);
            return output;
        }
    }
}
