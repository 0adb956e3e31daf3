using System.Collections.Generic;

namespace EvteTo.VimAutomation.Cloud.Interop.V1.Service
{
   /// <summary>
   /// Organizations.
   /// </summary>
   public interface OrganizationService
   {
      /// <summary>
      /// The organizations whose name matches one of the patterns (all the user can see when
      /// null).
      /// </summary>
      IEnumerable<OrgInterop> GetCloudOrganization(string[] nameFilter);

      /// <summary>
      /// The organizations with the given ids.
      /// </summary>
      IEnumerable<OrgInterop> GetCloudOrganizationById(string[] ids);

      /// <summary>
      /// The organization the user is logged in to.
      /// </summary>
      OrgInterop GetConnectedOrganization();
   }
}
