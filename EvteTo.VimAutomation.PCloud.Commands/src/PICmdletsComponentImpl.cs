/*
 * Component hook for the PI cmdlets. Initialize registers the string wrapper types once, and
 * OnComponentsInitialized keeps the PICoreService from the services the component manager
 * supplies. The component provides no services of its own and has nothing to undo on Uninitialize.
 */
using EvteTo.VimAutomation.PCloud.Interop.V1;
using EvteTo.VimAutomation.PCloud.Interop.V1.Service;
using EvteTo.VimAutomation.PCloud.Types;
using EvteTo.VimAutomation.PCloud.Types.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.ComponentManagement;
using EvteTo.VimAutomation.Sdk.Util10;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace EvteTo.VimAutomation.PCloud.Commands
{
   public  class PICmdletsComponentImpl : ComponentInterop
   {
        private PICoreServiceInterop _piCoreService = null;
        /// <summary>
        /// After the first Initialize, further calls do nothing.
        /// </summary>
        private bool _initialized = false;

        public PICoreServiceInterop PICoreService
        {
            get { return _piCoreService; }
        }

        public void Initialize()
        {
            if (!_initialized)
            {
                RegisterObnWrappers();
                _initialized = true;
            }
        }

        public void OnComponentsInitialized(IDictionary<string, ComponentServiceInterop> requiredServiceList)
        {
            // The dictionary must hold the key PICoreService; if that key is absent, the indexer
            // throws KeyNotFoundException.
            _piCoreService = (PICoreServiceInterop)requiredServiceList["PICoreService"];
        }

        /// <summary>
        /// Iterates all types in EvteTo.VimAutomation.PCloud.Types.V1 that extend the StringWrapper AbstractSingleValuedWrapper type
        /// and registers all wrappers with the core obn selector.
        /// </summary>
        static void RegisterObnWrappers()
        {
            Type stringWrapperBaseType = typeof(StringWrapperImpl);
            Assembly assemblyContainingStringWrapper = Assembly.GetAssembly(stringWrapperBaseType);

            Type[] allowdTypesInNamespace = assemblyContainingStringWrapper.GetTypes();
            foreach (Type type in allowdTypesInNamespace)
            {
                // Picks types in the same namespace as StringWrapperImpl whose names start with
                // StringWrapper, leaving out StringWrapperImpl itself.
                if (type.Namespace == stringWrapperBaseType.Namespace && type.Name.StartsWith("StringWrapper") && type != stringWrapperBaseType)
                {
                    // The interface name is the type name with StringWrapper removed, so
                    // StringWrapperFoo maps to interface Foo, which GetInterface looks up by name
                    // among the type's interfaces.
                    string interfaceName = type.Name.Replace(typeof(StringWrapper).Name, string.Empty);
                    Type wrapperInterface = type.GetInterface(interfaceName);

                    CoreServiceFactory.CoreService.RegisterWrapperType(wrapperInterface, type);
                }
            }
        }

        public void Uninitialize()
        {
            //nothing to do
        }

        public ComponentServiceInterop[] ProvidedServices
        {
            // A new empty array on each read.
            get { return new ComponentServiceInterop[] { }; }
        }
    }
}
