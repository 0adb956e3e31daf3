using System.Collections.Generic;

namespace EvteTo.VimAutomation.Cloud.Interop.V1.Service
{
   /// <summary>
   /// Virtual data centers of the organizations.
   /// </summary>
   public interface OrganizationVdcService
   {
      /// <summary>
      /// The organization vDCs with the given ids.
      /// </summary>
      IEnumerable<OrgVdcInterop> GetOrganizationVdc(string[] ids);

      /// <summary>
      /// The organization vDCs whose name matches one of the patterns, of the given organizations
      /// and provider vDCs; a null filter does not restrict.
      /// </summary>
      IEnumerable<OrgVdcInterop> GetOrganizationVdc(string[] nameFilter, OrgInterop[] org, ProviderVdcInterop[] providerVdc);
   }
}
