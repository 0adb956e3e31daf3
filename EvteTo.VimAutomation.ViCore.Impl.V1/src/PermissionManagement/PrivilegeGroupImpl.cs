/*
 * Holds a privilege group as values fixed in the constructor, plus the client used only to build
 * its Uid. Uid is computed on each read by appending a PrivilegeGroup part with the group Id to
 * the client's connection id, so the client must be set before Uid is read.
 */
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.PermissionManagement;
using EvteTo.VimAutomation.ViCore.Util10;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.PermissionManagement
{
   /// <summary>
   /// A group of privileges of the authorization manager with the ids of its privileges.
   /// </summary>
   public class PrivilegeGroupImpl : VersionedObjectImpl, PrivilegeGroupInterop
   {
      private readonly VimClient _client;
      private readonly Vim.ElementDescription _extensionData;

      internal PrivilegeGroupImpl(string description, string id, string name, string[] privilegeList,
         VimClient client, Vim.ElementDescription extensionData)
      {
         Description = description;
         Id = id;
         Name = name;
         // The privilege ids are stored as given.
         PrivilegeList = privilegeList;
         _client = client;
         _extensionData = extensionData;
      }

      public string Description { get; private set; }

      public string Id { get; private set; }

      public string Name { get; private set; }

      public string[] PrivilegeList { get; private set; }

      public string Uid
      {
         // Computed on each read, not stored; a different connection gives a different uid for the
         // same Id.
         get { return DistinguishedName.AppendRdn(_client.ConnectionId, "PrivilegeGroup", Id); }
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
