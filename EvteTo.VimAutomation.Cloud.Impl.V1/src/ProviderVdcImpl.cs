/*
 * Holds a provider vDC's values exactly as they were passed to its constructor. These are CPU
 * figures in GHz, memory and storage figures in GB, the enabled flag, the status, the highest
 * hardware version and the view. Nothing is read from the server here. Each property returns its
 * stored field, so a null property is simply a null that was passed in.
 */
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Views;
using EvteTo.VimAutomation.ViCore.Types.V1.VM;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Internal model of a provider vDC, built from its view (VMWProviderVdc) with the capacities
    /// converted to GHz and GB.
    /// </summary>
    internal class ProviderVdcImpl : CIObjectImpl, ProviderVdcInterop
    {
        /// <summary>
        /// Pairs this class with its type URN; other classes read IdTypeName from such objects to
        /// turn hrefs into ids.
        /// </summary>
        internal static ApiTypeInfo ApiTypeInfo = new ApiTypeInfo(typeof(ProviderVdcImpl), "urn:vcloud:providervdc");

        /// <summary>
        /// CPU figures are double, while memory and storage figures are decimal. All of them are
        /// nullable, so an unknown figure stays distinct from zero.
        /// </summary>
        private double? _cpuAllocationGhz;
        private double? _cpuTotalGhz;
        private double? _cpuOverheadGhz;
        private double? _cpuUsedGhz;
        private VMVersion _highestSupportedHardwareVersion;
        private bool? _enabled;
        private decimal? _memoryAllocationGB;
        private decimal? _memoryTotalGB;
        private decimal? _memoryOverheadGB;
        private decimal? _memoryUsedGB;
        private ProviderVdcStatus? _status;
        private decimal? _storageAllocationGB;
        private decimal? _storageTotalGB;
        private decimal? _storageOverheadGB;
        private decimal? _storageUsedGB;
        /// <summary>
        /// ExternalNetworkServiceImpl casts this view to a provider vDC view to read its available
        /// networks and network pool references.
        /// </summary>
        private VMWProviderVdc _extensionData;

        /// <summary>
        /// Takes every value ready-made. Nothing is converted, checked or derived here, so the
        /// allocation, total, overhead and used figures are stored as given even if they do not add
        /// up.
        /// </summary>
        public ProviderVdcImpl(string id, string name, string description, string href, string type, CIClient client, double? cpuAllocationGhz, double? cpuTotalGhz, double? cpuOverheadGhz, double? cpuUsedGhz, VMVersion highestSupportedHardwareVersion, bool? enabled, decimal? memoryAllocationGB, decimal? memoryTotalGB, decimal? memoryOverheadGB, decimal? memoryUsedGB, ProviderVdcStatus? status, decimal? storageAllocationGB, decimal? storageTotalGB, decimal? storageOverheadGB, decimal? storageUsedGB, VMWProviderVdc extensionData)
            : base(id, name, description, "ProviderVdc", href, type, client)
        {
            _cpuAllocationGhz = cpuAllocationGhz;
            _cpuTotalGhz = cpuTotalGhz;
            _cpuOverheadGhz = cpuOverheadGhz;
            _cpuUsedGhz = cpuUsedGhz;
            _highestSupportedHardwareVersion = highestSupportedHardwareVersion;
            _enabled = enabled;
            _memoryAllocationGB = memoryAllocationGB;
            _memoryTotalGB = memoryTotalGB;
            _memoryOverheadGB = memoryOverheadGB;
            _memoryUsedGB = memoryUsedGB;
            _status = status;
            _storageAllocationGB = storageAllocationGB;
            _storageTotalGB = storageTotalGB;
            _storageOverheadGB = storageOverheadGB;
            _storageUsedGB = storageUsedGB;
            _extensionData = extensionData;
        }

        /// <summary>
        /// No figure is computed from another; each of the four CPU values comes straight from the
        /// constructor.
        /// </summary>
        public double? CpuAllocationGhz
        {
            get
            {
                return _cpuAllocationGhz;
            }
        }

        public double? CpuTotalGhz
        {
            get
            {
                return _cpuTotalGhz;
            }
        }

        public double? CpuOverheadGhz
        {
            get
            {
                return _cpuOverheadGhz;
            }
        }

        public double? CpuUsedGhz
        {
            get
            {
                return _cpuUsedGhz;
            }
        }

        public VMVersion HighestSupportedHardwareVersion
        {
            get
            {
                return _highestSupportedHardwareVersion;
            }
        }

        /// <summary>
        /// Three states: true, false, or null when the creator passed none.
        /// </summary>
        public bool? Enabled
        {
            get
            {
                return _enabled;
            }
        }

        public decimal? MemoryAllocationGB
        {
            get
            {
                return _memoryAllocationGB;
            }
        }

        public decimal? MemoryTotalGB
        {
            get
            {
                return _memoryTotalGB;
            }
        }

        public decimal? MemoryOverheadGB
        {
            get
            {
                return _memoryOverheadGB;
            }
        }

        public decimal? MemoryUsedGB
        {
            get
            {
                return _memoryUsedGB;
            }
        }

        /// <summary>
        /// Null when the creator passed no status.
        /// </summary>
        public ProviderVdcStatus? Status
        {
            get
            {
                return _status;
            }
        }

        public decimal? StorageAllocationGB
        {
            get
            {
                return _storageAllocationGB;
            }
        }

        public decimal? StorageTotalGB
        {
            get
            {
                return _storageTotalGB;
            }
        }

        public decimal? StorageOverheadGB
        {
            get
            {
                return _storageOverheadGB;
            }
        }

        public decimal? StorageUsedGB
        {
            get
            {
                return _storageUsedGB;
            }
        }

        /// <summary>
        /// Callers that need the general provider vDC view cast this value.
        /// ExternalNetworkServiceImpl uses an as-cast, which yields null on a mismatch.
        /// </summary>
        public VMWProviderVdc ExtensionData
        {
            get
            {
                return _extensionData;
            }
        }
    }
}
