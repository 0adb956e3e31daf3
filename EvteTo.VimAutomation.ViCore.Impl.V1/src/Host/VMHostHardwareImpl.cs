using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using EvteTo.Vim;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Impl.V1.Service;
using EvteTo.VimAutomation.ViCore.Types.V1.Host;
using EvteTo.VimAutomation.ViCore.Util10;
using CoreServiceFactory = EvteTo.VimAutomation.Sdk.Interop.V1.CoreServiceFactory;
using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host
{
    internal static class VmhhwTimer
    {
        public static volatile bool IsOn = false;
        private static DateTime _clock = DateTime.MinValue;
        private static object _lock = new object();

        public static void Restart(string message)
        {
            // When the timer is off nothing is logged and the clock is left untouched.
            if (!IsOn) return;
            _clock = DateTime.Now;
            Console.WriteLine("TIMER: " + message);
        }

        public static void Poke(string message)
        {
            if (!IsOn) return;
            var now = DateTime.Now;

            // start the clock if it's not going.
            if (_clock == DateTime.MinValue) {
                lock (_lock) {
                    if (_clock == DateTime.MinValue) {
                        _clock = now;
                    }
                }
            }

            var delta = now - _clock;

            Console.WriteLine("TIMER: {0,10} {1}", delta.TotalSeconds, message);
        }
    }

    public class VMHostHardwareImpl : VersionedObjectImpl,
                                      VMHostHardwareInterop
    {
        #region Public properties

        /// <summary>
        /// Associated VMHost.
        /// </summary>
        VMHost VMHostHardware.VMHost
        {
            get { return VMHost; }
        }

        /// <summary>
        /// Associated VMHost.
        /// </summary>
        public VMHostInterop VMHost { get; private set; }

        /// <summary>
        /// Manufacturer of the VMHost in the chassis.
        /// </summary>
        public string Manufacturer
        {
            get
            {
                // A vendor already known from the host summary is returned at once; only an empty
                // value waits for the later hardware data.
                if (!String.IsNullOrEmpty(_manufacturer))
                {
                    return _manufacturer;
                }

                WaitForAllData();
                return _manufacturer;
            }
        }

        /// <summary>
        /// Model of the VMHost.
        /// </summary>
        public string Model
        {
            get
            {
                if (!String.IsNullOrEmpty(_model))
                {
                    return _model;
                }

                WaitForAllData();
                return _model;
            }
        }

        /// <summary>
        /// SerialNumber of the VMHost.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                // The default marker means the value was not found in the summary, so the caller
                // waits; after waiting, a still-missing value is returned as null.
                if (!String.Equals(_serialNumber, DefaultPrimitiveValues.String))
                {
                    return _serialNumber;
                }

                WaitForAllData();
                return String.Equals(_serialNumber, DefaultPrimitiveValues.String) ? null : _serialNumber;
            }
        }

        /// <summary>
        /// Asset Tag of the VMHost.
        /// </summary>
        public string AssetTag
        {
            get
            {
                if (!String.Equals(_assetTag, DefaultPrimitiveValues.String))
                {
                    return _assetTag;
                }

                WaitForAllData();
                return String.Equals(_assetTag, DefaultPrimitiveValues.String) ? null : _assetTag;
            }
        }

        /// <summary>
        /// BiosVersion of the VMHost .
        /// </summary>
        public string BiosVersion { get; private set; }

        /// <summary>
        /// Model of the CPUs installed in the chassis.
        /// </summary>
        public string CpuModel { get; private set; }

        /// <summary>
        /// The total number of CPU packages installed in the chassis.
        /// </summary>
        public int CpuCount { get; private set; }

        /// <summary>
        /// The total number of cores across all CPU packages in the chassis.
        /// </summary>
        public int CpuCoreCountTotal { get; private set; }

        /// <summary>
        /// The speed of a single core in MHz.
        /// </summary>
        public int MhzPerCpu { get; private set; }

        /// <summary>
        /// Total number of memory socket slots that appear to be populated in the physical memory.
        /// This may or may not reflect the number of modules actually reported by CIM. Don't infer
        /// anything from comparing this to the length of the array of memory modules.
        /// </summary>
        public int MemorySlotCount
        {
            get
            {
                // Slot count, memory modules and power supplies only come from the later data, so
                // these always block until it arrives.
                WaitForAllData();
                return _memorySlotCount;
            }
        }

        /// <summary>
        /// The remaining details about the installed memory modules. If there's a discrepancy between
        /// the number of modules and the reported number of slots, it may be because the server is not
        /// reporting on every memory module it his, if, for example, there are more modules than the 
        /// platform actually supports.
        /// </summary>
        public VMHostMemoryModule[] MemoryModules
        {
            get
            {
                WaitForAllData();
                return _memoryModules;
            }
        }

        /// <summary>
        /// Power supplies of the VMHost.
        /// </summary>
        public VMHostPowerSupply[] PowerSupplies
        {
            get
            {
                WaitForAllData();
                return _powerSupplies;
            }
        }

        /// <summary>
        /// Total number of NICs on the host.
        /// </summary>
        public int NicCount { get; private set; }

        /// <summary>
        /// Unique identifier for the VMHost in the system topology.
        /// </summary>
        public string Uid { get; private set; }

        /// <summary>
        /// Client instance of the VIObjectInterop.
        /// </summary>
        VIAutomation VIObjectCoreInterop.Client
        {
            get { return ((VIObjectCoreInterop) VMHost).Client; }
        }
        #endregion


        private volatile string _serialNumber;
        private volatile string _assetTag;

        private volatile string _manufacturer;
        private volatile string _model;
        
        private int _memorySlotCount;
        private VMHostMemoryModule[] _memoryModules;
        private VMHostPowerSupply[] _powerSupplies;

        /// <summary>
        /// Starts unset; every getter that needs late data blocks until AddCimData has run, so it
        /// waits forever if AddCimData is never called.
        /// </summary>
        private ManualResetEvent _cimInitializationComplete = new ManualResetEvent(false);
        private List<VimException> _errors = new List<VimException>();
        private int _isErrorsProcessed;

        public VMHostHardwareImpl(VMHostInterop vmHost, HostSystem view)
        {
            VMHost = vmHost;

            if (view.Summary != null && view.Summary.Hardware != null) {
                _manufacturer = view.Summary.Hardware.Vendor;
                _model = view.Summary.Hardware.Model;
                _serialNumber = GetIdentifyingInfo(view.Summary.Hardware.OtherIdentifyingInfo, "serialnumber", "servicetag");
                _assetTag = GetIdentifyingInfo(view.Summary.Hardware.OtherIdentifyingInfo, "assettag");

                CpuModel = view.Summary.Hardware.CpuModel;
                CpuCount = view.Summary.Hardware.NumCpuPkgs;
                CpuCoreCountTotal = view.Summary.Hardware.NumCpuCores;
                MhzPerCpu = view.Summary.Hardware.CpuMhz;
                NicCount = view.Summary.Hardware.NumNics;
            }

            if (view.Hardware != null && view.Hardware.BiosInfo != null) {
                BiosVersion = view.Hardware.BiosInfo.BiosVersion;
            }

            Uid = DistinguishedName.AppendRdn(vmHost.Uid, "VMHostHardware", "");
        }

        internal bool IsChassisDataIncomplete()
        {
            // Used to decide whether the late data is needed at all: any of the four chassis
            // values missing makes it incomplete.
            return String.IsNullOrEmpty(_manufacturer) ||
                   String.IsNullOrEmpty(_model) ||
                   String.Equals(_serialNumber, DefaultPrimitiveValues.String) ||
                   String.Equals(_assetTag, DefaultPrimitiveValues.String);
        }

        internal void AddCimData(string manufacturer,
                                 string model,
                                 string serialNumber,
                                 string assetTag,
                                 int memorySlotCount,
                                 IList<VMHostMemoryModuleInterop> memoryModules,
                                 IList<VMHostPowerSupplyInterop> powerSupplies,
                                 IList<VimException> errors
            )
        {
            try
            {
                // Errors are only stored here and reported on the first wait, so they surface to
                // whoever first reads late data.
                _errors.AddRange(errors);

                if (String.IsNullOrEmpty(_manufacturer)) {
                    _manufacturer = manufacturer;
                }

                if (String.IsNullOrEmpty(_model)) {
                    _model = model;
                }

                // Both the default marker and an empty string count as missing, so an empty serial
                // from the summary is still replaced.
                if (String.Equals(_serialNumber, DefaultPrimitiveValues.String) || String.IsNullOrEmpty(_serialNumber)) {
                    _serialNumber = serialNumber;
                }

                if (String.Equals(_assetTag, DefaultPrimitiveValues.String) || String.IsNullOrEmpty(_assetTag)) {
                    _assetTag = assetTag;
                }

                _memorySlotCount = memorySlotCount;
                _memoryModules = UpcastListToArray<VMHostMemoryModuleInterop, VMHostMemoryModule>(memoryModules);
                _powerSupplies = UpcastListToArray<VMHostPowerSupplyInterop, VMHostPowerSupply>(powerSupplies);
            }
            finally
            {
                // Set the waithandle last so we can safely set the exception handling flag within the data remaining
                // unlocked
                _cimInitializationComplete.Set();
            }
        }

        internal void WaitForAllData()
        {
            _cimInitializationComplete.WaitOne();
            // The exchange makes sure the gathered errors are reported only once, however many
            // getters or threads wait.
            if (Interlocked.Exchange(ref _isErrorsProcessed, 1) == 0)
            {
                foreach (var error in _errors)
                {
                    CoreServiceFactory.CoreService.ErrorService.ProcessError(error);
                }
            }
        }

        /// <summary>
        /// Digs into the OtherIdentifyingInfo to fetch the serial number and asset tag.
        /// </summary>
        private string GetIdentifyingInfo(HostSystemIdentificationInfo[] otherIdentifyingInfo, params string[] keys)
        {
            // Returns the default marker, not null, when no key matches or the list is null, so
            // callers can tell "not found" apart.
            var actual = DefaultPrimitiveValues.String;
            
            foreach (var hsii in otherIdentifyingInfo ?? new HostSystemIdentificationInfo[0]) {
                // Going to check against the normalized key (no spaces);
                // need to do the == match against all the acceptable keys in the array params
                var trimmedKey = hsii.IdentifierType.Key.Replace(" ", "");

                foreach (var key in keys) {
                    if (String.Equals(trimmedKey, key, StringComparison.InvariantCultureIgnoreCase)) {
                        return hsii.IdentifierValue;
                    }
                }
            }
            return actual;
        }

        /// <summary>
        /// Annoying helper function for type conversion between lists and arrays.
        /// </summary>
        private TBase[] UpcastListToArray<TDerived, TBase>(IList<TDerived> list) where TDerived : TBase
        {
            // A null list stays null rather than becoming an empty array.
            if (list == null) return null;

            var rv = new TBase[list.Count];
            var enumerator = list.GetEnumerator();
            for (int i = 0; i < list.Count; ++i) {
                enumerator.MoveNext();
                rv[i] = enumerator.Current;
            }
            return rv;
        }
    }
}
