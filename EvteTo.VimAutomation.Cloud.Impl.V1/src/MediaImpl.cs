/*
 * Holds a catalog media item as values fixed at construction: the constructor copies its arguments
 * into private fields, and each property returns one field as is with no lookup on the server, so
 * the object does not change after it is built.
 */
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Types.V1;
using MediaType = EvteTo.VimAutomation.Cloud.Types.V1.MediaType;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Internal model of a media (ISO or floppy image) of a catalog, from its query record.
    /// </summary>
    internal class MediaImpl : CIObjectImpl, MediaInterop
    {
        /// <summary>
        /// Pairs this class with the id type "urn:vcloud:media"; OrgImpl passes such an IdTypeName
        /// to IdUtil.GetIdFromUrl, which appends the last segment of an href.
        /// </summary>
        internal static ApiTypeInfo ApiTypeInfo = new ApiTypeInfo(typeof(MediaImpl), "urn:vcloud:media");

        private string _status;
        private bool _isPublished;
        private decimal _storageMB;
        private Catalog _catalog;
        private CIUserInterop _owner;
        private MediaType _mediaType;
        private OrgVdc _orgVdc;

        /// <summary>
        /// The first seven arguments go to CIObjectImpl, and the rest are stored without checks, so
        /// a null catalog, owner or vDC is kept and returned as null.
        /// </summary>
        public MediaImpl(string id, string name, string description, string typeName, string href, string type, CIClient client, string status, bool isPublished, decimal storageMB, Catalog catalog, CIUserInterop owner, MediaType mediaType, OrgVdc orgVdc)
            : base(id, name, description, typeName, href, type, client)
        {
            _status = status;
            _isPublished = isPublished;
            _storageMB = storageMB;
            _catalog = catalog;
            _owner = owner;
            _mediaType = mediaType;
            _orgVdc = orgVdc;
        }

        public string Status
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

        public decimal StorageMB
        {
            get
            {
                return _storageMB;
            }
        }

        public Catalog Catalog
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

        public MediaType MediaType
        {
            get
            {
                return _mediaType;
            }
        }

        public OrgVdc OrgVdc
        {
            get
            {
                return _orgVdc;
            }
        }
    }
}
