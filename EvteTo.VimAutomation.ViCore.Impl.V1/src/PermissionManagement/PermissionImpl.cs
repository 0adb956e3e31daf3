/*
 * Holds one permission as values fixed in the constructor, with the raw server Permission kept for
 * ExtensionData. Nothing is loaded later; each getter returns what the constructor received.
 */
using EvteTo.VimAutomation.ViCore.Interop.V1.PermissionManagement;
using EvteTo.VimAutomation.ViCore.Util10;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.PermissionManagement
{
   /// <summary>
   /// A role given to a principal on an entity, as the authorization manager reported it.
   /// </summary>
   public class PermissionImpl : VersionedObjectImpl, PermissionInterop
   {
      /// <summary>
      /// The raw server object, returned as is by ExtensionData.
      /// </summary>
      private readonly Vim.Permission _extensionData;

      internal PermissionImpl(string entityId, string entityUid, string role, int roleId, string principal,
         bool propagate, bool isGroup, VimClient client, Vim.Permission extensionData)
      {
         // The entity is kept both as an id and as a uid, each as given.
         EntityId = entityId;
         EntityUid = entityUid;
         // Role is the role name and RoleId its number; both are stored as given.
         Role = role;
         RoleId = roleId;
         Principal = principal;
         Propagate = propagate;
         IsGroup = isGroup;
         _extensionData = extensionData;
      }

      public string EntityId { get; private set; }

      public string EntityUid { get; private set; }

      /// <summary>
      /// The name of the role.
      /// </summary>
      public string Role { get; private set; }

      public int RoleId { get; private set; }

      public string Principal { get; private set; }

      public bool Propagate { get; private set; }

      public bool IsGroup { get; private set; }

      public object ExtensionData
      {
         get { return _extensionData; }
      }
   }
}
