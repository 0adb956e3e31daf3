using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// Represents VSphereWebClientUrlType.
    /// </summary>
    public class VSphereWebClientUrl : SchemaConvertable
    {
        private string _uRL;

        /// <summary>
        /// Used when converting nested wire data; this type has no URL-based constructor and no
        /// reload method.
        /// </summary>
        internal VSphereWebClientUrl(VSphereWebClientUrlType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// The URL is always overwritten, so if the wire data leaves it out it becomes null.
        /// </summary>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);

            VSphereWebClientUrlType objectData = (VSphereWebClientUrlType)schemaObjectData;

            this._uRL = objectData.URL;

            AfterUpdateFromServer();
        }
        
        /// <summary>
        /// This constructor creates an unpopulated instance of VSphereWebClientUrl type, so that users can use the object and populate later;
        /// alternatively, use the result for CreateBlankObject method of VIAutomation cmdlets
        /// </summary>
        public VSphereWebClientUrl()
        {
        }

        public string URL
        {
            get
            {
                return this._uRL;
            }

            set
            {
                this._uRL = value;
            }
        }

        /// <summary>
        /// Only the URL is copied; the value is passed through unchanged and is not checked.
        /// </summary>
        internal override object GetSchemaObject()
        {
            VSphereWebClientUrlType schemaObject = new VSphereWebClientUrlType();
            schemaObject.URL = this.URL;

            return schemaObject;
        }
    }
}
