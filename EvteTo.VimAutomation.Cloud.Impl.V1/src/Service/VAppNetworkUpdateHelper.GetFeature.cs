using System;
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
   internal partial class VAppNetworkUpdateHelper
   {
      /// <summary>
      /// The network service of type T (firewall, NAT, ...) of the vApp network's configuration,
      /// or null when the network has none.
      /// </summary>
      private static T GetFeature<T>(VAppNetworkConfiguration vAppNetworkConfiguration)
         where T : NetworkService
      {
         NetworkService[] features = vAppNetworkConfiguration.Configuration.Features;
         return features == null ? null : (T)Array.Find(features, feature => feature is T);
      }
   }
}
