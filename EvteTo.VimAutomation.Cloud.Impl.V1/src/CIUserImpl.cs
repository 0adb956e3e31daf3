/*
 * Represents a cloud user that is either filled completely at construction or filled lazily from
 * the server on first property access. The lazy constructor keeps only an id or a name plus an
 * optional organization. On first access, Initialize fetches a full user from UserService, by id
 * when one is known and otherwise by name within the organization. It then copies that user's base
 * and local state into this instance through Initialize(CIUserImpl) and CopyData. A user named
 * "system" (in any letter case) skips the server and only gets Enabled set to true.
 */
using System;
using EvteTo.Vim;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Views;
using Org = EvteTo.VimAutomation.Cloud.Types.V1.Org;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    internal class CIUserImpl : CIObjectImpl, CIUserInterop
    {
        #region Fields

        /// <summary>
        /// Compared case-insensitively against the name in Initialize; a match skips the server
        /// lookup entirely.
        /// </summary>
        public static string SystemUserName = "system";

        private Int32? _deployedVMCount;
        private Int32? _deployedVMQuota;
        private String _email;
        private User _extensionData;
        private String _fullName;
        private Boolean _hasGroupRole;
        private String _im;
        private Boolean _enabled;
        private Boolean _external;
        private Boolean? _isLDapUser;
        private Boolean _locked;
        private String _ldapName;
        private Org _org;
        private String _phone;
        private Int32? _storedVMCount;
        private Int32? _storedVMQuota;
        private string _id;

        #endregion

        #region Constructor

        /// <summary>
        /// Lazy constructor: description, href and type are passed as null and filled later by
        /// Initialize.
        /// </summary>
        public CIUserImpl(string id, string name, Org organization, CIClient client)
            :
                base(id, name, null, "CIUser", null, null, client)
        {
            // A name-only user keeps _id null, and that is what makes Initialize look the user up
            // by name instead of by id.
            if (id != null)
            {
                SetId(id);
            }

            // Kept for the by-name lookup; the Org getter returns it without fetching when it is
            // non-null.
            _org = organization;

            // The user object is not initialzed from the constructor, rather it is lazily initialized on property getter
            IsInitialized = false;
        }

        /// <summary>
        /// Fully populated constructor: every field is set here and IsInitialized is true, so no
        /// getter ever contacts the server.
        /// </summary>
        public CIUserImpl(string id, string name, String description, string href, string type, CIClient client,
            String fullName, Boolean enabled, Int32? deployedVmCount, Int32? deployedVmQuota, Int32? storedVmCount, Int32? storedVmQuota,
            Boolean? isLDapUser, String email, String phone, String im, Boolean locked, String ldapName,
            Boolean external, Boolean hasGroupRole, Org organization, User extensionData)
            : base(id, name, description, "CIUser", href, type, client)
        {
            _fullName = fullName;
            _enabled = enabled;
            _deployedVMCount = deployedVmCount;
            _deployedVMQuota = deployedVmQuota;
            _storedVMCount = storedVmCount;
            _storedVMQuota = storedVmQuota;
            _isLDapUser = isLDapUser;
            _email = email;
            _phone = phone;
            _im = im;
            _locked = locked;
            _ldapName = ldapName;
            _external = external;
            _hasGroupRole = hasGroupRole;
            _org = organization;
            _extensionData = extensionData;

            SetId(id);

            IsInitialized = true;
        }

        /// <summary>
        /// Sets object's Id and Uid
        /// </summary>
        /// <param name="id"></param>
        protected void SetId(string id)
        {
            // _id and _uid are always set together here and in CopyData, so the Id and Uid getters
            // can both use _id == null to detect an unfetched user.
            _id = id;
            // The Uid is the base connection id with a "CIUser" RDN for this id appended.
            _uid = DistinguishedName.AppendRdn(_connectionId, "CIUser", id);
        }
        #endregion

        #region Type Information

        internal static ApiTypeInfo ApiTypeInfo = new ApiTypeInfo(typeof(CIUserImpl), "urn:vcloud:user");

        #endregion

        #region Properties

        /// <summary>
        /// Initialize runs first because the lazy constructor passes a null href.
        /// </summary>
        public override String Href
        {
            get
            {
                Initialize();
                return base.Href;
            }
            internal set { base.Href = value; }
        }

        internal override string Type
        {
            get
            {
                Initialize();
                return base.Type;
            }
            set { base.Type = value; }
        }

        public Int32? StoredVMQuota
        {
            get
            {
                Initialize();
                return _storedVMQuota;
            }
        }

        public Int32? StoredVMCount
        {
            get
            {
                Initialize();
                return _storedVMCount;
            }
        }

        public String IM
        {
            get
            {
                Initialize();
                return _im;
            }
        }

        public Int32? DeployedVMQuota
        {
            get
            {
                Initialize();
                return _deployedVMQuota;
            }
        }

        public Int32? DeployedVMCount
        {
            get
            {
                Initialize();
                return _deployedVMCount;
            }
        }

        public String Phone
        {
            get
            {
                Initialize();
                return _phone;
            }
        }

        /// <summary>
        /// Fetches only when no organization is known yet; if the user is already initialized, a
        /// null is returned as is.
        /// </summary>
        public Org Org
        {
            get
            {
                if (_org == null)
                {
                    Initialize();
                }

                return _org;
            }
        }

        public String LdapName
        {
            get
            {
                Initialize();
                return _ldapName;
            }
        }

        public Boolean Locked
        {
            get
            {
                Initialize();
                return _locked;
            }
        }

        public Boolean? IsLDapUser
        {
            get
            {
                Initialize();
                return _isLDapUser;
            }
        }

        public Boolean HasGroupRole
        {
            get
            {
                Initialize();
                return _hasGroupRole;
            }
        }

        public Boolean External
        {
            get
            {
                Initialize();
                return _external;
            }
        }

        public Boolean Enabled
        {
            get 
            {
                Initialize();
                return _enabled;
            }
        }

        public String FullName
        {
            get
            {
                Initialize();
                return _fullName;
            }
        }

        public String Email
        {
            get
            {
                Initialize();
                return _email;
            }
        }

        public object ExtensionData
        {
            get
            {
                Initialize();
                return _extensionData;
            }
        }

        /// <summary>
        /// A name-only user already has its name, so the server is contacted only when the name is
        /// missing too.
        /// </summary>
        public override string Name
        {
            get
            {
                if (base.Name == null)
                {
                    Initialize();
                }
                return base.Name;
            }
        }

        /// <summary>
        /// After Initialize, _id comes from the fetched user through CopyData.
        /// </summary>
        public override string Id
        {
            get
            {
                // "id" must not be null!

                if (_id == null)
                {
                    Initialize();
                }

                return _id;
            }
        }

        internal override string Uid
        {
            get 
            {
                if (_id == null)
                {
                    // Uid is based on the Id so Id should be retrieved before basing Uid on it.
                    Initialize();
                }

                return _uid;
            }
        }
        #endregion

        #region Lazy Initialization

        /// <summary>
        /// Reads base.Name and _id directly rather than the Name and Id properties, whose getters
        /// would call back into this method.
        /// </summary>
        protected override void Initialize()
        {
            if (IsInitialized)
            {
                return;
            }

            // Only _enabled is set for the system user; every other field keeps its default value.
            if (base.Name != null && base.Name.Equals(SystemUserName, StringComparison.OrdinalIgnoreCase))
            {
                // Use dummy data for virtual system user instance.
                _enabled = true;
                IsInitialized = true;
                return;
            }

            // IsInitialized is set in finally, so if the lookup throws, the exception still
            // propagates but later getters do not retry. They return the current field values
            // instead.
            try
            {
                // If the id is set, model, otherwise, name, or we might have conflicting settings.
                CIUserImpl user;
                // The id wins when both an id and a name are known, so a stale name cannot
                // override it.
                if (_id == null)
                {
                    user = CIClient.UserService.CreateUserByName(base.Name, _org);
                }
                else
                {
                    user = CIClient.UserService.CreateUserById(_id);
                }

                Initialize(user);
            }
            finally
            {
                IsInitialized = true;
            }
        }
        
        /// <summary>
        /// Overwrites every local field, including _org, with the fetched user's values, even when
        /// this instance already had an organization.
        /// </summary>
        private void CopyData(CIUserImpl tempUser)
        {
            _id = tempUser._id;
            _uid = tempUser._uid;

            // Copy User's local private fields
            _fullName = tempUser._fullName;
            _enabled = tempUser._enabled;
            _deployedVMCount = tempUser._deployedVMCount;
            _deployedVMQuota = tempUser._deployedVMQuota;
            _storedVMCount = tempUser._storedVMCount;
            _storedVMQuota = tempUser._storedVMQuota;
            _isLDapUser = tempUser._isLDapUser;
            _email = tempUser._email;
            _phone = tempUser._phone;
            _im = tempUser._im;
            _locked = tempUser._locked;
            _ldapName = tempUser._ldapName;
            _external = tempUser._external;
            _hasGroupRole = tempUser._hasGroupRole;
            _org = tempUser._org;
            _extensionData = tempUser._extensionData;
        }

        // Initialize a user with another user.
        // This code should be modified if there is new field in user.
        protected void Initialize(CIUserImpl user)
        {
            // The base state is copied before the local fields.
            base.Initialize(user);
            CopyData(user);
        }

        #endregion
    }
}
