using System.Collections.Generic;
using EvteTo.VimAutomation.Cloud.Types.V1;

namespace EvteTo.VimAutomation.Cloud.Interop.V1.Service
{
   /// <summary>
   /// Roles of the users.
   /// </summary>
   public interface RoleService
   {
      /// <summary>
      /// The roles whose name matches one of the patterns, held by the given users; a null filter
      /// does not restrict.
      /// </summary>
      IEnumerable<CIRoleInterop> GetRole(string[] nameFilter, CIUser[] cloudUser);

      /// <summary>
      /// The roles with the given ids.
      /// </summary>
      IEnumerable<CIRoleInterop> GetRole(string[] idFilter);

      /// <summary>
      /// The ids of the roles of the given users.
      /// </summary>
      List<string> GetRoleIdByUser(CIUser[] userInterops);
   }
}
