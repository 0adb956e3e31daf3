/*
 * Holds a vApp template's status, published and gold master flags, creation date, storage size,
 * catalog, owner and org VDC, all taken from the constructor and returned unchanged. Only
 * ExtensionData does extra work: it calls Initialize, then fetches the template view through the
 * client's view client from the href the first time it is read, and keeps it for later reads.
 */
using System;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Internal model of a vApp template, from its query record; the view is read on first use.
    /// </summary>
    internal class CIVAppTemplateImpl : CIObjectImpl, CIVAppTemplateInterop
    {
        /// <summary>
        /// Static, so a single instance pairs this class with its urn type name for all templates.
        /// </summary>
        internal static ApiTypeInfo ApiTypeInfo = new ApiTypeInfo(typeof(CIVAppTemplateImpl), "urn:vcloud:vapptemplate");

        private CIVAppStatus _status;
        private bool _isPublished;
        private bool _isGoldMaster;
        private DateTime _creationDate;
        private decimal _storageGB;
        private CatalogInterop _catalog;
        private CIUserInterop _owner;
        private Types.V1.OrgVdc _orgVdc;

        /// <summary>
        /// Unlike the fixed type names passed by the other constructors shown, typeName goes to the
        /// base as the caller gives it.
        /// </summary>
        public CIVAppTemplateImpl(string id, string name, string description, string typeName, string href, string type, CIClient client, CIVAppStatus status, bool isPublished, bool isGoldMaster, DateTime creationDate, decimal storageGB, CatalogInterop catalog, CIUserInterop owner, Types.V1.OrgVdc orgVdc)
            : base(id, name, description, typeName, href, type, client)
        {
            _status = status;
            _isPublished = isPublished;
            _isGoldMaster = isGoldMaster;
            _creationDate = creationDate;
            _storageGB = storageGB;
            _catalog = catalog;
            _owner = owner;
            _orgVdc = orgVdc;
        }

        public CIVAppStatus Status
        {
            get
            {
                return _status;
            }
        }

        public bool IsPublished
        {
            get
            {
                return _isPublished;
            }
        }

        public bool IsGoldMaster
        {
            get
            {
                return _isGoldMaster;
            }
        }

        public DateTime CreationDate
        {
            get
            {
                return _creationDate;
            }
        }

        public decimal StorageGB
        {
            get
            {
                return _storageGB;
            }
        }

        public CatalogInterop Catalog
        {
            get
            {
                return _catalog;
            }
        }

        public CIUserInterop Owner
        {
            get
            {
                return _owner;
            }
        }

        public Types.V1.OrgVdc OrgVdc
        {
            get
            {
                return _orgVdc;
            }
        }

        /// <summary>
        /// No constructor sets this field, so it starts null and only the ExtensionData getter
        /// fills it.
        /// </summary>
        private VAppTemplate _extensionData;

        /// <summary>
        /// The view; read on first use when the object was built without it.
        /// </summary>
        public object ExtensionData
        {
            get
            {
                Initialize();
                // base.Href is read straight from the base; with a null href nothing is fetched
                // and null is returned. A fetch that yields null leaves the field null, so the
                // next read fetches again.
                if (_extensionData == null && base.Href != null)
                {
                    _extensionData = CIClient.ConnectivityService.ViewClient.GetView<VAppTemplate>(base.Href);
                }
                return _extensionData;
            }
        }
    }
}
