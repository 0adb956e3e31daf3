/*
 * Describes a vendor template by a name and an id, with extension data and extra attributes
 * inherited from VCloudExtensible. PopulateFromSchemaObject copies both strings from a
 * VendorTemplateType. GetSchemaObject builds a new VendorTemplateType from the current properties.
 */
using System.Xml;
using EvteTo.VimAutomation.Cloud.Schema;


namespace EvteTo.VimAutomation.Cloud.Views
{
    public class VendorTemplate : VCloudExtensible
    {
        #region Fields
        private string _name;
        private string _id;
        #endregion Fields
        #region Constructors
        internal VendorTemplate(VendorTemplateType schemaObject, CloudClient client)
            : base((VCloudExtensibleType)schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }
        #endregion Constructors

        #region Methods
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            VendorTemplateType schemaObject = (VendorTemplateType)schemaObjectData;

            // Both strings are copied as given, so a null from the server becomes null here, and
            // nothing checks the id's format.
            _name = schemaObject.Name;
            _id = schemaObject.Id;
            AfterUpdateFromServer();
        }

        #endregion Methods
        #region Constructors
        public VendorTemplate()
            : base()
        {
        }
        #endregion Constructors
        #region Properties

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public string Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }



        #endregion Properties
        #region Methods

        internal override object GetSchemaObject()
        {
            VendorTemplateType schemaObject = new VendorTemplateType();
            schemaObject.AnyAttr = (XmlAttribute[])AnyAttr;
            // Extensions convert one by one into a new array; a null array leaves the schema field
            // null.
            if (this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                    schemaObject.VCloudExtension[i] = (VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
                }
            }
            schemaObject.Name = this.Name;
            schemaObject.Id = this.Id;
            return schemaObject;
        }
        #endregion Methods
    }
}
