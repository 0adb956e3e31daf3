using Spring.Rest.Client;
using Spring.Rest.Client.Support;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// A kerberos setting.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Represents a kerberos setting that can be specified on
    /// an edge gateway. The setting specifies the allowed realms and Active Directory settings.
    /// </para>
    /// </remarks>
    /// 
    public class KerberosSettings : Resource
    {

        ///<summary>
        /// Constructor that takes a schema object and vCloud Director server. Used internally only.
        ///</summary>
        /// <param name="schemaObject">The underlying schema object</param>
        /// <param name="client">The vCloud Director client to use</param>
        internal KerberosSettings(KerberosSettingsType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            // The base constructor has already copied the shared fields, and this call copies the
            // Kerberos fields on top of them, so the object is complete once the constructor
            // returns.
            PopulateFromSchemaObject(schemaObject, client);
        }
        /// <summary>
        /// Rebuild this object from the specified schema object.
        /// </summary>
        ///
        /// <param name="schemaObjectData">
        /// schema object data. Must be of type
        /// <see cref="KerberosSettingsType"/>.
        /// </param>
        /// <param name="client">The client to use to interact with the server</param>
        ///
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            KerberosSettingsType settings = (KerberosSettingsType)schemaObjectData;
            // When the flag is absent from the XML, the current value is kept rather than cleared,
            // so a reload never sets AllowLowerCaseRealms back to null.
            if (settings.allowLowerCaseRealmsSpecified)
            {
                _allowLowerCaseRealms = settings.allowLowerCaseRealms;
            }
            // When the Realm element is missing, the previous array is kept, so a reload over an
            // existing object can leave old realms in place.
            if (settings.Realm != null)
            {
                _realm = new Realm[settings.Realm.Length];
                for (int i = 0; i < settings.Realm.Length; i++)
                {
                    // Each realm is wrapped through the common converter, so it carries the same
                    // client as this object.
                    _realm[i] = SchemaConvertable.ConvertFromSchemaObject<Realm>(settings.Realm[i], client);
                }
            }
            // This runs last, after every field has been copied, so it sees the fully reloaded
            // state.
            AfterUpdateFromServer();
        }


        /// <summary>
        /// Constructor that takes a url associated with the resource and
        /// the client object through which the server can be interacted with.
        ///</summary>
        public KerberosSettings(string href, CloudClient client)
            :
            base(href, client)
        {
        }

        /// <summary>
        /// Default constructor.
        ///</summary>
        public KerberosSettings()
        {
        }

        private Nullable<bool> _allowLowerCaseRealms;

        /// <summary>
        /// Gets or sets the allowLowerCaseRealms
        /// </summary>
        /// <remarks>
        /// <para>
        /// Flag to choose if users can authenticate using kerberos with realm specified in lowercase.
        /// by default this flag is set.
        /// </para>
        /// <para>When specified on input allowLowerCaseRealms overrides the kerberos settings global setting.</para>
        /// </remarks>
        public Nullable<bool> AllowLowerCaseRealms
        {
            get
            {
                return _allowLowerCaseRealms;
            }
            set
            {
                _allowLowerCaseRealms = value;
            }
        }

        private Realm[] _realm;

        /// <summary>
        /// Gets or sets the realm
        /// </summary>
        /// <remarks>
        /// The realm.
        /// </remarks>
        public Realm[] Realm
        {
            get
            {
                return _realm;
            }
            set
            {
                _realm = value;
            }
        }

        /// <summary>
        /// Rebuild the underlying REST schema object based on the current state of this object.
        ///</summary>
        /// <returns>The REST schema object</returns>
        internal override object GetSchemaObject()
        {
            // The schema object starts with the flag marked unspecified, so a null
            // AllowLowerCaseRealms is left out of the XML instead of being sent as false.
            KerberosSettingsType schemaObject = new KerberosSettingsType
            {
                Realm = null,
                allowLowerCaseRealms = default(Boolean)
                ,
                allowLowerCaseRealmsSpecified = false
            };
            if (AllowLowerCaseRealms != null)
            {
                schemaObject.allowLowerCaseRealms = (Boolean)AllowLowerCaseRealms;

                // The serializer writes allowLowerCaseRealms only when this is true, so both
                // assignments must stay together.
                schemaObject.allowLowerCaseRealmsSpecified = true;

            }
            schemaObject.type = Type;
            schemaObject.href = Href;
            // The stored attributes are cast straight back, so any unknown XML attributes read
            // from the server are sent back unchanged.
            schemaObject.AnyAttr = (System.Xml.XmlAttribute[])AnyAttr;
            if (VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new VCloudExtensionType[VCloudExtension.Length];
                for (int i = 0; i < VCloudExtension.Length; ++i)
                {
                    schemaObject.VCloudExtension[i] = (VCloudExtensionType)VCloudExtension[i].GetSchemaObject();
                }
            }
            if (Link != null)
            {
                schemaObject.Link = new LinkType[Link.Length];
                for (int i = 0; i < Link.Length; ++i)
                {
                    schemaObject.Link[i] = (LinkType)Link[i].GetSchemaObject();
                }
            }
            if (Realm != null)
            {
                schemaObject.Realm = new RealmType[Realm.Length];
                for (int i = 0; i < Realm.Length; ++i)
                {
                    schemaObject.Realm[i] = (RealmType)Realm[i].GetSchemaObject();
                }
            }
            return schemaObject;
        }

        /// <summary>
        /// Refreshes the resource from the server.
        ///</summary>
        /// <exception cref="System.Exception">Thrown if an error occurs</exception>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override void UpdateViewData()
        {
            KerberosSettingsType schemaType;
            try
            {
                // The GET uses the stored href, so an object made with the default constructor has
                // no address to reload from.
                schemaType = Client.RestClient.GetForObject<KerberosSettingsType>(GetHref());
            }
            catch (Exception ex)
            {
                // Any failure, transport or parse, is rethrown in the client's exception form, and
                // the current fields are left untouched.
                throw ExceptionUtil.ConvertException(ex, Client);
            }
            // The object is repopulated only after the read succeeds, so a failed refresh never
            // leaves it half updated.
            PopulateFromSchemaObject(schemaType, Client);
        }

        /// <summary>
        /// Updates the underlying object on the server with this object.
        /// </summary>
        ///
        /// <returns>
        /// The Kerberos settings object.
        /// </returns>
        ///
        /// <exception cref="System.Exception">Thrown when an error occurs.</exception>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public KerberosSettings UpdateServerData()
        {
            KerberosSettingsType schemaObject = (KerberosSettingsType)GetSchemaObject();
            // This hook sees the outgoing schema object after it is built and before it is
            // serialized, so changes made there are what the PUT sends.
            BeforeUpdateServerData(schemaObject);

            HttpEntityRequestCallback callback = new HttpEntityRequestCallback(
                schemaObject,
                typeof(KerberosSettingsType),
                Client.RestClient.MessageConverters);

            MessageConverterResponseExtractor<KerberosSettingsType> extractor =
                new MessageConverterResponseExtractor<KerberosSettingsType>(Client.RestClient.MessageConverters);

            KerberosSettingsType schemaType;
            try
            {
                // A PUT to Href replaces the server's settings with this object's state, and the
                // response body is parsed as the updated settings.
                schemaType = Client.RestClient.Execute(
                    Href,
                    Spring.Http.HttpMethod.PUT,
                    callback,
                    extractor);
            }
            catch (Exception ex)
            {
                 throw ExceptionUtil.ConvertException(ex, Client);
            }
            // A new wrapper is returned and this instance is not refreshed, so callers must use
            // the return value to see what the server kept.
            return new KerberosSettings(schemaType, Client);
        }
    }
}
