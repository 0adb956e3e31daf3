/*
 * Models one role: its raw view, whether it is read-only, and the rights it grants, each passed in
 * ready-made.
 */
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Internal model of a role with its rights.
    /// </summary>
    internal class CIRoleImpl : CIObjectImpl, CIRoleInterop
    {
        /// <summary>
        /// Id prefix of roles; as with rights, the id reaches the base as given and is not derived
        /// from the href.
        /// </summary>
        internal static ApiTypeInfo ApiTypeInfo = new ApiTypeInfo(typeof(CIRoleImpl), "urn:vcloud:role");

        private Role _extensionData;
        private bool _isReadOnly;
        private CIRightInterop[] _rights;

        /// <summary>
        /// The rights array is stored by reference, so later changes to the caller's array show
        /// through Rights. A null id leaves the Uid null.
        /// </summary>
        public CIRoleImpl(string id, string name, string description, string href, string type, CIClient client, Role extensionData, bool isReadOnly, CIRightInterop[] rights)
            : base(id, name, description, "CIRole", href, type, client)
        {
            _extensionData = extensionData;
            _isReadOnly = isReadOnly;
            _rights = rights;
        }

        public Role ExtensionData
        {
            get
            {
                return _extensionData;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return _isReadOnly;
            }
        }

        public CIRightInterop[] Rights
        {
            get
            {
                return _rights;
            }
        }
    }
}
