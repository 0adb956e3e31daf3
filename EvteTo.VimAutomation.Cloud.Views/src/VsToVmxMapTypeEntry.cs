/*
 * Copies three strings, biosUuid, datastorePath and storageProfile, between the schema entry and
 * this view in both directions. The schema constructor fills the view through
 * PopulateFromSchemaObject, and GetSchemaObject builds a new schema entry from the current
 * properties.
 */
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// Represents VsToVmxMapTypeEntry.
    /// </summary>
    public class VsToVmxMapTypeEntry : SchemaConvertable
    {
        private string _biosUuid;
        private string _datastorePath;
        private string _storageProfile;

        /// <summary>
        /// The schema type shares this class's simple name, so inside the class the plain name
        /// VsToVmxMapTypeEntry means the view; the fully qualified name is needed to reach the
        /// schema type here and below.
        /// </summary>
        internal VsToVmxMapTypeEntry(EvteTo.VimAutomation.Cloud.Schema.VsToVmxMapTypeEntry schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // Base population runs first. The three strings are then copied as they are, nulls
            // included, so a reload replaces all three.
            base.PopulateFromSchemaObject(schemaObjectData, client);

            EvteTo.VimAutomation.Cloud.Schema.VsToVmxMapTypeEntry objectData = (EvteTo.VimAutomation.Cloud.Schema.VsToVmxMapTypeEntry)schemaObjectData;

            this._biosUuid = objectData.biosUuid;
            this._datastorePath = objectData.datastorePath;
            this._storageProfile = objectData.storageProfile;

            // Called only after all three fields are assigned.
            AfterUpdateFromServer();
        }

        /// <summary>
        /// This constructor creates an unpopulated instance of VsToVmxMapTypeEntry type, so that users can use the object and populate later;
        /// alternatively, use the result for CreateBlankObject method of VIAutomation cmdlets
        /// </summary>
        public VsToVmxMapTypeEntry()
        {
        }

        public string BiosUuid
        {
            get
            {
                return this._biosUuid;
            }

            set
            {
                this._biosUuid = value;
            }
        }

        public string DatastorePath
        {
            get
            {
                return this._datastorePath;
            }

            set
            {
                this._datastorePath = value;
            }
        }

        public string StorageProfile
        {
            get
            {
                return this._storageProfile;
            }

            set
            {
                this._storageProfile = value;
            }
        }

        internal override object GetSchemaObject()
        {
            // Each call returns a new schema entry, so later edits to the view do not change an
            // entry that was already built.
            EvteTo.VimAutomation.Cloud.Schema.VsToVmxMapTypeEntry schemaObject = new EvteTo.VimAutomation.Cloud.Schema.VsToVmxMapTypeEntry();
            schemaObject.storageProfile = this.StorageProfile;
            schemaObject.datastorePath = this.DatastorePath;
            schemaObject.biosUuid = this.BiosUuid;

            return schemaObject;
        }
    }
}
