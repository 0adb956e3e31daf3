using System.Collections.Generic;

namespace EvteTo.VimAutomation.Cloud.Interop.V1.Service
{
   /// <summary>
   /// Network pools of the provider.
   /// </summary>
   public interface NetworkPoolService
   {
      /// <summary>
      /// The network pools whose name matches one of the patterns (all when null).
      /// </summary>
      IEnumerable<NetworkPoolInterop> GetCloudNetworkPool(string[] name);

      /// <summary>
      /// The network pools whose name matches one of the patterns, used by the given organization
      /// vDCs or provider vDCs; a null filter does not restrict.
      /// </summary>
      IEnumerable<NetworkPoolInterop> GetCloudNetworkPool(string[] name, OrgVdcInterop[] orgVdcs, ProviderVdcInterop[] providerVdcs);

      /// <summary>
      /// The network pools with the given ids.
      /// </summary>
      IEnumerable<NetworkPoolInterop> GetCloudNetworkPoolById(string[] ids);
   }
}
