using System.Collections.Generic;

namespace EvteTo.VimAutomation.Cloud.Interop.V1.Service
{
   /// <summary>
   /// Networks of the organizations.
   /// </summary>
   public interface OrganizationNetworkService
   {
      /// <summary>
      /// The networks whose name matches one of the patterns, of the given organizations and
      /// organization vDCs, connected to the given external networks and made from the given
      /// network pools; a null filter does not restrict.
      /// </summary>
      IEnumerable<OrgNetworkBaseInterop> GetCloudOrganizationNetwork(string[] nameFilter, OrgInterop[] org, OrgVdcInterop[] orgVdc,
         ExternalNetworkInterop[] externalNetwork, NetworkPoolInterop[] networkPool);
   }
}
