/*
 * Plugs the OM component into the SDK's component model. Initialize adds the OM name-lookup
 * provider to the core service, and OMCoreComponentService and ProvidedServices both return
 * OMServiceFactory.OmCoreComponentService. OnComponentsInitialized and Uninitialize do nothing.
 */
#region

using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.ComponentManagement;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Interop.V1.Service;

#endregion

namespace EvteTo.VimAutomation.vROps.Impl.V1
{
    public class OMComponentImpl : ComponentInterop
    {
        #region Methods

        public void Initialize()
        {
            CoreServiceFactory.CoreService.AddObjectInteropProvider(new OMObjectInteropCoreServiceProvider());
        }

        public void OnComponentsInitialized(IDictionary<string, ComponentServiceInterop> requiredServiceList)
        {
        }

        public OMCoreComponentServiceInterop OMCoreComponentService
        {
            get
            {
                return OMServiceFactory.OmCoreComponentService;
            }
        }
        public ComponentServiceInterop[] ProvidedServices
        {
            get
            {
                // Builds a new one-element array on each read.
                return new ComponentServiceInterop[] { OMServiceFactory.OmCoreComponentService };
            }
        }
        public void Uninitialize()
        {
        }

        #endregion
    }
}
