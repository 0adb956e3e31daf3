/*
 * Models one datastore of the cloud, built either from its full view, kept as ExtensionData, or
 * from a query record whose capacity and space figures arrive as separate values. Both paths run
 * through the record constructor, which derives the id from the href. Every property is a plain
 * read of a field set at construction, with no lazy loading.
 */
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Internal model of a datastore of the cloud, from its view or its query record.
    /// </summary>
    internal class CIDatastoreImpl : CIObjectImpl, CIDatastoreInterop
    {
        /// <summary>
        /// Id prefix of datastores; the record constructor makes the id from this prefix plus the
        /// last segment of the href.
        /// </summary>
        internal static ApiTypeInfo ApiTypeInfo = new ApiTypeInfo(typeof(CIDatastoreImpl), "urn:vcloud:datastore");

        private Datastore _extensionData;
        private string _datastoreType;
        private decimal? _capacityGB;
        private decimal? _provisionedSpaceGB;
        private decimal? _usedSpaceGB;
        private decimal? _requestedStorageGB;
        private bool? _enabled;

        /// <summary>
        /// From the datastore's view.
        /// </summary>
        public CIDatastoreImpl(Datastore extensionData, CIClient client)
            : this(extensionData.Name, extensionData.Href, client, extensionData.Type, null, null, null, null, extensionData.Enabled)
        {
            // The view path chains with null capacity, provisioned, used and requested figures, so
            // a datastore built from its view reports those as null. ExtensionData is set only on
            // this path and stays null for query records.
            _extensionData = extensionData;
        }

        /// <summary>
        /// From a query record.
        /// </summary>
        public CIDatastoreImpl(string name, string href, CIClient client, string datastoreType, decimal? capacityGB, decimal? provisionedSpaceGB, decimal? usedSpaceGB, decimal? requestedStorageGB, bool? enabled)
            : base(IdUtil.GetIdFromUrl(href, ApiTypeInfo.IdTypeName), name, null, "CIDatastore", href, null, client)
        {
            // Description and media type go to the base as null. The type name "CIDatastore" keys
            // the Uid, which the base builds only when the derived id is not null.
            _datastoreType = datastoreType;
            _capacityGB = capacityGB;
            _provisionedSpaceGB = provisionedSpaceGB;
            _usedSpaceGB = usedSpaceGB;
            _requestedStorageGB = requestedStorageGB;
            _enabled = enabled;
        }

        public Datastore ExtensionData
        {
            get
            {
                return _extensionData;
            }
        }

        public string DatastoreType
        {
            get
            {
                return _datastoreType;
            }
        }

        public decimal? CapacityGB
        {
            get
            {
                return _capacityGB;
            }
        }

        public decimal? ProvisionedSpaceGB
        {
            get
            {
                return _provisionedSpaceGB;
            }
        }

        public decimal? UsedSpaceGB
        {
            get
            {
                return _usedSpaceGB;
            }
        }

        public decimal? RequestedStorageGB
        {
            get
            {
                return _requestedStorageGB;
            }
        }

        public bool? Enabled
        {
            get
            {
                return _enabled;
            }
        }
    }
}
