/*
 * Wraps the server's answer to a trust store upload as a FileUploadSocket, which carries an upload
 * location and an optional task. Data arrives through the internal constructor and
 * PopulateFromSchemaObject. GetSchemaObject rebuilds a VcTrustStoreUploadSocketType from the
 * inherited properties.
 */
using System.Xml;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    public class VcTrustStoreUploadSocket : FileUploadSocket
    {
        #region Constructors
        internal VcTrustStoreUploadSocket(VcTrustStoreUploadSocketType schemaObject, CloudClient client)
            : base((FileUploadSocketType)schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }
        #endregion Constructors
        #region Methods
        /// <summary>
        /// Adds no fields of its own. The cast throws InvalidCastException when the data is not a
        /// VcTrustStoreUploadSocketType, before AfterUpdateFromServer runs.
        /// </summary>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            VcTrustStoreUploadSocketType schemaObject = (VcTrustStoreUploadSocketType)schemaObjectData;
            AfterUpdateFromServer();
        }

        #endregion Methods

        #region Constructors
        public VcTrustStoreUploadSocket()
            : base()
        {
        }
        #endregion Constructors
        
        #region Methods
        internal override object GetSchemaObject()
        {
            VcTrustStoreUploadSocketType schemaObject = new VcTrustStoreUploadSocketType();
            schemaObject.uploadLocation = this.UploadLocation;
            schemaObject.AnyAttr = (XmlAttribute[])AnyAttr;
            if (this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                    schemaObject.VCloudExtension[i] = (VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
                }
            }
            // Task is converted only when present; without it, the schema object's Task stays
            // null.
            if (this.Task != null)
            {
                schemaObject.Task = (TaskType)this.Task.GetSchemaObject();
            }
            return schemaObject;
        }
        #endregion Methods
    }
}
