/*
 * Holds one privilege as values fixed in the constructor, plus the client used only to build its
 * Uid. Uid is computed on each read by appending a Privilege part with the privilege Id to the
 * client's connection id, so the client must be set before Uid is read.
 */
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.PermissionManagement;
using EvteTo.VimAutomation.ViCore.Util10;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.PermissionManagement
{
   /// <summary>
   /// A privilege of the authorization manager and the group it belongs to.
   /// </summary>
   public class PrivilegeItemImpl : VersionedObjectImpl, PrivilegeItemInterop
   {
      private readonly VimClient _client;
      private readonly Vim.AuthorizationPrivilege _extensionData;

      internal PrivilegeItemImpl(string description, string id, string name, bool onParent, string parentGroupId,
         VimClient client, Vim.AuthorizationPrivilege extensionData)
      {
         Description = description;
         Id = id;
         Name = name;
         OnParent = onParent;
         ParentGroupId = parentGroupId;
         _client = client;
         _extensionData = extensionData;
      }

      public string Description { get; private set; }

      public string Id { get; private set; }

      public string Name { get; private set; }

      /// <summary>
      /// Whether the privilege is checked on the parent of the object.
      /// </summary>
      public bool OnParent { get; private set; }

      /// <summary>
      /// Id of the group the privilege belongs to, as given to the constructor.
      /// </summary>
      public string ParentGroupId { get; private set; }

      public string Uid
      {
         // Computed on each read, not stored; a different connection gives a different uid for the
         // same Id.
         get { return DistinguishedName.AppendRdn(_client.ConnectionId, "Privilege", Id); }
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
