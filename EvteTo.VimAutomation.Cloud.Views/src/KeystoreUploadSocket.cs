using System.Diagnostics.CodeAnalysis;
using System.Linq;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// Socket to which the Keystore is uploaded.
    /// </summary>
    public class KeystoreUploadSocket : FileUploadSocket
    {

        ///<summary>
        /// Constructor that takes a schema object and vCloud Director server. Used internally only.
        ///</summary>
        /// <param name="schemaObject">The underlying schema object</param>
        /// <param name="client">The vCloud Director client to use</param>
        internal KeystoreUploadSocket(KeystoreUploadSocketType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            // The base class copies the shared socket fields, including the upload location, and
            // this class adds none of its own.
            PopulateFromSchemaObject(schemaObject, client);
        }
        /// <summary>
        /// Rebuild this object from the specified schema object.
        /// </summary>
        ///
        /// <param name="schemaObjectData">
        /// schema object data. Must be of type
        /// <see cref="KeystoreUploadSocketType"/>.
        /// </param>
        /// <param name="client">The client to use to interact with the server</param>
        ///
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            // The cast is kept even though the variable is unused, so a schema object of the wrong
            // type fails with an InvalidCastException.
            KeystoreUploadSocketType keystoreUploadSocket = (KeystoreUploadSocketType)schemaObjectData;
            AfterUpdateFromServer();
        }


        /// <summary>
        /// Default constructor.
        ///</summary>
        public KeystoreUploadSocket() { }

        /// <summary>
        /// Rebuild the underlying REST schema object based on the current state of this object.
        ///</summary>
        /// <returns>The REST schema object</returns>
        internal override object GetSchemaObject()
        {
            // The initializer is empty, and each field is assigned one by one below.
            KeystoreUploadSocketType schemaObject = new KeystoreUploadSocketType
            {
            }
            ;
            schemaObject.uploadLocation = UploadLocation;
            schemaObject.AnyAttr = (System.Xml.XmlAttribute[])AnyAttr;
            if (VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new VCloudExtensionType[VCloudExtension.Length];
                for (int i = 0; i < VCloudExtension.Length; ++i)
                {
                    schemaObject.VCloudExtension[i] = (VCloudExtensionType)VCloudExtension[i].GetSchemaObject();
                }
            }
            if (Task != null)
            {
                // A pending task is written only when present, so a socket without a task has no
                // Task element.
                schemaObject.Task = (TaskType)Task.GetSchemaObject();
            }
            return schemaObject;
        }
    }
}
