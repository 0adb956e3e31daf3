using System;
using EvteTo.VimAutomation.Cloud.Impl.V1.Exceptions;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
   /// <summary>
   /// Finds the configuration of a vApp network in the network configuration section of its
   /// vApp, where changes to the network are made and sent back.
   /// </summary>
   internal class VAppNetworkViewHelper
   {
      private readonly CIClientImpl _client;

      public VAppNetworkViewHelper(CIClientImpl client)
      {
         _client = client;
      }

      /// <summary>
      /// Reads the network configuration section of the network's vApp.
      /// </summary>
      public NetworkConfigSection GetVAppNetworkConfigSection(CIVAppNetworkInterop network)
      {
         var vApp = new Views.VApp(network.VApp.Href, _client.ConnectivityService.ViewClient);
         return vApp.GetNetworkConfigSection();
      }

      /// <summary>
      /// The configuration of the network in the section.
      /// </summary>
      public VAppNetworkConfiguration LocateVAppNetworkConfigurationForNetwork(NetworkConfigSection section, CIVAppNetworkInterop network)
      {
         return section.NetworkConfig[LocateVAppNetworkConfigurationIndexForNetwork(section, network)];
      }

      /// <summary>
      /// The index of the configuration of the network in the section: the one with the network's
      /// href, else the one with its name. Throws when there is none.
      /// </summary>
      public int LocateVAppNetworkConfigurationIndexForNetwork(NetworkConfigSection section, CIVAppNetworkInterop network)
      {
         VAppNetworkConfiguration[] configurations = section.NetworkConfig ?? new VAppNetworkConfiguration[0];
         int index = Array.FindIndex(configurations,
            configuration => configuration.Href != null && string.Equals(configuration.Href, network.Href, StringComparison.OrdinalIgnoreCase));
         if (index < 0)
         {
            index = Array.FindIndex(configurations,
               configuration => string.Equals(configuration.NetworkName, network.Name, StringComparison.OrdinalIgnoreCase));
         }
         if (index < 0)
         {
            throw new CIEntityNotFoundException(network.Id);
         }
         return index;
      }
   }
}
