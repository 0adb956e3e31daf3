/*
 * Publishes the license service to the component framework. After all components are initialized,
 * the ViCoreService entry is read from the shared service map and kept. Both LicenseService and
 * ProvidedServices read LicenseServiceFactory.LicenseService.
 */
using System.Collections.Generic;

using EvteTo.VimAutomation.License.Interop;
using EvteTo.VimAutomation.Sdk.Interop.V1.ComponentManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1;

namespace EvteTo.VimAutomation.License.Impl
{
   public class LicenseComponent : ComponentInterop
   {
      private ViCoreServiceInterop _viCoreService;

      public void Initialize()
      {
      }

      public void OnComponentsInitialized(IDictionary<string, ComponentServiceInterop> requiredServiceList)
      {
         // Throws KeyNotFoundException if the map has no "ViCoreService" key, and
         // InvalidCastException if the entry is not a ViCoreServiceInterop.
         _viCoreService = (ViCoreServiceInterop)requiredServiceList["ViCoreService"];
      }

      public void Uninitialize()
      {
      }

      public LicenseServiceInterop LicenseService
      {
         get 
         {
            return LicenseServiceFactory.LicenseService;
         }
      }

      public ComponentServiceInterop[] ProvidedServices
      {
         get 
         {
            // A new one-element array is built on every get, so callers cannot change a shared
            // list.
            ComponentServiceInterop[] serviceList = new ComponentServiceInterop[] 
                                                      {
                                                         LicenseServiceFactory.LicenseService 
                                                      };
            return serviceList;
         }
      }
   }
}
