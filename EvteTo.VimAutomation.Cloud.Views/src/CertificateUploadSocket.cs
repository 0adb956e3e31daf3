/*
 * Wraps a certificate upload socket schema object as a view. The schema constructor fills it
 * through the population chain, and GetSchemaObject builds a new schema object from the upload
 * location, extra attributes, extensions and task.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
    using EvteTo.VimAutomation.Cloud.Schema;

    public class CertificateUploadSocket : FileUploadSocket        {

        internal CertificateUploadSocket(EvteTo.VimAutomation.Cloud.Schema.CertificateUploadSocketType schemaObject, CloudClient client) : 
            base(schemaObject, client) {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        /// <summary>
        /// Adds no fields of its own. After the base copies the inherited ones, the cast still
        /// requires a certificate upload socket schema object: any other type throws
        /// InvalidCastException before AfterUpdateFromServer runs.
        /// </summary>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            EvteTo.VimAutomation.Cloud.Schema.CertificateUploadSocketType schemaObject = ((EvteTo.VimAutomation.Cloud.Schema.CertificateUploadSocketType)(schemaObjectData));
            this.AfterUpdateFromServer();
        }
        
        public CertificateUploadSocket() {
        }
        
        internal override object GetSchemaObject() {
            EvteTo.VimAutomation.Cloud.Schema.CertificateUploadSocketType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.CertificateUploadSocketType();
            schemaObject.uploadLocation = this.UploadLocation;
            schemaObject.AnyAttr = this.AnyAttr;
            if ((this.VCloudExtension != null)) {
                schemaObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1)) {
                    schemaObject.VCloudExtension[i] = ((EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            // A null task leaves the schema Task unset.
            if ((this.Task != null)) {
                schemaObject.Task = ((EvteTo.VimAutomation.Cloud.Schema.TaskType)(this.Task.GetSchemaObject()));
            }
            return schemaObject;
        }
    }
}
