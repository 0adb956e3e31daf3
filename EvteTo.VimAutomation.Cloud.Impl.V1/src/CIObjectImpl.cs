using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Shared;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Base of the cloud entity models: id, name, description, href and media type, the connection
    /// they belong to, and lazy loading (a derived type clears IsInitialized and overrides
    /// Initialize to fetch its data on first read).
    /// </summary>
    internal abstract class CIObjectImpl : VersionedObjectImpl, CIObjectInterop
    {
        #region Fields
        protected string _uid;
        protected string _connectionId;
        private readonly string _typeName;
        private string _id;
        private string _name;
        private string _description;
        private string _href;
        private string _type;
        #endregion

        #region Constructor
        /// <param name="typeName">Key of the entity in its Uid, e.g. "CIVM".</param>
        /// <param name="type">Media type of the entity's view.</param>
        protected CIObjectImpl(string id, string name, string description, string typeName, string href, string type, CIClient client)
        {
            _id = id;
            _name = name;
            _description = description;
            _typeName = typeName;
            _href = href;
            _type = type;
            CIClient = (CIClientImpl)client;
            _connectionId = client.ConnectionId;
            if (id != null)
            {
                _uid = DistinguishedName.AppendRdn(_connectionId, typeName, id);
            }
            IsInitialized = true;
        }
        #endregion

        #region Properties
        protected bool IsInitialized { get; set; }

        internal CIClientImpl CIClient { get; private set; }

        public CIClient Client
        {
            get { return CIClient; }
        }

        public virtual string Id
        {
            get
            {
                Initialize();
                return _id;
            }
        }

        public virtual string Name
        {
            get { return _name; }
        }

        public virtual string Description
        {
            get
            {
                Initialize();
                return _description;
            }
        }

        public virtual string Href
        {
            get { return _href; }
            internal set { _href = value; }
        }

        internal virtual string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        internal virtual string Uid
        {
            get
            {
                if (_uid == null)
                {
                    Initialize();
                }
                return _uid;
            }
        }

        string VIObjectCore.Uid
        {
            get { return Uid; }
        }
        #endregion

        #region Lazy Initialization
        /// <summary>
        /// Loads the data of a stub; the base has nothing to load.
        /// </summary>
        protected virtual void Initialize()
        {
        }

        /// <summary>
        /// Takes the base data over from a fully loaded copy of the same entity.
        /// </summary>
        protected void Initialize(CIObjectImpl other)
        {
            _id = other._id;
            _uid = other._uid;
            _name = other._name;
            _description = other._description;
            _href = other._href;
            _type = other._type;
            IsInitialized = true;
        }
        #endregion

        public override string ToString()
        {
            return Name;
        }
    }
}
