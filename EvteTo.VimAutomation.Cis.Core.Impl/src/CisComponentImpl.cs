using System.Collections.Generic;
using EvteTo.VimAutomation.Cis.Core.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.ComponentManagement;

namespace EvteTo.VimAutomation.Cis.Core.Impl.V1
{
   /// <summary>
   /// Provides the CIS core service to the other components.
   /// </summary>
   public class CisComponentImpl : ComponentInterop
   {
      public void Initialize()
      {
      }

      public void OnComponentsInitialized(IDictionary<string, ComponentServiceInterop> requiredServiceList)
      {
      }

      public void Uninitialize()
      {
      }

      public ComponentServiceInterop[] ProvidedServices
      {
         get
         {
            // The factory's single instance, the same one its callers reach through it.
            return new ComponentServiceInterop[] { CisServiceFactory.CisCoreService };
         }
      }
   }
}
