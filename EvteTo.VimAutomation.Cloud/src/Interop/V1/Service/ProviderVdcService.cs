using System.Collections.Generic;
using EvteTo.VimAutomation.Cloud.Types.V1;

namespace EvteTo.VimAutomation.Cloud.Interop.V1.Service
{
   /// <summary>
   /// Provider vDCs.
   /// </summary>
   public interface ProviderVdcService
   {
      /// <summary>
      /// The provider vDCs whose name matches one of the patterns, that reach the given external
      /// networks or back the given organization vDCs; a null filter does not restrict.
      /// </summary>
      IEnumerable<ProviderVdcInterop> GetProviderVdc(string[] nameFilter, ExternalNetworkInterop[] externalNetwork, OrgVdc[] organizationVdc);

      /// <summary>
      /// The provider vDCs with the given ids.
      /// </summary>
      IEnumerable<ProviderVdcInterop> GetProviderVdc(string[] idFilter);

      /// <summary>
      /// The provider vDCs with the given ids or names that reach the given external networks; a
      /// null filter does not restrict.
      /// </summary>
      IEnumerable<ProviderVdcInterop> GetProviderVdcByIdNameExtNetwork(string[] idFilter, string[] nameFilter, ExternalNetworkInterop[] externalNetwork);
   }
}
