/*
 * Holds a list of Vdc storage profile references as Reference views. PopulateFromSchemaObject
 * converts each entry of a VdcStorageProfilesType into a Reference. GetSchemaObject converts them
 * back, together with any extension data and extra attributes.
 */
using System.Xml;
using EvteTo.VimAutomation.Cloud.Schema;


namespace EvteTo.VimAutomation.Cloud.Views
{
    public class VdcStorageProfiles : VCloudExtensible
    {
        #region Fields
        private Reference[] _vdcStorageProfile;
        #endregion Fields
        #region Constructors
        internal VdcStorageProfiles(VdcStorageProfilesType schemaObject, CloudClient client)
            : base((VCloudExtensibleType)schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }
        #endregion Constructors

        #region Methods
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            VdcStorageProfilesType schemaObject = (VdcStorageProfilesType)schemaObjectData;
            // If the server sends no list, the previous array is kept as it was, not cleared.
            if (schemaObject.VdcStorageProfile != null)
            {
                // Builds one Reference per schema entry, in the same order. An empty schema array
                // gives an empty, non-null array.
                _vdcStorageProfile = new Reference[schemaObject.VdcStorageProfile.Length];
                for (int i = 0; i < schemaObject.VdcStorageProfile.Length; i++)
                {
                    _vdcStorageProfile[i] = SchemaConvertable.ConvertFromSchemaObject<Reference>(
                        schemaObject.VdcStorageProfile[i], client);

                }
            }
            AfterUpdateFromServer();
        }

        #endregion Methods
        #region Constructors
        public VdcStorageProfiles()
            : base()
        {
        }
        #endregion Constructors
        #region Properties

        public Reference[] VdcStorageProfile
        {
            get
            {
                return _vdcStorageProfile;
            }
            set
            {
                _vdcStorageProfile = value;
            }
        }



        #endregion Properties
        #region Methods

        internal override object GetSchemaObject()
        {
            VdcStorageProfilesType schemaObject = new VdcStorageProfilesType();
            schemaObject.AnyAttr = (XmlAttribute[])AnyAttr;
            if (this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                    schemaObject.VCloudExtension[i] = (VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
                }
            }
            // A null list leaves the schema field null, and an empty list gives an empty
            // ReferenceType array. Each element must be non-null, since it is asked for its own
            // schema object.
            if (this.VdcStorageProfile != null)
            {
                schemaObject.VdcStorageProfile = new ReferenceType[this.VdcStorageProfile.Length];
                for (int i = 0; i < this.VdcStorageProfile.Length; i++)
                {
                    schemaObject.VdcStorageProfile[i] = (ReferenceType)this.VdcStorageProfile[i].GetSchemaObject();
                }
            }
            return schemaObject;
        }
        #endregion Methods
    }
}
