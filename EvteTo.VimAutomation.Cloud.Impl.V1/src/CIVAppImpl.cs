using System;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Views;
using Org = EvteTo.VimAutomation.Cloud.Types.V1.Org;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Internal model of a vApp. Built from its query record and view, from its record and link
    /// only (the view is then read on first use of ExtensionData), or as a stub known by id and
    /// name that is read completely on first use.
    /// </summary>
    internal class CIVAppImpl : CIObjectImpl, CIVAppInterop
    {
        internal static ApiTypeInfo ApiTypeInfo = new ApiTypeInfo(typeof(CIVAppImpl), "urn:vcloud:vapp");

        private bool? _enabled;
        private CIVAppStatus _status = CIVAppStatus.Other;
        private decimal _sizeGB;
        private long? _cpuAllocationMhz;
        private long? _memoryAllocationMB;
        private bool? _inMaintenanceMode;
        private CIUserInterop _owner;
        private Org _org;
        private bool? _shared;
        private TimeSpan? _runtimeLease;
        private TimeSpan? _storageLease;
        private VApp _extensionData;

        /// <summary>
        /// Stub known by id and name; read completely on first use.
        /// </summary>
        public CIVAppImpl(string id, string name, CIClient client)
            : base(id, name, null, "CIVApp", null, null, client)
        {
            IsInitialized = false;
        }

        /// <summary>
        /// From the query record and the link to the view; the view is read on first use.
        /// </summary>
        public CIVAppImpl(string id, string name, string href, string type, CIClient client, bool? enabled, decimal sizeGB,
            long? cpuAllocationMhz, long? memoryAllocationMB, bool? inMaintenanceMode, CIUserInterop owner, Org org)
            : this(id, name, null, href, type, client, enabled, CIVAppStatus.Other, sizeGB, cpuAllocationMhz, memoryAllocationMB,
                     inMaintenanceMode, owner, org, null, null, null, null)
        {
        }

        /// <summary>
        /// From the query record and the view.
        /// </summary>
        public CIVAppImpl(string id, string name, string description, string href, string type, CIClient client, bool? enabled,
            CIVAppStatus status, decimal sizeGB, long? cpuAllocationMhz, long? memoryAllocationMB, bool? inMaintenanceMode,
            CIUserInterop owner, Org org, bool? shared, TimeSpan? runtimeLease, TimeSpan? storageLease, VApp extensionData)
            : base(id, name, description, "CIVApp", href, type, client)
        {
            _enabled = enabled;
            _status = status;
            _sizeGB = sizeGB;
            _cpuAllocationMhz = cpuAllocationMhz;
            _memoryAllocationMB = memoryAllocationMB;
            _inMaintenanceMode = inMaintenanceMode;
            _owner = owner;
            _org = org;
            _shared = shared;
            _runtimeLease = runtimeLease;
            _storageLease = storageLease;
            _extensionData = extensionData;
        }

        /// <summary>
        /// Reads the deployment (runtime) and storage leases from the lease settings section of the
        /// vApp's view; a lease the view does not give, or gives as 0 (never expires), is null.
        /// </summary>
        public static void GetLeaseInformation(VApp view, out TimeSpan? runtimeLease, out TimeSpan? storageLease)
        {
            runtimeLease = null;
            storageLease = null;
            if (view.Section == null)
            {
                return;
            }
            foreach (OvfEnvelopeSection section in view.Section)
            {
                var leaseSection = section as LeaseSettingsSection;
                if (leaseSection == null)
                {
                    continue;
                }
                if (leaseSection.DeploymentLeaseInSeconds.GetValueOrDefault() > 0)
                {
                    runtimeLease = TimeSpan.FromSeconds(leaseSection.DeploymentLeaseInSeconds.Value);
                }
                if (leaseSection.StorageLeaseInSeconds.GetValueOrDefault() > 0)
                {
                    storageLease = TimeSpan.FromSeconds(leaseSection.StorageLeaseInSeconds.Value);
                }
                return;
            }
        }

        public override string Href
        {
            get
            {
                Initialize();
                return base.Href;
            }
            internal set { base.Href = value; }
        }

        public bool? Enabled
        {
            get
            {
                Initialize();
                return _enabled;
            }
        }

        public CIVAppStatus Status
        {
            get
            {
                Initialize();
                return _status;
            }
        }

        public decimal SizeGB
        {
            get
            {
                Initialize();
                return _sizeGB;
            }
        }

        public long? CpuAllocationMhz
        {
            get
            {
                Initialize();
                return _cpuAllocationMhz;
            }
        }

        public long? MemoryAllocationMB
        {
            get
            {
                Initialize();
                return _memoryAllocationMB;
            }
        }

        public bool? InMaintenanceMode
        {
            get
            {
                Initialize();
                return _inMaintenanceMode;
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

        public Org Org
        {
            get
            {
                Initialize();
                return _org;
            }
        }

        public bool? Shared
        {
            get
            {
                Initialize();
                return _shared;
            }
        }

        public TimeSpan? RuntimeLease
        {
            get
            {
                Initialize();
                return _runtimeLease;
            }
        }

        public TimeSpan? StorageLease
        {
            get
            {
                Initialize();
                return _storageLease;
            }
        }

        /// <summary>
        /// The vApp's view; read on first use when the object was built without it.
        /// </summary>
        public object ExtensionData
        {
            get
            {
                Initialize();
                if (_extensionData == null && base.Href != null)
                {
                    _extensionData = CIClient.ConnectivityService.ViewClient.GetView<VApp>(base.Href);
                }
                return _extensionData;
            }
        }

        protected override void Initialize()
        {
            if (IsInitialized)
            {
                return;
            }
            // Marked first, so reading Id below gives the stub value.
            IsInitialized = true;
            var loaded = (CIVAppImpl)CIClient.VAppService.GetCloudVAppById(Id);
            Initialize(loaded);
            _enabled = loaded._enabled;
            _status = loaded._status;
            _sizeGB = loaded._sizeGB;
            _cpuAllocationMhz = loaded._cpuAllocationMhz;
            _memoryAllocationMB = loaded._memoryAllocationMB;
            _inMaintenanceMode = loaded._inMaintenanceMode;
            _owner = loaded._owner;
            _org = loaded._org;
            _shared = loaded._shared;
            _runtimeLease = loaded._runtimeLease;
            _storageLease = loaded._storageLease;
            _extensionData = loaded._extensionData;
        }
    }
}
