using System.Collections.Generic;

namespace EvteTo.VimAutomation.PCloud.Interop.V1.Service
{
   /// <summary>
   /// Billing data of an account.
   /// </summary>
   public interface BillingService
   {
      /// <summary>
      /// Lists the service groups available to the user.
      /// </summary>
      IEnumerable<PIServiceGroupInterop> GetPIServiceGroups();
   }
}
