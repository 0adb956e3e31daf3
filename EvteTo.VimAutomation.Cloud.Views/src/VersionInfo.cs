/*
 * Describes one version entry: the version string, a login URL, a list of media type mappings, and
 * any extra XML attributes and elements. It derives from SchemaConvertable directly, so it keeps
 * its own AnyAttr and Any fields instead of inheriting them. PopulateFromSchemaObject fills it
 * from a VersionInfoType, converting each mapping into a MediaTypeMapping view. GetSchemaObject
 * builds a new VersionInfoType, converting the mappings back while passing the XML arrays through.
 */
using System.Xml;
using EvteTo.VimAutomation.Cloud.Schema;


namespace EvteTo.VimAutomation.Cloud.Views
{
    public class VersionInfo : SchemaConvertable
    {
        #region Fields
        /// <summary>
        /// Holds attributes, and in _any elements, that have no named field. Both are read in and
        /// written back out, so they survive a round trip through this view.
        /// </summary>
        private XmlAttribute[] _anyAttr;
        private string _version;
        private string _loginUrl;
        private MediaTypeMapping[] _mediaTypeMapping;
        private XmlElement[] _any;
        #endregion Fields
        #region Constructors
        internal VersionInfo(VersionInfoType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }
        #endregion Constructors

        #region Methods
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            VersionInfoType schemaObject = (VersionInfoType)schemaObjectData;
            // The arrays of extra attributes and elements are taken by reference, not copied, so
            // the view and the schema object share the same array instances.
            _anyAttr = (XmlAttribute[])schemaObject.AnyAttr;
            _version = schemaObject.Version;
            _loginUrl = schemaObject.LoginUrl;
            // A missing mapping list keeps the earlier array, while 3 mappings give a new
            // 3-element array in the same order.
            if (schemaObject.MediaTypeMapping != null)
            {
                _mediaTypeMapping = new MediaTypeMapping[schemaObject.MediaTypeMapping.Length];
                for (int i = 0; i < schemaObject.MediaTypeMapping.Length; i++)
                {
                    _mediaTypeMapping[i] = SchemaConvertable.ConvertFromSchemaObject<MediaTypeMapping>(
                        schemaObject.MediaTypeMapping[i], client);

                }
            }
            _any = schemaObject.Any;
            AfterUpdateFromServer();
        }

        #endregion Methods
        #region Constructors
        public VersionInfo()
            : base()
        {
        }
        #endregion Constructors
        #region Properties

        public XmlAttribute[] AnyAttr
        {
            get
            {
                return _anyAttr;
            }
            set
            {
                _anyAttr = value;
            }
        }

        public string Version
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

        public string LoginUrl
        {
            get
            {
                return _loginUrl;
            }
            set
            {
                _loginUrl = value;
            }
        }

        public MediaTypeMapping[] MediaTypeMapping
        {
            get
            {
                return _mediaTypeMapping;
            }
            set
            {
                _mediaTypeMapping = value;
            }
        }

        public XmlElement[] Any
        {
            get
            {
                return _any;
            }
            set
            {
                _any = value;
            }
        }



        #endregion Properties
        #region Methods

        internal override object GetSchemaObject()
        {
            VersionInfoType schemaObject = new VersionInfoType();
            schemaObject.AnyAttr = (XmlAttribute[])AnyAttr;
            schemaObject.Version = this.Version;
            schemaObject.LoginUrl = this.LoginUrl;
            // A null mapping list stays null in the schema object. Each mapping must be non-null,
            // since it converts itself.
            if (this.MediaTypeMapping != null)
            {
                schemaObject.MediaTypeMapping = new MediaTypeMappingType[this.MediaTypeMapping.Length];
                for (int i = 0; i < this.MediaTypeMapping.Length; i++)
                {
                    schemaObject.MediaTypeMapping[i] = (MediaTypeMappingType)this.MediaTypeMapping[i].GetSchemaObject();
                }
            }
            // Any is handed over as the same array, so later changes to its elements show in both
            // objects.
            schemaObject.Any = (XmlElement[])this.Any;
            return schemaObject;
        }
        #endregion Methods
    }
}
