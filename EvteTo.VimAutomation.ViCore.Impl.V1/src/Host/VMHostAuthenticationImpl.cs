/*
 * Wraps a host's authentication manager as an automation object whose domain, trusted domains and
 * domain membership status are fixed at construction. The owning host is resolved lazily on first
 * access, either from a stored uid or by a server lookup that uses this object's managed object
 * reference. ExtensionData starts with the view passed to the constructor and is replaced once by
 * a fresh server fetch on the first read made while updates are not locked. The cache, the refresh
 * flag and the lock flag are all guarded by locking on the instance. Create builds a view
 * pre-filled with an already-fetched "info" property and passes it to the system management
 * service, which constructs the instance.
 */
using EvteTo.Vim;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Host;
using EvteTo.VimAutomation.ViCore.Impl.V1.Service;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using System;
using System.Collections.Generic;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host
{
    /// <summary>
    /// Implementation of the <see cref="VMHostAuthentication"/>
    /// </summary>
    public class VMHostAuthenticationImpl : VIObjectImpl,
                                            VMHostAuthenticationInterop
    {
        private VMHost _vmHost;
        private readonly string _vmHostUid;
        private readonly string _domain;
        private readonly string[] _trustedDomains;
        private readonly DomainMembershipStatus? _domainMembershipStatus;

        /// <summary>
        /// Instance of the <see cref="EvteTo.VimAutomation.ViCore.Impl.V1.ManagedClassInfo"/>
        /// </summary>
        internal static ManagedClassInfo ClassInfo
        {
            get
            {
                return s_classInfo;
            }
        }

        /// <summary>
        /// VMHost associated with this VMHostAuthentication
        /// </summary>
        public VMHost VMHost
        {
            get
            {
                // The result is cached after the first read; if the lookup returns null, it is
                // repeated on every later read.
                if (_vmHost == null)
                {
                    _vmHost = InitializeVMHost();
                }
                return _vmHost;
            }
        }

        private VMHost InitializeVMHost()
        {
            // A null or empty uid means the host is found through the server by this manager's
            // reference; otherwise it is built from the stored uid.
            if (String.IsNullOrEmpty(_vmHostUid))
            {
                return VimClient.SystemManagementService.GetHostByAuthenticationManager(MoRef);
            }
            else
            {
                return MoServiceImpl.CreateSmartLazyMo<VMHostInterop>(_vmHostUid);
            }
        }

        private string Name
        {
            get { return base.Name; }
        }
            
        /// <summary>
        /// Domain the VMHost belongs to.
        /// </summary>
        public string Domain
        {
            get { return _domain; }
        }

        /// <summary>
        /// List of trusted domains.
        /// </summary>
        public string[] TrustedDomains
        {
            get { return _trustedDomains; }
        }

        /// <summary>
        /// Domain membership status of the VMHost.
        /// </summary>
        public DomainMembershipStatus? DomainMembershipStatus
        {
            get { return _domainMembershipStatus; }
        }

        /// <summary>
        /// Reference to the underlying vSphere API object.
        /// </summary>
        public virtual object ExtensionData {
            get {
                lock (this) {
                    // If updates are locked before the first read, the constructor-supplied view
                    // is returned and the flag stays false, so the first unlocked read still
                    // fetches. Once fetched, the cached view is kept even after a later lock and
                    // unlock.
                    if ((!_extensionDataUpdated) && (!_lock)) {
                        _extensionData = UpdateExtensionData();
                        _extensionDataUpdated = true;
                    }

                    return _extensionData;
                }
            }
        }

        /// <summary>
        /// Locking only holds back the first refresh; it has no effect once the view has been
        /// fetched.
        /// </summary>
        void ExtensionData.LockUpdates() {
            lock (this) {
                _lock = true;
            }
        }

        void ExtensionData.UnlockUpdates() {
            lock (this) {
                _lock = false;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        internal VMHostAuthenticationImpl(string vmHostUid, string domain, string[] trustedDomains, DomainMembershipStatus? domainMembershipStatus,
                                          HostAuthenticationManager extensionData, ManagedObjectReference moRef, VIAutomation client)
            : base(moRef, null, "HostAuthenticationManager", client)
        {
            _vmHostUid = vmHostUid;
            _domain = domain;
            _trustedDomains = trustedDomains;
            _domainMembershipStatus = domainMembershipStatus;
            // Seeds the cache; the ExtensionData getter replaces it on its first unlocked read.
            _extensionData = extensionData;
        }

        internal static VMHostAuthenticationImpl Create(ManagedObjectReference moRef, VimClient client, Dictionary<string, Object> props, Object extensionData)
        {
            // Props must hold an "info" entry of type HostAuthenticationManagerInfo, otherwise the
            // dictionary lookup or the cast throws.
            var info = (HostAuthenticationManagerInfo)props["info"];
            var impl = new HostAuthenticationManager(client.ConnectivityService.ViNetClient, moRef);

            // The view needs the mo ref, so its view data is filled
            // with the info that has already been gathered here.
            ((ViewBase)impl).SetViewData(new ObjectContent() {
                Obj = moRef,
                PropSet = new[] { new DynamicProperty() { Name = "info", Val = info }}
            }, new string[] { "info" });

            // The cast assumes the service hands back a VMHostAuthenticationImpl built from the
            // prepared view.
            return (VMHostAuthenticationImpl)client.SystemManagementService.CreateVMHostAuthenticationFromInfo(impl, null);
        }

        #region Private helpers
        /// <summary>
        /// Builds a new view on the same reference and pulls its properties from the server. A
        /// failure is rethrown as a converted error and leaves the refresh flag unset, so the next
        /// ExtensionData read tries again.
        /// </summary>
        private HostAuthenticationManager UpdateExtensionData()
        {
            var srvcClient = this.VimClient.ConnectivityService.ViNetClient;
            var vimObj = new HostAuthenticationManager(srvcClient, MoRef);
            try {
                vimObj.UpdateViewData();
            }
            catch (Exception ex) {
                throw this.VimClient.ErrorService.ConvertRawServerException("Client20_VMHostAuthenticationImpl_UpdateExtensionData_ViError", ex);
            }

            return vimObj;
        }
        #endregion

        #region Private data
        /// <summary>
        /// Instance of the <see cref="EvteTo.VimAutomation.ViCore.Impl.V1.ManagedClassInfo"/>
        /// </summary>
        private static readonly ManagedClassInfo s_classInfo =
            new ManagedClassInfo("HostAuthenticationManager", typeof(VMHostAuthenticationImpl), "HostAuthenticationManager", new Dictionary<string, ApiVersion>()) {
                Properties = { { "info", ApiVersion.V2} }
            };

        /// <summary>
        /// View for speedy access to the extension data.
        /// </summary>
        private HostAuthenticationManager _extensionData;
        /// <summary>
        /// Set only after a successful fetch, so the server is asked once.
        /// </summary>
        private bool _extensionDataUpdated;
        /// <summary>
        /// While true, the getter skips the fetch and returns whatever view is cached.
        /// </summary>
        private bool _lock;
        #endregion
    }
}
