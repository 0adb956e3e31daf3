/*
 * Registers this module's string wrapper types with the core service on first initialization. Once
 * components are initialized, it keeps the OM core component service in a static field that other
 * code can read.
 */
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.ComponentManagement;
using EvteTo.VimAutomation.vROps.Interop.V1;

namespace EvteTo.VimAutomation.vROps.Commands
{
    /// <summary>
    /// Implementation of the ComponentInterop interface that is used to provide/require services
    /// and to perform other initialization/uninitialization tasks.
    /// </summary>
    public class OMCommandsComponentImpl : ComponentInterop
    {
        private static OMCoreComponentServiceInterop _omCoreComponentService;
        /// <summary>
        /// Per-instance guard, so repeated Initialize calls on the same object register the
        /// wrappers only once.
        /// </summary>
        private bool _initialized;
        public static OMCoreComponentServiceInterop OMCoreComponentService
        {
            get { return _omCoreComponentService; }
        }


        public void Initialize()
        {
            if (!_initialized)
            {
                _initialized = true;
                RegisterObnWrappers();
            }
        }

        private static void RegisterObnWrappers()
        {
            var stringWrapperImpl = typeof(Types.V1.StringWrappers.StringWrapperImpl);
            var assembly = System.Reflection.Assembly.GetAssembly(stringWrapperImpl);
            var types = assembly.GetTypes();

            foreach (var t in types)
            {
                // StringWrapperImpl itself is skipped; only sibling types in its namespace that
                // carry the StringWrapper prefix qualify.
                if (t.Namespace == stringWrapperImpl.Namespace &&
                    t.Name.StartsWith("StringWrapper") && t != stringWrapperImpl)
                {
                    // Example: a type StringWrapperOMAlert yields the name OMAlert, and its
                    // implemented interface of that name is registered with the type as its
                    // wrapper.
                    var interfaceName = t.Name.Replace(typeof(StringWrapper).Name, "");
                    var stringWrapperInterface = t.GetInterface(interfaceName);

                    CoreServiceFactory.CoreService.RegisterWrapperType(stringWrapperInterface, t);
                }
            }
        }

        // Implementing the ComponentInterop interface:

        public void OnComponentsInitialized(IDictionary<string, ComponentServiceInterop> requiredServiceList)
        {
            // Throws if the dictionary has no OMCoreComponentService entry, or if the entry is not
            // an OMCoreComponentServiceInterop.
            _omCoreComponentService = (OMCoreComponentServiceInterop)requiredServiceList["OMCoreComponentService"];
        }

        public ComponentServiceInterop[] ProvidedServices
        {
            get
            {
                //Command module doesn't provide services
                return null;
            }
        }
        public void Uninitialize()
        {
        }
    }
}
