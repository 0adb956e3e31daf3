/*
 * Holds the parameters for updating a trust store as a file upload: a type string and a password,
 * on top of the upload fields inherited from FileUploadParams. The internal constructor fills it
 * from a server schema object through PopulateFromSchemaObject. The public constructor starts
 * empty, for filling through the properties. GetSchemaObject turns the view back into a
 * VcTrustStoreUpdateParamsType.
 */
using System.Xml;
using EvteTo.VimAutomation.Cloud.Schema;


namespace EvteTo.VimAutomation.Cloud.Views
{
    public class VcTrustStoreUpdateParams : FileUploadParams
    {
        #region Fields
        private string _type;
        private string _password;
        #endregion Fields
        #region Constructors
        /// <summary>
        /// Runs the base constructor with the object cast to its base schema type, then copies the
        /// type and password from the same object.
        /// </summary>
        internal VcTrustStoreUpdateParams(VcTrustStoreUpdateParamsType schemaObject, CloudClient client)
            : base((FileUploadParamsType)schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Lets the base class fill the inherited fields first, then casts; any other schema type
        /// throws InvalidCastException here. AfterUpdateFromServer runs last, once both fields hold
        /// the new values.
        /// </summary>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            VcTrustStoreUpdateParamsType schemaObject = (VcTrustStoreUpdateParamsType)schemaObjectData;

            _type = schemaObject.type;
            _password = schemaObject.password;
            AfterUpdateFromServer();
        }
        #endregion Methods
        #region Constructors
        public VcTrustStoreUpdateParams()
            : base()
        {
        }
        #endregion Constructors
        #region Properties

        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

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



        #endregion Properties
        #region Methods

        internal override object GetSchemaObject()
        {
            VcTrustStoreUpdateParamsType schemaObject = new VcTrustStoreUpdateParamsType();
            // The nullable FileSize maps onto fileSize plus its fileSizeSpecified flag. For
            // example, FileSize 2048 gives fileSize 2048 with the flag true, while null sets only
            // the flag, to false.
            if (this.FileSize != null)
            {
                schemaObject.fileSize = this.FileSize.Value;
                schemaObject.fileSizeSpecified = true;
            }
            else
            {
                schemaObject.fileSizeSpecified = false;
            }
            schemaObject.type = this.Type;
            schemaObject.password = this.Password;
            schemaObject.AnyAttr = (XmlAttribute[])AnyAttr;
            // Each extension converts itself into a new array in the same order; a null array
            // leaves the schema field null.
            if (this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                    schemaObject.VCloudExtension[i] = (VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
                }
            }
            return schemaObject;
        }
        #endregion Methods
    }
}
