/*
 * Registers the license cmdlets component. Initialize runs its registration step at most once per
 * instance, and OnComponentsInitialized stores the license service taken from the required-service
 * map. The component provides no services of its own.
 */
namespace EvteTo.VimAutomation.License.Commands
{
    using EvteTo.VimAutomation.License.Interop;
    using EvteTo.VimAutomation.Sdk.Interop;
    using EvteTo.VimAutomation.Sdk.Interop.V1.ComponentManagement;

    /// <summary>
    /// Implements the External Component interface for EvteTo License
    /// PowerCLI component.
    /// </summary>
    public class LicenseCmdletsComponent : ComponentInterop
    {
        /// <summary>
        /// Guards Initialize so that repeated calls do not register again.
        /// </summary>
        private bool _initialized;
        private LicenseServiceInterop _licenseService;

        /// <summary>
        /// Gets the License service object.
        /// </summary>
        public LicenseServiceInterop LicenseService
        {
            // Null until OnComponentsInitialized has run.
            get { return _licenseService; }
        }

        public void Initialize()
        {
            if (!_initialized)
            {
                RegisterObnWrappers();
                _initialized = true;
            }
        }

        public void OnComponentsInitialized(System.Collections.Generic.IDictionary<string, ComponentServiceInterop> requiredServiceList)
        {
            // Reads the entry under "LicenseService". The cast throws InvalidCastException if that
            // entry is not a LicenseServiceInterop.
            _licenseService = (LicenseServiceInterop)requiredServiceList["LicenseService"];
        }

        public void Uninitialize()
        {
        }

        public ComponentServiceInterop[] ProvidedServices
        {
            get { return new ComponentServiceInterop[] { }; }
        }

        /// <summary>
        /// Register the Cmdlets' Object-Name-Bind wrappers.
        /// </summary>
        private static void RegisterObnWrappers()
        {
        }
    } // LicenseCmdletsComponent
}
