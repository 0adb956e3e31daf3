/*
 * Holds a role as values fixed in the constructor, plus the client used only to build its Uid. A
 * null privilege list becomes an empty array, so PrivilegeList is never null. Uid is built on each
 * read from the client's connection id, the Role key and the numeric Id as text.
 */
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.PermissionManagement;
using EvteTo.VimAutomation.ViCore.Util10;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.PermissionManagement
{
   /// <summary>
   /// A role of the authorization manager with the ids of its privileges.
   /// </summary>
   public class RoleImpl : VersionedObjectImpl, RoleInterop
   {
      private readonly VimClient _client;
      private readonly Vim.AuthorizationRole _extensionData;

      internal RoleImpl(string name, string description, bool isSystem, string[] privilegeList, int id,
         VimClient client, Vim.AuthorizationRole extensionData)
      {
         Name = name;
         Description = description;
         IsSystem = isSystem;
         // Null is replaced by an empty array so callers can enumerate without a null check.
         PrivilegeList = privilegeList ?? new string[0];
         Id = id;
         _client = client;
         _extensionData = extensionData;
      }

      public string Name { get; private set; }

      public string Description { get; private set; }

      public bool IsSystem { get; private set; }

      public string[] PrivilegeList { get; private set; }

      public int Id { get; private set; }

      public string Uid
      {
         // The numeric Id becomes text for the last part; e.g. Id 5 gives the text 5.
         get { return DistinguishedName.AppendRdn(_client.ConnectionId, "Role", Id.ToString()); }
      }

      public object ExtensionData
      {
         get { return _extensionData; }
      }

      public override string ToString()
      {
         return Name;
      }
   }
}
