using System.Collections.Generic;

namespace EvteTo.VimAutomation.Cloud.Interop.V1.Service
{
   /// <summary>
   /// Users of the organizations.
   /// </summary>
   public interface UserService
   {
      /// <summary>
      /// The users whose name matches one of the patterns, of the given organizations, holding
      /// one of the given roles; a null filter does not restrict.
      /// </summary>
      IEnumerable<CIUserInterop> GetUser(string[] nameFilter, OrgInterop[] org, CIRoleInterop[] role);
   }
}
