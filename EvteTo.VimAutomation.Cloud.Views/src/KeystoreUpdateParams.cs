using System.Diagnostics.CodeAnalysis;
using System.Linq;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// Upload parameters used to update edge gateway keystore with CerfificateChain+key format.
    /// Validations are performed to verify that the file has extension .pem, the certificate
    /// and key are present and that it does not have any additional certificate/key.
    /// 
    /// </summary>
    public class KeystoreUpdateParams : FileUploadParams
    {
        ///<summary>
        /// Constructor that takes a schema object and vCloud Director server. Used internally only.
        ///</summary>
        /// <param name="schemaObject">The underlying schema object</param>
        /// <param name="client">The vCloud Director client to use</param>
        internal KeystoreUpdateParams(KeystoreUpdateParamsType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            // The base class fills in the shared upload fields, and this call adds the password.
            PopulateFromSchemaObject(schemaObject, client);
        }
        /// <summary>
        /// Rebuild this object from the specified schema object.
        /// </summary>
        ///
        /// <param name="schemaObjectData">
        /// schema object data. Must be of type
        /// <see cref="KeystoreUpdateParamsType"/>.
        /// </param>
        /// <param name="client">The client to use to interact with the server</param>
        ///
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            KeystoreUpdateParamsType keystoreUpdateParams = (KeystoreUpdateParamsType)schemaObjectData;
            // The password is copied without any check, so null or empty values pass through as
            // they are.
            _password = keystoreUpdateParams.password;
            AfterUpdateFromServer();
        }


        /// <summary>
        /// Default constructor.
        ///</summary>
        public KeystoreUpdateParams()
        {
        }

        private string _password;

        /// <summary>
        /// Gets or sets the password
        /// </summary>
        /// <remarks>
        /// Not required.
        /// Used to specify the password for the keystore file being uploaded.
        /// Only used when updating the trusted local user certificate store.
        /// 
        /// </remarks>
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
            }
        }

        /// <summary>
        /// Rebuild the underlying REST schema object based on the current state of this object.
        ///</summary>
        /// <returns>The REST schema object</returns>
        internal override object GetSchemaObject()
        {
            // The password goes straight into the initializer, and fileSize stays unspecified
            // until the check below, so a null FileSize is left out of the XML.
            KeystoreUpdateParamsType schemaObject = new KeystoreUpdateParamsType
            {
                fileSize = default(long)
                ,
                fileSizeSpecified = false,
                password = Password
            };
            if (FileSize != null)
            {
                schemaObject.fileSize = (long)FileSize;

                // Without this flag the serializer drops fileSize, even after it has been
                // assigned.
                schemaObject.fileSizeSpecified = true;

            }
            schemaObject.AnyAttr = (System.Xml.XmlAttribute[])AnyAttr;
            if (VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new VCloudExtensionType[VCloudExtension.Length];
                for (int i = 0; i < VCloudExtension.Length; ++i)
                {
                    schemaObject.VCloudExtension[i] = (VCloudExtensionType)VCloudExtension[i].GetSchemaObject();
                }
            }
            return schemaObject;
        }
    }
}
