using EvteTo.VimAutomation.Sdk.Interop.V1.ComponentManagement;

namespace EvteTo.VimAutomation.PCloud.Interop.V1
{
   /// <summary>
   /// The service of the PI component, provided under the name "PICoreService".
   /// </summary>
   public interface PICoreServiceInterop : ComponentServiceInterop
   {
      PIClientManager ClientManager { get; }
   }
}
