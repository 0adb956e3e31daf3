/*
 * Maps an organization's LDAP connection settings between CustomOrgLdapSettingsType and a view
 * object with settable properties. PopulateFromSchemaObject copies the host, port, search bases,
 * credentials and connector fields directly. It converts the user and group attribute objects
 * through SchemaConvertable.ConvertFromSchemaObject and keeps the three optional flags as nullable
 * bools, using the schema's Specified members. GetSchemaObject reverses this into a new schema
 * object and also writes the inherited AnyAttr and VCloudExtension values; each nullable flag is
 * marked as specified only when it has a value.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using System.Xml;

namespace EvteTo.VimAutomation.Cloud.Views
{
    public class CustomOrgLdapSettings : VCloudExtensible
    {

        private string _hostName;
        /// <summary>
        /// Plain int with no Specified flag, so it is always sent and is 0 on a
        /// parameterless-constructed object; no range check is done here.
        /// </summary>
        private int _port;
        /// <summary>
        /// Null when the schema's IsSslSpecified was false or the value was never set.
        /// </summary>
        private System.Nullable<bool> _isSsl;
        private System.Nullable<bool> _isSslAcceptAll;
        private string _realm;
        private string _searchBase;
        private string _userName;
        /// <summary>
        /// Kept and sent as an ordinary string, exactly as received or assigned.
        /// </summary>
        private string _password;
        private string _authenticationMechanism;
        private string _groupSearchBase;
        /// <summary>
        /// Non-nullable, so it is always sent, whether or not GroupSearchBase is set.
        /// </summary>
        private bool _isGroupSearchBaseEnabled;
        private string _connectorType;
        /// <summary>
        /// Nested attribute mappings converted from their schema types; GetSchemaObject skips them
        /// when they are null.
        /// </summary>
        private OrgLdapUserAttributes _userAttributes;
        private OrgLdapGroupAttributes _groupAttributes;
        private System.Nullable<bool> _useExternalKerberos;
        /// <summary>
        /// Wraps a schema object from the server: the base constructor runs first, then this
        /// class's fields are filled from the same object.
        /// </summary>
        internal CustomOrgLdapSettings(CustomOrgLdapSettingsType schemaObject, CloudClient client)
            : 
                base(schemaObject, client)
        {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // Inherited fields are filled before this class's own fields.
            base.PopulateFromSchemaObject(schemaObjectData, client);
            // Throws InvalidCastException for any type other than CustomOrgLdapSettingsType.
            CustomOrgLdapSettingsType schemaObject = ((CustomOrgLdapSettingsType)(schemaObjectData));
            this._hostName = schemaObject.HostName;
            // Copied unconditionally, since no Specified flag is read for it; an absent port
            // arrives as whatever value the schema object holds.
            this._port = schemaObject.Port;
            // An optional flag is taken only when its Specified member is true; otherwise the
            // field keeps its previous value, which is null on a new object.
            if ((schemaObject.IsSslSpecified == true))
            {
                this._isSsl = new System.Nullable<bool>(schemaObject.IsSsl);
            }
            if ((schemaObject.IsSslAcceptAllSpecified == true))
            {
                this._isSslAcceptAll = new System.Nullable<bool>(schemaObject.IsSslAcceptAll);
            }
            this._realm = schemaObject.Realm;
            this._searchBase = schemaObject.SearchBase;
            this._userName = schemaObject.UserName;
            // Copied as-is; no transformation is applied in either direction.
            this._password = schemaObject.Password;
            this._authenticationMechanism = schemaObject.AuthenticationMechanism;
            this._groupSearchBase = schemaObject.GroupSearchBase;
            this._isGroupSearchBaseEnabled = schemaObject.IsGroupSearchBaseEnabled;
            this._connectorType = schemaObject.ConnectorType;
            this._userAttributes = SchemaConvertable.ConvertFromSchemaObject<OrgLdapUserAttributes>(schemaObject.UserAttributes, client);
            this._groupAttributes = SchemaConvertable.ConvertFromSchemaObject<OrgLdapGroupAttributes>(schemaObject.GroupAttributes, client);
            if ((schemaObject.UseExternalKerberosSpecified == true))
            {
                this._useExternalKerberos = new System.Nullable<bool>(schemaObject.UseExternalKerberos);
            }
            // Called last, so it sees every field assigned.
            this.AfterUpdateFromServer();
        }
        /// <summary>
        /// For building settings by hand: strings and nested objects start null, Port starts at 0
        /// and IsGroupSearchBaseEnabled starts false.
        /// </summary>
        public CustomOrgLdapSettings()
        {
        }
        public string HostName
        {
            get
            {
                return this._hostName;
            }
            set
            {
                this._hostName = value;
            }
        }
        /// <summary>
        /// The setter accepts any int.
        /// </summary>
        public int Port
        {
            get
            {
                return this._port;
            }
            set
            {
                this._port = value;
            }
        }
        /// <summary>
        /// Null here makes GetSchemaObject set IsSslSpecified false; IsSslAcceptAll and
        /// UseExternalKerberos work the same way.
        /// </summary>
        public System.Nullable<bool> IsSsl
        {
            get
            {
                return this._isSsl;
            }
            set
            {
                this._isSsl = value;
            }
        }
        public System.Nullable<bool> IsSslAcceptAll
        {
            get
            {
                return this._isSslAcceptAll;
            }
            set
            {
                this._isSslAcceptAll = value;
            }
        }
        public string Realm
        {
            get
            {
                return this._realm;
            }
            set
            {
                this._realm = value;
            }
        }
        public string SearchBase
        {
            get
            {
                return this._searchBase;
            }
            set
            {
                this._searchBase = value;
            }
        }
        public string UserName
        {
            get
            {
                return this._userName;
            }
            set
            {
                this._userName = value;
            }
        }
        /// <summary>
        /// Returned and stored as plain text.
        /// </summary>
        public string Password
        {
            get
            {
                return this._password;
            }
            set
            {
                this._password = value;
            }
        }
        public string AuthenticationMechanism
        {
            get
            {
                return this._authenticationMechanism;
            }
            set
            {
                this._authenticationMechanism = value;
            }
        }
        public string GroupSearchBase
        {
            get
            {
                return this._groupSearchBase;
            }
            set
            {
                this._groupSearchBase = value;
            }
        }
        public bool IsGroupSearchBaseEnabled
        {
            get
            {
                return this._isGroupSearchBaseEnabled;
            }
            set
            {
                this._isGroupSearchBaseEnabled = value;
            }
        }
        public string ConnectorType
        {
            get
            {
                return this._connectorType;
            }
            set
            {
                this._connectorType = value;
            }
        }
        /// <summary>
        /// Returned by reference, so changes made to the nested object show up in the next
        /// GetSchemaObject call.
        /// </summary>
        public OrgLdapUserAttributes UserAttributes
        {
            get
            {
                return this._userAttributes;
            }
            set
            {
                this._userAttributes = value;
            }
        }
        public OrgLdapGroupAttributes GroupAttributes
        {
            get
            {
                return this._groupAttributes;
            }
            set
            {
                this._groupAttributes = value;
            }
        }
        public System.Nullable<bool> UseExternalKerberos
        {
            get
            {
                return this._useExternalKerberos;
            }
            set
            {
                this._useExternalKerberos = value;
            }
        }
        /// <summary>
        /// Creates a fresh CustomOrgLdapSettingsType from the current property values on each call.
        /// </summary>
        internal override object GetSchemaObject()
        {
            CustomOrgLdapSettingsType schemaObject = new CustomOrgLdapSettingsType();
            ((VCloudExtensibleType)(schemaObject)).AnyAttr = ((System.Xml.XmlAttribute[])(this.AnyAttr));
            // Extensions are converted one at a time; a null array is not written.
            if ((this.VCloudExtension != null))
            {
                ((VCloudExtensibleType)(schemaObject)).VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1))
                {
                    ((VCloudExtensibleType)(schemaObject)).VCloudExtension[i] = ((VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            // Strings and the two plain fields are copied directly, including null strings and a
            // Port of 0.
            schemaObject.HostName = this.HostName;
            schemaObject.Port = this.Port;
            // Example: IsSsl = true gives IsSsl true and IsSslSpecified true, while IsSsl = null
            // sets only IsSslSpecified to false.
            if ((this.IsSsl.HasValue == true))
            {
                schemaObject.IsSsl = this.IsSsl.Value;
                schemaObject.IsSslSpecified = true;
            }
            else
            {
                schemaObject.IsSslSpecified = false;
            }
            if ((this.IsSslAcceptAll.HasValue == true))
            {
                schemaObject.IsSslAcceptAll = this.IsSslAcceptAll.Value;
                schemaObject.IsSslAcceptAllSpecified = true;
            }
            else
            {
                schemaObject.IsSslAcceptAllSpecified = false;
            }
            schemaObject.Realm = this.Realm;
            schemaObject.SearchBase = this.SearchBase;
            schemaObject.UserName = this.UserName;
            schemaObject.Password = this.Password;
            schemaObject.AuthenticationMechanism = this.AuthenticationMechanism;
            schemaObject.GroupSearchBase = this.GroupSearchBase;
            schemaObject.IsGroupSearchBaseEnabled = this.IsGroupSearchBaseEnabled;
            schemaObject.ConnectorType = this.ConnectorType;
            // Nested objects are converted only when present; otherwise the schema members are
            // left unset.
            if ((this.UserAttributes != null))
            {
                schemaObject.UserAttributes = ((OrgLdapUserAttributesType)(this.UserAttributes.GetSchemaObject()));
            }
            if ((this.GroupAttributes != null))
            {
                schemaObject.GroupAttributes = ((OrgLdapGroupAttributesType)(this.GroupAttributes.GetSchemaObject()));
            }
            // Uses the same value-plus-flag mapping as IsSsl.
            if ((this.UseExternalKerberos.HasValue == true))
            {
                schemaObject.UseExternalKerberos = this.UseExternalKerberos.Value;
                schemaObject.UseExternalKerberosSpecified = true;
            }
            else
            {
                schemaObject.UseExternalKerberosSpecified = false;
            }
            return schemaObject;
        }
    }
}
