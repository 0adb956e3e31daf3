using System.Collections.Generic;
using EvteTo.VimAutomation.PCloud.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.ComponentManagement;

namespace EvteTo.VimAutomation.PCloud.Impl.V1
{
   /// <summary>
   /// Provides the PI core service to the other components.
   /// </summary>
   public class PIComponentImpl : ComponentInterop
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
            // The factory's single instance, the same one the cmdlets reach through it.
            return new ComponentServiceInterop[] { PIServiceFactory.PICoreService };
         }
      }
   }
}
