/*
 * Collects chassis, memory module, memory slot and power supply data from a host over a
 * WS-Management CIM session, then hands it to a VMHostHardwareImpl in a single call. Start opens
 * the session asynchronously. When it connects, four OMC class enumerations run in parallel, and
 * each one's observer callbacks add results to a shared ThreadSharedData instance under its lock.
 * Each enumeration registers one completion when it ends or fails, and a failed connection
 * registers all four at once. The callback that registers the fourth completion pushes everything
 * gathered, errors included, into the hardware object and disposes the session.
 */
namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
    using System;
    using System.Collections.Generic;
    using System.Management.Automation;
    using System.Security;
    using Host;
    using Interop.V1.Host;
    using Interop.V1.Inventory;
    using Inventory;
    using Microsoft.Management.Infrastructure;
    using Microsoft.Management.Infrastructure.Generic;
    using Microsoft.Management.Infrastructure.Options;
    using Sdk.Util10.ErrorHandling;
    using Types;
    using Sdk.Types.V1.ErrorHandling.VimException;

    /// <summary>
    /// Helper class responsible for retrieval of ESXi host hardware data through CIM.
    /// </summary>
    internal class VMHostHardwareRetrieval
    {
        #region CIM Data and OMC Helper Objects

        /// <summary>
        /// Holds the four chassis strings read from one OMC_Chassis instance; an instance with
        /// every field null is stored when there is no chassis data, so the final step always has
        /// an object to read.
        /// </summary>
        private class CimChassisData
        {
            public string Manufacturer;
            public string Model;
            public string SerialNumber;
            public string AssetTag;
        }

        #endregion

        #region Asynchronous retrieval definitions and calbacks

        /// <summary>
        /// Counts the retrieval paths that must each report completion before results are
        /// published: chassis, memory modules, power supplies and memory slot count.
        /// </summary>
        private const int TOTAL_ASYNC_RETRIEVALS_COUNT = 4;

        #region Thread shared data, including synchronization points.

        /// <summary>
        /// State shared by the CIM callback threads; list changes, the first-wins chassis
        /// assignment and the use of the session for new enumerations all go through the single
        /// _lock object.
        /// </summary>
        private class ThreadSharedData
        {
            private int _asyncRetrievalsCompleteCount;

            /// <summary>
            /// Returns true for exactly one caller, the one whose increment brings the count to 4;
            /// a fifth or later call sees 5 or more and gets false, so the publishing step in
            /// OnDataRetrievalComplete is not repeated.
            /// </summary>
            public bool RegisterAsyncRetrievalCompletion()
            {
                return System.Threading.Interlocked.Increment(ref _asyncRetrievalsCompleteCount) == TOTAL_ASYNC_RETRIEVALS_COUNT;
            }

            private object _lock = new object();

            private readonly List<VimException> _errors = new List<VimException>();
            private readonly List<string> _messages = new List<string>();
            private volatile List<VMHostMemoryModuleInterop> _memoryModules = new List<VMHostMemoryModuleInterop>();
            private volatile List<VMHostPowerSupplyInterop> _powerSupplies = new List<VMHostPowerSupplyInterop>();
            private volatile CimSession _cimSession;
            private volatile CimChassisData _chassis;
            /// <summary>
            /// Starts at -1 and stays there if no OMC_MemorySlot instance is ever reported, so -1
            /// reaches AddCimData when no slot was seen.
            /// </summary>
            private volatile int _memorySlotCount = -1;

            public void AddError(VimException error)
            {
                lock (_lock)
                {
                    _errors.Add(error);
                }
            }

            public IList<VimException> GetErrorList()
            {
                lock (_lock)
                {
                    // AsReadOnly wraps the live list rather than copying it, so items added after
                    // this call still show through the returned view.
                    return _errors.AsReadOnly();
                }
            }

            public void AddMessage(string message)
            {
                lock (_lock)
                {
                    _messages.Add(message);
                }
            }

            public IList<string> GetMessageList()
            {
                lock (_lock)
                {
                    return _messages.AsReadOnly();
                }
            }

            public CimChassisData GetChassis()
            {
                return _chassis;
            }

            /// <summary>
            /// First writer wins: returns true only when no chassis was stored yet, which lets the
            /// callers tell whether they supplied the value that is kept.
            /// </summary>
            public bool SetChassisFromNullTo(CimChassisData chassis)
            {
                lock (_lock)
                {
                    if (_chassis != null)
                    {
                        return false;
                    }
                    _chassis = chassis;
                    return true;
                }
            }

            public void AddMemoryModule(VMHostMemoryModuleInterop module)
            {
                lock (_lock)
                {
                    _memoryModules.Add(module);
                }
            }

            public IList<VMHostMemoryModuleInterop> GetMemoryModuleList()
            {
                lock (_lock)
                {
                    return _memoryModules.AsReadOnly();
                }
            }

            public void AddPowerSupply(VMHostPowerSupplyInterop powerSupply)
            {
                lock (_lock)
                {
                    _powerSupplies.Add(powerSupply);
                }
            }

            public IList<VMHostPowerSupplyInterop> GetPowerSupplyList()
            {
                lock (_lock)
                {
                    return _powerSupplies.AsReadOnly();
                }
            }

            /// <summary>
            /// Increase our counter for the number of memory slots found.
            /// This function is to be called only from a CIM callback thread.
            /// </summary>
            public void CountOneMemorySlot()
            {
                // Interlock-update of the _memorySlotCount field.
                // If this is the first time this function gets called
                // (while _memorySlotCount is still -1), then we set its value to 0,
                // otherwise do not change it.
                // @note - Since this will likely get called from only one thread at a time,
                // the interlocked part will likely remain unused.
                System.Threading.Interlocked.CompareExchange(ref _memorySlotCount, 0, -1);

                // Worked example: three slot callbacks give -1 to 0 to 1 on the first, then 2 and
                // 3, so the count ends at 3.
                System.Threading.Interlocked.Increment(ref _memorySlotCount);
            }

            public int GetMemorySlotCount()
            {
                return _memorySlotCount;
            }

            public CimSession CimSession
            {
                set
                {
                    _cimSession = value;
                }
            }

            /// <summary>
            /// Expects CimSession to have been set first; the resource URI is the OMC schema base
            /// with the class name appended, and the observer receives every instance followed by a
            /// completion or an error.
            /// </summary>
            public void EnumerateInstancesAsync(string cimClassName,
                IObserver<CimInstance> observer)
            {
                lock (_lock)
                {
                    _cimSession.EnumerateInstancesAsync(CIM_NAMESPACE, cimClassName,
                        new CimOperationOptions { ResourceUri = new Uri("http://schema.omc-project.org/wbem/wscim/1/cim-schema/2/" + cimClassName) })
                        .Subscribe(observer);
                }
            }

            public void DisposeCimSession()
            {
                // Exchanging with null means that of any number of callers only the first gets the
                // session and disposes it; later calls find null and do nothing.
                var tempVariable = System.Threading.Interlocked.Exchange(ref _cimSession, null);
                if (tempVariable != null)
                {
                    tempVariable.Dispose();
                }
            }
        }

        #endregion


        #region CIM retrieval

        #region CIM Connect Callbacks

        /// <summary>
        /// Adapts session creation to this class: a created session starts the data retrievals, and
        /// a creation error counts as the failure of all four.
        /// </summary>
        private class CimConnectObserver : IObserver<CimSession>
        {
            private readonly VMHostHardwareRetrieval _p;
            public CimConnectObserver(VMHostHardwareRetrieval p)
            {
                _p = p;
            }

            public void OnNext(CimSession value)
            {
                _p.OnConnectSucceeded(value);
            }

            public void OnError(Exception error)
            {
                _p.OnConnectFailed(error);
            }

            public void OnCompleted()
            {
                // Do nothing: CIM connection completion is a helper action - not reported in the
                // main queue.
            }
        }

        private void OnConnectSucceeded(CimSession value)
        {
            // The session must be stored before the four retrievals below start, because each of
            // them enumerates through it.
            _threadSharedData.CimSession = value;

            GetCimChassisDataAsync();
            GetCimMemoryModulesAsync();
            GetCimPowerSuppliesAsync();

            GetCimMemorySlotCountAsync();
        }

        private void OnConnectFailed(Exception error)
        {
            // Storing an empty chassis keeps GetChassis non-null when OnDataRetrievalComplete
            // reads its fields after the four forced completions below.
            _threadSharedData.SetChassisFromNullTo(new CimChassisData());
            _threadSharedData.AddError(CimExceptionToVimException(error, "VICore_VMHostHardwareCimDataRetrievalThread_RetrieveCimData_ConnectingToCimFailed"));
            // No enumeration will run without a session, so every expected completion is
            // registered here to let the publishing step still happen.
            for (int i = 0; i < TOTAL_ASYNC_RETRIEVALS_COUNT; i++)
            {
                OnDataRetrievalComplete();
            }
        }

        #endregion

        #region CIM Chassis data retrieval callbacks and code

        /// <summary>
        /// Forwards each OMC_Chassis instance, the error and the end of the enumeration to the
        /// matching chassis methods.
        /// </summary>
        private class CimChassisRetrievalObserver : IObserver<CimInstance>
        {
            private readonly VMHostHardwareRetrieval _p;
            public CimChassisRetrievalObserver(VMHostHardwareRetrieval p)
            {
                _p = p;
            }

            public void OnNext(CimInstance value)
            {
                _p.OnChassisRetrievalSucceeded(value);
            }

            public void OnError(Exception error)
            {
                _p.OnChassisRetrievalFailed(error);
            }

            public void OnCompleted()
            {
                _p.OnChassisRetrievalCompleted();
            }
        }

        private void OnChassisRetrievalSucceeded(CimInstance value)
        {
            var chassis = new CimChassisData();

            // If one property is not a string, the cast throws, the remaining assignments are
            // skipped, and the partly filled chassis is still stored below.
            try
            {
                chassis.SerialNumber = (string)(value.CimInstanceProperties["SerialNumber"].Value);
                chassis.AssetTag = GetAssetTag((string)(value.CimInstanceProperties["OtherIdentifyingInfo"].Value));
                chassis.Manufacturer = (string)(value.CimInstanceProperties["Manufacturer"].Value);
                chassis.Model = (string)(value.CimInstanceProperties["Model"].Value);
            }
            catch (InvalidCastException ex)
            {
                _threadSharedData.AddMessage("A propety in a CIM chassis object was not of the expected type - string. Details: " + ex.Message);
            }

            // Only the first chassis instance is kept; a later one is dropped and noted in the
            // messages.
            if (!_threadSharedData.SetChassisFromNullTo(chassis))
            {
                _threadSharedData.AddMessage(
                    // @lang: DoNotLocalize
                    string.Format("CIM for vmhost {0} returned more than one chassis. Using the first one.",
                    _vmhost.Uid));
            }
        }

        private void OnChassisRetrievalFailed(Exception error)
        {
            _threadSharedData.SetChassisFromNullTo(new CimChassisData());
            _threadSharedData.AddError(CimExceptionToVimException(error, "VICore_VMHostHardwareCimDataRetrievalThread_RetrieveCimData_CimChassisRetrievalFailed"));
            OnDataRetrievalComplete();
        }

        private void OnChassisRetrievalCompleted()
        {
            // Succeeds only when no instance arrived and nothing else had set a chassis, so the
            // empty object then stands for a chassis that could not be found.
            if (_threadSharedData.SetChassisFromNullTo(new CimChassisData()))
            {
                _threadSharedData.AddMessage(
                    // @lang: DoNotLocalize
                    string.Format("Failed to locate the chassis of vmhost {0} through CIM.", _vmhost.Uid));
            }

            OnDataRetrievalComplete();
        }

        /// <summary>
        /// Extracts the value after "Asset Tag:". For "Serial: X; Asset Tag: AB12; Rev: 3" the
        /// remainder after the label and one space is "AB12; Rev: 3"; it still holds a colon, so it
        /// is cut at the first ';' to give "AB12". Returns null for null input, a missing label, or
        /// a label at the very end.
        /// </summary>
        private string GetAssetTag(string otherIdentifyingInfo)
        {
            string result = null;
            if (otherIdentifyingInfo != null)
            {
                const string startSearchFor = @"Asset Tag:";
                const StringComparison comparison = StringComparison.InvariantCulture;

                int index = otherIdentifyingInfo.IndexOf(startSearchFor, comparison);

                if (index != -1)
                {
                    // Takes out start
                    int newStart = index + startSearchFor.Length;

                    // Take out the space after ':'
                    if ((newStart < otherIdentifyingInfo.Length) && (otherIdentifyingInfo[newStart] == ' '))
                    {
                        newStart++;
                    }

                    // Take in end
                    if (newStart < otherIdentifyingInfo.Length)
                    {
                        result = otherIdentifyingInfo.Substring(newStart);
                        // When no colon follows, the rest of the string is kept whole even if it
                        // contains spaces, so "Asset Tag: AB 12" gives "AB 12".
                        if (result.Contains(@":"))
                        {
                            // Find first space after sub-string
                            int endTag = result.IndexOfAny(new[] { ';', ' ', '\t', '\n', '\r' });
                            if (endTag != -1)
                            {
                                result = result.Substring(0, endTag);
                            }
                        }
                    }
                }
            }
            return result;
        }

        #endregion

        #region CIM memory module retrieval callback and code

        /// <summary>
        /// Forwards each OMC_PhysicalMemory instance, the error and the end of the enumeration to
        /// the memory module methods.
        /// </summary>
        private class CimMemoryModuleRetrievalObserver : IObserver<CimInstance>
        {
            private readonly VMHostHardwareRetrieval _p;
            public CimMemoryModuleRetrievalObserver(VMHostHardwareRetrieval p)
            {
                _p = p;
            }

            public void OnNext(CimInstance value)
            {
                _p.OnMemoryModuleRetrievalSucceeded(value);
            }

            public void OnError(Exception error)
            {
                _p.OnMemoryModuleRetrievalFailed(error);
            }

            public void OnCompleted()
            {
                _p.OnMemoryModuleRetrievalCompleted();
            }
        }

        private void OnMemoryModuleRetrievalSucceeded(CimInstance value)
        {
            // The display of this VMHostMemoryModule will be "nice", but we still need the actual number
            // of bytes so we can use it in calculations.
            var capacityInBytes = GetCimPropertyValueStringAsInt64(value.CimInstanceProperties, -1,
                    "Capacity"); // @lang:DoNotLocalize

            // Each name list is tried in order and the first property present is used. A capacity
            // of 17179869184 bytes gives 16 GB, while a missing or unparsable capacity gives -1
            // bytes, a small negative gigabyte value.
            _threadSharedData.AddMemoryModule(new VMHostMemoryModuleImpl(
                 GetCimPropertyValue<string>(value.CimInstanceProperties,
                         "ElementName", // @lang:DoNotLocalize
                         "Name", // @lang:DoNotLocalize
                         "Caption", // @lang:DoNotLocalize
                         "BankLabel"), // @lang:DoNotLocalize
                capacityInBytes / 1073741824m, // Convert bytes to gigabytes
                GetCimPropertyValue<string>(value.CimInstanceProperties,
                        "Manufacturer"), // @lang:DoNotLocalize
                GetCimPropertyValue<string>(value.CimInstanceProperties,
                        "PartNumber", // @lang:DoNotLocalize
                        "Model", // @lang:DoNotLocalize
                        "SKU"), // @lang:DoNotLocalize
                GetCimPropertyValue<string>(value.CimInstanceProperties,
                        "SerialNumber"))); // @lang:DoNotLocalize
        }

        private void OnMemoryModuleRetrievalFailed(Exception error)
        {
            // A failed enumeration still counts as a finished retrieval, so the other data is
            // published along with this error.
            _threadSharedData.AddError(CimExceptionToVimException(error, "VICore_VMHostHardwareCimDataRetrievalThread_RetrieveCimData_CimMemoryModuleRetrievalFailed"));
            OnDataRetrievalComplete();
        }

        private void OnMemoryModuleRetrievalCompleted()
        {
            OnDataRetrievalComplete();
        }

        #endregion

        #region CIM memory slot count retrieval callback and code

        /// <summary>
        /// Forwards each OMC_MemorySlot instance, the error and the end of the enumeration to the
        /// slot counting methods.
        /// </summary>
        private class CimMemorySlotCountRetrievalObserver : IObserver<CimInstance>
        {
            private readonly VMHostHardwareRetrieval _p;
            public CimMemorySlotCountRetrievalObserver(VMHostHardwareRetrieval p)
            {
                _p = p;
            }

            public void OnNext(CimInstance value)
            {
                _p.OnMemorySlotCountRetrievalSucceeded(value);
            }

            public void OnError(Exception error)
            {
                _p.OnMemorySlotCountRetrievalFailed(error);
            }

            public void OnCompleted()
            {
                _p.OnMemorySlotCountRetrievalCompleted();
            }
        }

        private void OnMemorySlotCountRetrievalSucceeded(CimInstance value)
        {
            // Only the number of instances matters here; no property of the slot is read.
            _threadSharedData.CountOneMemorySlot();
        }

        private void OnMemorySlotCountRetrievalCompleted()
        {
            OnDataRetrievalComplete();
        }

        private void OnMemorySlotCountRetrievalFailed(Exception error)
        {
            _threadSharedData.AddError(CimExceptionToVimException(error, "VICore_VMHostHardwareCimDataRetrievalThread_RetrieveCimData_CimMemorySlotRetrievalFailed"));
            OnDataRetrievalComplete();
        }

        private void GetCimMemorySlotCountAsync()
        {
            // Started after the other three retrievals in OnConnectSucceeded, but it contributes
            // its own completion to the same count of four.
            _threadSharedData.EnumerateInstancesAsync("OMC_MemorySlot",
                    new CimMemorySlotCountRetrievalObserver(this));
        }

        #endregion

        #region CIM power supply retrieval callback and code

        /// <summary>
        /// Forwards each OMC_PowerSupply instance, the error and the end of the enumeration to the
        /// power supply methods.
        /// </summary>
        private class CimPowerSupplyRetrievalObserver : IObserver<CimInstance>
        {
            private readonly VMHostHardwareRetrieval _p;
            public CimPowerSupplyRetrievalObserver(VMHostHardwareRetrieval p)
            {
                _p = p;
            }

            public void OnNext(CimInstance value)
            {
                _p.OnPowerSupplyRetrievalSucceeded(value);
            }

            public void OnError(Exception error)
            {
                _p.OnPowerSupplyRetrievalFailed(error);
            }

            public void OnCompleted()
            {
                _p.OnPowerSupplyRetrievalCompleted();
            }
        }

        /// <summary>
        /// Indexed 0 to 6 by the health value bucket computed in OnPowerSupplyRetrievalSucceeded.
        /// </summary>
        private static readonly string[] HEALTH_STATE_TEXT_LIST = {
                "Unknown", "OK", "Degraded/Warning", "Minor failure", "Major failure", "Critical failure", "Non-recoverable error"
        };

        /// <summary>
        /// Indexed directly by the operational status number, 0 to 18; any value outside that range
        /// maps to entry 0.
        /// </summary>
        private static readonly string[] OPERATIONAL_STATUS_TEXT_LIST = {
                "Unknown", "Other", "OK", "Degraded", "Stressed", "Predictive Failure", "Error", "Non-Recoverable Error", "Starting",
                "Stopping", "Stopped", "In Service", "No Contact", "Lost Communication", "Aborted", "Dormant", "Supporting Entity in Error",
                "Completed", "Power Mode"
        };

        private void OnPowerSupplyRetrievalSucceeded(CimInstance value)
        {
            // A missing or unparsable HealthState becomes 0, and the long is truncated to int by
            // the cast.
            int healthStateValue = (int)GetCimPropertyValueStringAsInt64(value.CimInstanceProperties, 0, "HealthState"); // @lang:DoNotLocalize
            // Values 0..4 will give HealthState 0, 5..9 -> 1, 10..14 -> 2 etc.
            int healthStateValueIndex = (healthStateValue < 5 || healthStateValue > 30) ? 0 : ((healthStateValue + 2) / 5);

            int operationalStatusValue = (int)GetCimPropertyValueStringAsInt64(value.CimInstanceProperties, 0, "OperationalStatus");
            // Example: 2 selects "OK", while 19 or -1 fall back to "Unknown"; the raw number is
            // still passed on unchanged next to the text.
            int operationalStatusValueIndex = (operationalStatusValue < 0 || operationalStatusValue >= OPERATIONAL_STATUS_TEXT_LIST.Length) ? 0 : operationalStatusValue;

            // The name is taken from the first present property among Name, ElementName, Caption
            // and Description.
            _threadSharedData.AddPowerSupply(new VMHostPowerSupplyImpl(
                GetCimPropertyValue<string>(value.CimInstanceProperties, "Name", "ElementName", "Caption", "Description"), // @lang:DoNotLocalize
                healthStateValue,
                HEALTH_STATE_TEXT_LIST[healthStateValueIndex],
                operationalStatusValue,
                OPERATIONAL_STATUS_TEXT_LIST[operationalStatusValueIndex]));
        }

        private void OnPowerSupplyRetrievalFailed(Exception error)
        {
            _threadSharedData.AddError(CimExceptionToVimException(error, "VICore_VMHostHardwareCimDataRetrievalThread_RetrieveCimData_CimPowerSupplyRetrievalFailed"));
            OnDataRetrievalComplete();
        }

        private void OnPowerSupplyRetrievalCompleted()
        {
            OnDataRetrievalComplete();
        }

        #endregion CIM power supply retrieval code and callbacks.


        #region CIM connection.

        /// <summary>
        /// Wraps a CIM failure in a VimException carrying the given error id, the hardware object
        /// as target, the client connection id, the host name and the original message.
        /// </summary>
        private VimException CimExceptionToVimException(Exception ex, string errorId)
        {
            return ExceptionHelper.CreateServerWrapperException(
                errorId,
                Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.NotSpecified,
                _hardware, ex, typeof(VimException), ResourceHelper.ResourceService,
                _vmhost.Client.ConnectionId, _vmhost.Name, ex.Message); // @lang:DoNotLocalize
        }

        /// <summary>
        /// Attempt to establish a CIM connection to the ESX host target. This connection
        /// will be used to get CIM data traditionally provided by OMC providers.
        /// </summary>
        private void ConnectCimAsync()
        {
            // Retrieve a ticket for a CIM connection.
            var ticket = ((Vim.HostSystem)_vmhost.ExtensionData).AcquireCimServicesTicket();
            // The session id from AcquireCimServicesTicket serves as both the user name and the
            // password of the Digest credential built below.
            var sessionId = ticket.SessionId;
            // Connects over HTTPS on port 443; each certificate check is enabled unless the
            // matching skip flag passed to the constructor is set.
            var options = new WSManSessionOptions
            {
                DestinationPort = 443,
                CertCACheck = !_skipCaCheck,
                CertCNCheck = !_skipCnCheck,
                CertRevocationCheck = !_skipRevocationCheck,
                UseSsl = true,
                PacketEncoding = PacketEncoding.Utf8
            };
            SecureString password = new SecureString();
            foreach (char c in sessionId)
            {
                password.AppendChar(c);
            }
            var psCred = new PSCredential(sessionId, password);
            // Going through PSCredential and NetworkCredential splits the user name into domain
            // and user parts for CimCredential.
            var networkCred = psCred.GetNetworkCredential();
            var cimCred = new CimCredential(PasswordAuthenticationMechanism.Digest, networkCred.Domain, networkCred.UserName, networkCred.SecurePassword);

            options.AddDestinationCredentials(cimCred);
            // Returns at once; the outcome arrives later on a callback thread through
            // CimConnectObserver.
            CimSession.CreateAsync(_vmhost.Name, options).Subscribe(new CimConnectObserver(this));
        }
        #endregion CIM connection.

        #endregion CIM retrieval

        #endregion Asynchronous retrieval definitions and calbacks

        /// <summary>
        /// Receives the combined CIM data once all four retrievals have finished; also used as the
        /// target object of wrapped errors.
        /// </summary>
        private readonly VMHostHardwareImpl _hardware;
        /// <summary>
        /// Source of the host name used for the connection and for errors, its Uid used in
        /// messages, and the HostSystem view that issues the CIM services ticket.
        /// </summary>
        private readonly VMHostInterop _vmhost;
        private readonly bool _skipCaCheck;
        private readonly bool _skipCnCheck;
        private readonly bool _skipRevocationCheck;

        private const string CIM_NAMESPACE = @"root/cimv2";

        /// <summary>
        /// One instance per retrieval object, so a single object supports one Start; a second Start
        /// would share the same completion count and chassis slot.
        /// </summary>
        private ThreadSharedData _threadSharedData = new ThreadSharedData();

        public VMHostHardwareRetrieval(VMHostHardwareImpl hardware, VMHostInterop vmhost,
            bool skipCaCheck, bool skipCnCheck, bool skipRevocationCheck)
        {
            _hardware = hardware;
            _vmhost = vmhost;

            _skipCaCheck = skipCaCheck;
            _skipCnCheck = skipCnCheck;
            _skipRevocationCheck = skipRevocationCheck;
        }

        public void Start()
        {
            // Everything after this runs on CIM callback threads and ends in
            // OnDataRetrievalComplete.
            ConnectCimAsync();
        }

        public void WaitForCompletion()
        {
        }

        #region CIM chassis serial number and manufacturer

        private void GetCimChassisDataAsync()
        {
            // When the hardware object already has full chassis data, no enumeration runs; an
            // empty chassis is stored and this path's completion is registered right away.
            if (!_hardware.IsChassisDataIncomplete())
            {
                _threadSharedData.SetChassisFromNullTo(new CimChassisData());
                OnDataRetrievalComplete();
            }
            else
            {
                _threadSharedData.EnumerateInstancesAsync("OMC_Chassis",
                        new CimChassisRetrievalObserver(this));
            }
        }

        /// <summary>
        /// Returns the value of the first listed property present in the collection, even if that
        /// value is null, and default(T) when none is present. A value of another type makes the
        /// cast throw InvalidCastException.
        /// </summary>
        private static T GetCimPropertyValue<T>(CimKeyedCollection<CimProperty> cimProperties, params string[] propertyFallbackList)
        {
            // implicit default(T) cast
            T result = default(T);

            foreach (var propertyName in propertyFallbackList)
            {
                CimProperty cimProperty = cimProperties[propertyName];
                if (cimProperty != null)
                {
                    result = (T)cimProperty.Value;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// The value must come as a string: "8192" gives 8192, while a missing property or text
        /// like "n/a" gives defaultValue.
        /// </summary>
        private static long GetCimPropertyValueStringAsInt64(CimKeyedCollection<CimProperty> cimProperties, long defaultValue, params string[] propertyFallbackList)
        {
            var stringValue = GetCimPropertyValue<string>(cimProperties, propertyFallbackList);

            long parsedValue;
            if (stringValue == null || !long.TryParse(stringValue, out parsedValue))
            {
                parsedValue = defaultValue;
            }
            return parsedValue;
        }

        #endregion

        #region CIM memory module list

        private void GetCimMemoryModulesAsync()
        {
            _threadSharedData.EnumerateInstancesAsync("OMC_PhysicalMemory", new CimMemoryModuleRetrievalObserver(this));
        }
        #endregion

        #region CIM power supply profiles

        private void GetCimPowerSuppliesAsync()
        {
            _threadSharedData.EnumerateInstancesAsync("OMC_PowerSupply", new CimPowerSupplyRetrievalObserver(this));
        }

        #endregion CIM power supply profiles

        private void OnDataRetrievalComplete()
        {
            // Every caller except the one registering the fourth completion returns here, so the
            // code below runs on a single callback thread once.
            if (!_threadSharedData.RegisterAsyncRetrievalCompletion())
            {
                return;
            }

            try
            {
                // fill data into the ESXi host object and let the robber barons take over...
                _threadSharedData.AddMessage("Will now update CIM data in the output object");
                // Non-null by this point, because each path that can end the chassis retrieval or
                // the connection stores at least an empty chassis before registering its
                // completion.
                var chassis = _threadSharedData.GetChassis();
                _hardware.AddCimData(
                    chassis.Manufacturer,
                    chassis.Model,
                    chassis.SerialNumber,
                    chassis.AssetTag,
                    _threadSharedData.GetMemorySlotCount(),
                    _threadSharedData.GetMemoryModuleList(),
                    _threadSharedData.GetPowerSupplyList(),
                    _threadSharedData.GetErrorList());
                _threadSharedData.AddMessage("All work has been finished. Exiting thread.");
            }
            finally
            {
                // Runs even if AddCimData throws, so the CIM session is released on every path
                // that reaches this point.
                _threadSharedData.DisposeCimSession();
            }
        }
    }
}
