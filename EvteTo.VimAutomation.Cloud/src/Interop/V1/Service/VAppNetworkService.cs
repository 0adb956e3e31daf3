using System.Collections.Generic;
using System.Net;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;

namespace EvteTo.VimAutomation.Cloud.Interop.V1.Service
{
   /// <summary>
   /// Networks of the vApps.
   /// </summary>
   public interface VAppNetworkService
   {
      /// <summary>
      /// Connects the vApp directly to the parent network through a new vApp network.
      /// </summary>
      TaskInterop CreateDirectCiVAppNetwork(CIVAppInterop vapp, OrgNetworkBaseInterop parentNetwork);

      /// <summary>
      /// Creates a vApp network routed to the parent network, or isolated when parentNetwork is
      /// null.
      /// </summary>
      TaskInterop CreateRoutedCiVAppNetwork(string description, bool firewallEnabled, string dnsSuffix, IPAddress gateway, string name,
         IPAddress netmask, OrgNetworkBaseInterop parentNetwork, IPAddress primaryDns, IPAddress secondaryDns, IPRangeList staticIpPool,
         CIVAppInterop vapp);

      /// <summary>
      /// Changes the name, description, DNS settings or static IP pool of the networks; a null
      /// value is left unchanged. One task per network.
      /// </summary>
      IEnumerable<TaskInterop> UpdateVAppNetworkBasicSettings(IList<CIVAppNetworkInterop> networkList, string description, string dnsSuffix,
         string name, IPAddress primaryDns, IPAddress secondaryDns, IPRangeList staticIpPool);

      /// <summary>
      /// Changes the fencing, firewall, NAT or parent network of the networks; a null value is
      /// left unchanged. One task per network.
      /// </summary>
      IEnumerable<TaskInterop> UpdateVAppNetworkUplinkSettings(IList<CIVAppNetworkInterop> networkList, bool? fenced, bool? firewallEnabled,
         bool? natEnabled, OrgNetworkBaseInterop parentNetwork);

      /// <summary>
      /// The networks of the given vApps whose name matches one of the patterns and whose
      /// connection type is one of the given; a null filter does not restrict.
      /// </summary>
      IEnumerable<CIVAppNetworkInterop> GetVAppNetwork(CIVAppInterop[] vappList, string[] nameFilter, CIVAppNetworkConnectionType[] connectionType);

      /// <summary>
      /// The network of the vApp with exactly this name, or null.
      /// </summary>
      CIVAppNetworkInterop GetVAppNetworkByExactName(string name, CIVAppInterop vapp);

      /// <summary>
      /// The vApp networks with the given ids.
      /// </summary>
      IEnumerable<CIVAppNetworkInterop> GetVAppNetwork(params string[] idList);

      /// <summary>
      /// Removes the networks from their vApps. One task per vApp.
      /// </summary>
      IEnumerable<CITaskInterop> DeleteVAppNetwork(ICollection<CIVAppNetworkInterop> networkList);
   }
}
