/*
 * Stores one vendor template attribute as a name, a key and a value, all plain strings, plus the
 * extension data inherited from VCloudExtensible. Reading from a VendorTemplateAttributesType and
 * writing back through GetSchemaObject both copy the three strings one to one, with no checks on
 * their content.
 */
using System.Xml;
using EvteTo.VimAutomation.Cloud.Schema;


namespace EvteTo.VimAutomation.Cloud.Views
{
    public class VendorTemplateAttributes : VCloudExtensible
    {
        #region Fields
        private string _name;
        private string _key;
        private string _value;
        #endregion Fields
        #region Constructors
        internal VendorTemplateAttributes(VendorTemplateAttributesType schemaObject, CloudClient client)
            : base((VCloudExtensibleType)schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Base fields are filled first. Then the three strings replace any earlier values, even
        /// with null. AfterUpdateFromServer runs only after all three are set.
        /// </summary>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            VendorTemplateAttributesType schemaObject = (VendorTemplateAttributesType)schemaObjectData;

            _name = schemaObject.Name;
            _key = schemaObject.Key;
            _value = schemaObject.Value;
            AfterUpdateFromServer();
        }

        #endregion Methods
        #region Constructors
        public VendorTemplateAttributes()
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

        public string Key
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
            }
        }

        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }



        #endregion Properties
        #region Methods

        internal override object GetSchemaObject()
        {
            VendorTemplateAttributesType schemaObject = new VendorTemplateAttributesType();
            // Extra attributes are passed through as the same array, while extensions are rebuilt
            // element by element.
            schemaObject.AnyAttr = (XmlAttribute[])AnyAttr;
            if (this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                    schemaObject.VCloudExtension[i] = (VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
                }
            }
            schemaObject.Name = this.Name;
            schemaObject.Key = this.Key;
            schemaObject.Value = this.Value;
            return schemaObject;
        }
        #endregion Methods
    }
}
