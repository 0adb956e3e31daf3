using System.Collections.Generic;

namespace EvteTo.VimAutomation.Cloud.Interop.V1.Service
{
   /// <summary>
   /// External networks of the provider.
   /// </summary>
   public interface ExternalNetworkService
   {
      /// <summary>
      /// The external networks whose name matches one of the patterns, reached by the given
      /// provider vDCs and used by the given network pools; a null filter does not restrict.
      /// </summary>
      IEnumerable<ExternalNetworkInterop> GetCloudExternalNetwork(string[] nameFilter, ProviderVdcInterop[] providerVdc, NetworkPoolInterop[] networkPool);
   }
}
