/*
 * Converts storage profile data between the schema type VMWStorageProfileType and an editable view
 * object. The schema constructor fills the view through PopulateFromSchemaObject, which runs the
 * base population, copies this type's fields and then calls AfterUpdateFromServer. GetSchemaObject
 * goes the other way, building a fresh schema object from the current property values. Optional
 * numbers travel in the schema as a value plus a Specified flag and in the view as nullable
 * doubles.
 */
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// Represents VMWStorageProfileType.
    /// </summary>
    public class VMWStorageProfile : VCloudExtensible
    {
        private string _name;
        private string _moRef;
        private string _vimObjectType;
        /// <summary>
        /// Null means the figure was not given; GetSchemaObject turns null into a false Specified
        /// flag and a value into a true one.
        /// </summary>
        private double? _freeStorageMb;
        private double? _totalStorageMb;
        private VimObjectRefs _dataStoreRefs;

        internal VMWStorageProfile(VMWStorageProfileType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // Inherited fields are populated first, before the fields of this type are copied.
            base.PopulateFromSchemaObject(schemaObjectData, client);

            VMWStorageProfileType objectData = (VMWStorageProfileType)schemaObjectData;

            this._name = objectData.name;
            this._moRef = objectData.MoRef;
            this._vimObjectType = objectData.VimObjectType;
            // The storage figures are copied only when their Specified flag is set; otherwise the
            // field keeps its current value, which is null on a newly constructed object.
            if (objectData.FreeStorageMbSpecified)
            {
                this._freeStorageMb = objectData.FreeStorageMb;
            }

            if (objectData.TotalStorageMbSpecified)
            {
                this._totalStorageMb = objectData.TotalStorageMb;
            }

            // The nested datastore reference list is converted into its own view type using the
            // same client.
            this._dataStoreRefs = SchemaConvertable.ConvertFromSchemaObject<VimObjectRefs>(objectData.DataStoreRefs, client);

            // Called only after every field above is assigned, so it sees the complete object.
            AfterUpdateFromServer();
        }

        /// <summary>
        /// This constructor creates an unpopulated instance of VMWStorageProfile type, so that users can use the object and populate later;
        /// alternatively, use the result for CreateBlankObject method of VIAutomation cmdlets
        /// </summary>
        public VMWStorageProfile()
        {
        }

        /// <summary>
        /// Gets or Sets Name value
        /// </summary>
        public string Name
        {
            get
            {
                return this._name;
            }

            set
            {
                this._name = value;
            }
        }

        /// <summary>
        /// Gets or Sets MoRef value
        /// </summary>
        public string MoRef
        {
            get
            {
                return this._moRef;
            }

            set
            {
                this._moRef = value;
            }
        }

        /// <summary>
        /// Gets or Sets VimObjectType value
        /// </summary>
        public string VimObjectType
        {
            get
            {
                return this._vimObjectType;
            }

            set
            {
                this._vimObjectType = value;
            }
        }

        /// <summary>
        /// Gets or Sets FreeStorageMb value
        /// </summary>
        public double? FreeStorageMb
        {
            get
            {
                return this._freeStorageMb;
            }

            set
            {
                this._freeStorageMb = value;
            }
        }

        /// <summary>
        /// Gets or Sets TotalStorageMb value
        /// </summary>
        public double? TotalStorageMb
        {
            get
            {
                return this._totalStorageMb;
            }

            set
            {
                this._totalStorageMb = value;
            }
        }

        /// <summary>
        /// Gets or Sets DataStoreRefs object
        /// </summary>
        public VimObjectRefs DataStoreRefs
        {
            get
            {
                return this._dataStoreRefs;
            }

            set
            {
                this._dataStoreRefs = value;
            }
        }

        /// <summary>
        /// Builds a new schema object on each call, so edits to the view reach the schema only when
        /// this is called. Of the inherited values, only name, AnyAttr and the extensions are
        /// copied. Extensions and datastore references are converted through their own
        /// GetSchemaObject.
        /// </summary>
        internal override object GetSchemaObject()
        {
            VMWStorageProfileType schemaObject = new VMWStorageProfileType();
            schemaObject.name = this.Name;
            schemaObject.AnyAttr = this.AnyAttr;

            if (this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                    schemaObject.VCloudExtension[i] = (VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
                }
            }

            schemaObject.MoRef = this.MoRef;
            schemaObject.VimObjectType = this.VimObjectType;
            // Example: a FreeStorageMb of 2048.0 gives FreeStorageMb 2048 with
            // FreeStorageMbSpecified true; null gives Specified false and leaves the number at its
            // default.
            if (this.FreeStorageMb.HasValue)
            {
                schemaObject.FreeStorageMb = this.FreeStorageMb.Value;
                schemaObject.FreeStorageMbSpecified = true;
            }
            else
            {
                schemaObject.FreeStorageMbSpecified = false;
            }

            if (this.TotalStorageMb.HasValue)
            {
                schemaObject.TotalStorageMb = this.TotalStorageMb.Value;
                schemaObject.TotalStorageMbSpecified = true;
            }
            else
            {
                schemaObject.TotalStorageMbSpecified = false;
            }

            if (this.DataStoreRefs != null)
            {
                // The schema form of DataStoreRefs is an array of VimObjectRefType, hence the
                // array cast; when DataStoreRefs is null, the schema field is left unset.
                schemaObject.DataStoreRefs = (VimObjectRefType[])this.DataStoreRefs.GetSchemaObject();
            }

            return schemaObject;
        }
    }
}
