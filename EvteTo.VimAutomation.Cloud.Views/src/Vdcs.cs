/*
 * Holds references to a set of Vdcs as an array of Reference views, converting each entry from and
 * back to the schema's ReferenceType. The internal constructor fills it from a VdcsType, and the
 * public one leaves the array null. GetSchemaObject also carries over extra attributes and
 * extension data.
 */
using System.Xml;
using EvteTo.VimAutomation.Cloud.Schema;


namespace EvteTo.VimAutomation.Cloud.Views
{
    public class Vdcs : VCloudExtensible
    {
        #region Fields
        private Reference[] _vdc;
        #endregion Fields
        #region Constructors
        internal Vdcs(VdcsType schemaObject, CloudClient client)
            : base((VCloudExtensibleType)schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }
        #endregion Constructors

        #region Methods
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            VdcsType schemaObject = (VdcsType)schemaObjectData;
            // With no Vdc list in the response, the previous array stays in place; a list of 2
            // entries yields a new 2-element array.
            if (schemaObject.Vdc != null)
            {
                _vdc = new Reference[schemaObject.Vdc.Length];
                for (int i = 0; i < schemaObject.Vdc.Length; i++)
                {
                    _vdc[i] = SchemaConvertable.ConvertFromSchemaObject<Reference>(
                        schemaObject.Vdc[i], client);

                }
            }
            AfterUpdateFromServer();
        }

        #endregion Methods
        #region Constructors
        public Vdcs()
            : base()
        {
        }
        #endregion Constructors
        #region Properties

        public Reference[] Vdc
        {
            get
            {
                return _vdc;
            }
            set
            {
                _vdc = value;
            }
        }



        #endregion Properties
        #region Methods

        internal override object GetSchemaObject()
        {
            VdcsType schemaObject = new VdcsType();
            schemaObject.AnyAttr = (XmlAttribute[])AnyAttr;
            if (this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                    schemaObject.VCloudExtension[i] = (VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
                }
            }
            // Every element must be non-null, because each one converts itself; a null array
            // leaves the schema field null.
            if (this.Vdc != null)
            {
                schemaObject.Vdc = new ReferenceType[this.Vdc.Length];
                for (int i = 0; i < this.Vdc.Length; i++)
                {
                    schemaObject.Vdc[i] = (ReferenceType)this.Vdc[i].GetSchemaObject();
                }
            }
            return schemaObject;
        }

        #endregion Methods
    }
}
