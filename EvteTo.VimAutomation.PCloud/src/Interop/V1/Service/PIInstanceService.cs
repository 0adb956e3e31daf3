using System.Collections.Generic;
using EvteTo.VimAutomation.Cloud.Types.V1.RelatedObject;

namespace EvteTo.VimAutomation.PCloud.Interop.V1.Service
{
   /// <summary>
   /// Compute instances of an on-demand account.
   /// </summary>
   public interface PIInstanceService
   {
      /// <summary>
      /// Lists the compute instances, optionally filtered by region and by name (wildcards
      /// allowed). Throws a PIException on a subscription account.
      /// </summary>
      IEnumerable<PIComputeInstanceInterop> GetPIComputeInstances(string[] regionFilter,
                                                                  string[] nameFilter = null);

      /// <summary>
      /// Opens a session on the management server behind the instance; null when none was opened.
      /// </summary>
      CISessionDetails GetVCDSessionToken(PIComputeInstanceInterop instance);
   }
}
