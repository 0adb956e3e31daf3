using System.Collections.Generic;
using EvteTo.VimAutomation.Cloud.Impl.V1.Service;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.ComponentManagement;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Plugs the cloud object lookup (by name, for the cmdlets' object parameters) and the cloud
    /// tasks into the core service when the component is loaded. The cloud core service is reached
    /// through CIServiceFactory, not as a component service.
    /// </summary>
    public class CIComponentImpl : ComponentInterop
    {
        public void Initialize()
        {
            CoreServiceFactory.CoreService.AddObjectInteropProvider(new CICoreObjectInteropCoreServiceProviderImpl());
            CoreServiceFactory.CoreService.TaskService.RegisterProvider(Tasks.CiTaskServiceProviderImpl.Instance);
            // Names given for these parameters are looked up on the cmdlet's own servers.
            CoreServiceFactory.CoreService.RegisterWrapperType(typeof(OrgVdc), typeof(StringWrapperOrgVdc));
            CoreServiceFactory.CoreService.RegisterWrapperType(typeof(CIVApp), typeof(StringWrapperCIVApp));
            CoreServiceFactory.CoreService.RegisterWrapperType(typeof(CIVAppTemplate), typeof(StringWrapperCIVAppTemplate));
        }

        public void OnComponentsInitialized(IDictionary<string, ComponentServiceInterop> requiredServiceList)
        {
        }

        public void Uninitialize()
        {
        }

        public ComponentServiceInterop[] ProvidedServices
        {
            get { return null; }
        }
    }
}
