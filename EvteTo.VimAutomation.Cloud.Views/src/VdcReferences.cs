/*
 * Represents a server resource that lists Vdc references, kept as an array of Reference views. It
 * can be built from a schema object, from an href alone, or empty. UpdateViewData fetches the
 * resource at its href and refills the fields through PopulateFromSchemaObject. GetSchemaObject
 * writes type, href, links, extensions and the references back into a VdcReferencesType.
 */
using System.Xml;
using EvteTo.VimAutomation.Cloud.Schema;


namespace EvteTo.VimAutomation.Cloud.Views
{
    public class VdcReferences : Resource
    {
        #region Fields
        private Reference[] _vdcReference;
        #endregion Fields
        #region Constructors
        internal VdcReferences(VdcReferencesType schemaObject, CloudClient client)
            : base((ResourceType)schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }
        #endregion Constructors

        #region Methods
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            VdcReferencesType schemaObject = (VdcReferencesType)schemaObjectData;
            // When the server sends no list, the field is cleared, so a reload drops the
            // previous references.
            if (schemaObject.VdcReference != null)
            {
                // A fresh array is built on each populate, with one converted Reference per schema
                // entry: a list of 3 entries yields a 3-element array in the same order.
                _vdcReference = new Reference[schemaObject.VdcReference.Length];
                for (int i = 0; i < schemaObject.VdcReference.Length; i++)
                {
                    _vdcReference[i] = SchemaConvertable.ConvertFromSchemaObject<Reference>(
                        schemaObject.VdcReference[i], client);

                }
            }
            else
            {
                _vdcReference = null;
            }
            AfterUpdateFromServer();
        }

        /// <summary>
        /// Passes only the href and client to the base, so the reference array stays null until
        /// UpdateViewData or the setter fills it.
        /// </summary>
        public VdcReferences(string href, CloudClient client) : base(href, client) { }
        #endregion Methods
        #region Constructors
        public VdcReferences()
            : base()
        {
        }
        #endregion Constructors
        #region Properties

        public Reference[] VdcReference
        {
            get
            {
                return _vdcReference;
            }
            set
            {
                _vdcReference = value;
            }
        }



        #endregion Properties
        #region Methods

        internal override object GetSchemaObject()
        {
            VdcReferencesType schemaObject = new VdcReferencesType();
            schemaObject.type = this.Type;
            schemaObject.href = this.Href;
            schemaObject.AnyAttr = (XmlAttribute[])AnyAttr;
            if (this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                    schemaObject.VCloudExtension[i] = (VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
                }
            }
            if (this.Link != null)
            {
                schemaObject.Link = new LinkType[this.Link.Length];
                for (int i = 0; i < this.Link.Length; i++)
                {
                    schemaObject.Link[i] = (LinkType)this.Link[i].GetSchemaObject();
                }
            }
            // Each Reference converts itself back to a ReferenceType; a null array leaves the
            // schema field null.
            if (this.VdcReference != null)
            {
                schemaObject.VdcReference = new ReferenceType[this.VdcReference.Length];
                for (int i = 0; i < this.VdcReference.Length; i++)
                {
                    schemaObject.VdcReference[i] = (ReferenceType)this.VdcReference[i].GetSchemaObject();
                }
            }
            return schemaObject;
        }

        /// <summary>
        /// Reads the resource at GetHref() as a VdcReferencesType and repopulates this same view in
        /// place. Any failure in the request goes to ExceptionUtil.ConvertException, and the
        /// exception it returns is thrown. PopulateFromSchemaObject is then never reached, so the
        /// fields keep their earlier values.
        /// </summary>
        public override void UpdateViewData()
        {
            VdcReferencesType viewData;

            try
            {
                viewData = Client.RestClient.GetForObject<VdcReferencesType>(GetHref());
            }
            catch (System.Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, Client);
            }

            PopulateFromSchemaObject(viewData, Client);
        }
        #endregion Methods
    }
}
