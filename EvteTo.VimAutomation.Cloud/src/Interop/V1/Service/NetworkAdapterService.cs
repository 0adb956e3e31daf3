using System.Collections.Generic;
using System.Net;
using EvteTo.VimAutomation.Cloud.Types.V1;

namespace EvteTo.VimAutomation.Cloud.Interop.V1.Service
{
   /// <summary>
   /// Network adapters of the VMs of vApps.
   /// </summary>
   public interface NetworkAdapterService
   {
      /// <summary>
      /// The network adapters of the given VMs, only the primary ones (or only the others) when
      /// isPrimaryFilter is given.
      /// </summary>
      IEnumerable<CINetworkAdapterInterop> GetNetworkAdapter(List<CIVMInterop> vms = null, bool? isPrimaryFilter = null);

      /// <summary>
      /// The network adapters connected to the given vApp networks.
      /// </summary>
      IEnumerable<CINetworkAdapterInterop> GetNetworkAdapter(List<CIVAppNetworkInterop> networks, bool? isPrimary = null);

      /// <summary>
      /// Changes the connection, address, MAC address, network or primary flag of the adapter and
      /// returns it as it is afterwards.
      /// </summary>
      CINetworkAdapterInterop SetCINetworkAdapter(CINetworkAdapterInterop networkAdapter, bool? isConnected, IPAddress ipAddress,
         IPAddressAllocationMode? ipAddressAllocationMode, bool resetMACAddress, string macAddress, bool networkSpecified,
         CIVAppNetworkInterop vAppNetwork, bool primary);
   }
}
