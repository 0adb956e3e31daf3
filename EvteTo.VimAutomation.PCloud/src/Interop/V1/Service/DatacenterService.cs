using System.Collections.Generic;
using EvteTo.VimAutomation.Cloud.Types.V1.RelatedObject;

namespace EvteTo.VimAutomation.PCloud.Interop.V1.Service
{
   /// <summary>
   /// Virtual data centers of a subscription account.
   /// </summary>
   public interface DatacenterService
   {
      /// <summary>
      /// Lists the data centers of all services, optionally filtered by name (wildcards allowed).
      /// Throws a PIException on an on-demand account.
      /// </summary>
      IEnumerable<PIDatacenterInterop> GetPIDatacenters(string[] nameFilter);

      /// <summary>
      /// Opens a session on the management server behind the data center; null when none was
      /// opened.
      /// </summary>
      CISessionDetails GetVCDSessionToken(PIDatacenterInterop datacenter);
   }
}
