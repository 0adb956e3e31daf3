/*
 * Models a catalog whose publishing and sharing flags, creation date, owner, item counts, org and
 * view are either given to the full constructor or, for a stub, fetched by id on first read. Every
 * getter calls Initialize first; for a stub it asks the client's catalog service for the catalog
 * by Id and copies the first result into this instance, once only. ExtensionData then goes a step
 * further and fetches the view from the href when it is still missing after loading.
 */
using System;
using System.Linq;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using Catalog = EvteTo.VimAutomation.Cloud.Views.Catalog;
using Org = EvteTo.VimAutomation.Cloud.Types.V1.Org;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Internal model of a catalog, from its query record (and view), or as a stub known by id,
    /// href and name that is read on first use.
    /// </summary>
    internal class CatalogImpl : CIObjectImpl, CatalogInterop
    {
        internal static ApiTypeInfo ApiTypeInfo = new ApiTypeInfo(typeof(CatalogImpl), "urn:vcloud:catalog");

        private bool _isPublished;
        private bool _isShared;
        private DateTime _creationDate;
        private CIUserInterop _owner;
        private int _vAppTemplateCount;
        private int _mediaCount;
        private Org _org;
        private Catalog _extensionData;

        /// <summary>
        /// Stub known by id, href and name; read on first use.
        /// </summary>
        public CatalogImpl(string id, string href, string name, CIClient client)
            : base(id, name, null, "Catalog", href, null, client)
        {
            // Clearing the flag marks the stub, so the first getter call runs the catalog lookup.
            IsInitialized = false;
        }

        /// <summary>
        /// From the query record and, when given, the view.
        /// </summary>
        public CatalogImpl(string id, string name, string description, bool isPublished, bool isShared, DateTime creationDate, CIUserInterop owner, int vAppTemplateCount, int mediaCount, string href, string type, Org org, CIClient client, Catalog extensionData)
            : base(id, name, description, "Catalog", href, type, client)
        {
            // The full constructor does not touch IsInitialized, so it stays as the base
            // constructor set it; the view may be null and is then fetched by ExtensionData.
            _isPublished = isPublished;
            _isShared = isShared;
            _creationDate = creationDate;
            _owner = owner;
            _vAppTemplateCount = vAppTemplateCount;
            _mediaCount = mediaCount;
            _org = org;
            _extensionData = extensionData;
        }

        public bool IsPublished
        {
            get
            {
                Initialize();
                return _isPublished;
            }
        }

        public bool IsShared
        {
            get
            {
                Initialize();
                return _isShared;
            }
        }

        public DateTime CreationDate
        {
            get
            {
                Initialize();
                return _creationDate;
            }
        }

        public CIUserInterop Owner
        {
            get
            {
                Initialize();
                return _owner;
            }
        }

        public int VAppTemplateCount
        {
            get
            {
                Initialize();
                return _vAppTemplateCount;
            }
        }

        public int MediaCount
        {
            get
            {
                Initialize();
                return _mediaCount;
            }
        }

        public Org Org
        {
            get
            {
                Initialize();
                return _org;
            }
        }

        /// <summary>
        /// The view; read on first use when the object was built without it.
        /// </summary>
        public object ExtensionData
        {
            get
            {
                Initialize();
                // Initialize has already run, so base.Href is read directly. A null href gives
                // null; a fetch returning null is not remembered, so the next read tries again.
                if (_extensionData == null && base.Href != null)
                {
                    _extensionData = CIClient.ConnectivityService.ViewClient.GetView<Catalog>(base.Href);
                }
                return _extensionData;
            }
        }

        public override string Href
        {
            get
            {
                // Although a stub already has an href from its constructor, the getter still loads
                // first, so callers see the href after loading.
                Initialize();
                return base.Href;
            }
            // The setter writes the base value without loading.
            internal set { base.Href = value; }
        }

        protected override void Initialize()
        {
            if (IsInitialized)
            {
                return;
            }
            // Marked first, so reading Id and Name below gives the stub values.
            IsInitialized = true;
            // The Id goes as a one-element array; only the first catalog returned is used, and an
            // empty result makes loaded null.
            var loaded = (CatalogImpl)CIClient.CatalogService.GetCloudCatalog(new[] { Id }).FirstOrDefault();
            // With no result the stub keeps its given id, href and name, while the other fields
            // stay at their defaults (false, DateTime.MinValue, 0, null) and no later read queries
            // again.
            if (loaded != null)
            {
                Initialize(loaded);
                _isPublished = loaded._isPublished;
                _isShared = loaded._isShared;
                _creationDate = loaded._creationDate;
                _owner = loaded._owner;
                _vAppTemplateCount = loaded._vAppTemplateCount;
                _mediaCount = loaded._mediaCount;
                _org = loaded._org;
                // The loaded catalog's view may itself be null; ExtensionData then fetches it from
                // the href.
                _extensionData = loaded._extensionData;
            }
        }
    }
}
