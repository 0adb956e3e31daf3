/*
 * Holds a list of version strings, plus the extension data and extra attributes inherited from
 * VCloudExtensible. PopulateFromSchemaObject takes the string array from a VersionsType.
 * GetSchemaObject puts it into a new one, with extensions converted element by element.
 */
using EvteTo.VimAutomation.Cloud.Schema;
using System.Xml;

namespace EvteTo.VimAutomation.Cloud.Views
{
    public class Versions : VCloudExtensible
    {
        #region Fields
        private string[] _version;
        #endregion Fields
        #region Constructors
        internal Versions(VersionsType schemaObject, CloudClient client)
            : base((VCloudExtensibleType)schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }
        #endregion Constructors

        #region Methods
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            VersionsType schemaObject = (VersionsType)schemaObjectData;
            // The array is assigned, not copied, so it is the very instance the schema object
            // holds. A response with no list replaces any earlier array with null.
            _version = schemaObject.Version;
            AfterUpdateFromServer();
        }

        #endregion Methods
        #region Constructors
        public Versions()
            : base()
        {
        }
        #endregion Constructors
        #region Properties

        public string[] Version
        {
            get
            {
                return _version;
            }
            set
            {
                _version = value;
            }
        }



        #endregion Properties
        #region Methods

        internal override object GetSchemaObject()
        {
            VersionsType schemaObject = new VersionsType();
            schemaObject.AnyAttr = (XmlAttribute[])AnyAttr;
            if (this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                    schemaObject.VCloudExtension[i] = (VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
                }
            }
            // The same string array goes into the schema object, so later changes to its elements
            // show in both.
            schemaObject.Version = this.Version;
            return schemaObject;
        }
        #endregion Methods
    }
}
