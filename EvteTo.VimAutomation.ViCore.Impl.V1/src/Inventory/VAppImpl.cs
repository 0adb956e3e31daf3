/*
 * Represents a vApp, which reuses all of ResourcePoolImpl's lazy loading and view refreshing and
 * changes only the schema and the distinguished-name key. Create takes the name from the property
 * map and passes "VApp" as the key to the pool constructor, which marks the instance initialized.
 */
using System.Collections.Generic;

using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Inventory
{
   /// <summary>
   /// A vApp: a resource pool of the server type VirtualApp.
   /// </summary>
   public class VAppImpl : ResourcePoolImpl, VAppInterop
   {
      private static readonly ManagedClassInfo s_classInfo =
         new ManagedClassInfo("VirtualApp", typeof(VAppImpl), "VApp", new Dictionary<string, ApiVersion>())
         {
            Properties =
            {
               {"name", ApiVersion.Unknown},
               {"parent", ApiVersion.Unknown},
               {"customValue", ApiVersion.Unknown}
            }
         };
      /// <summary>
      /// Hides the base ClassInfo with new, so VAppImpl.ClassInfo gives the VirtualApp schema while
      /// ResourcePoolImpl.ClassInfo keeps the pool one.
      /// </summary>
      internal static new ManagedClassInfo ClassInfo { get { return s_classInfo; } }

      internal VAppImpl(string uid, string name)
         : base(uid, name)
      {
      }

      internal VAppImpl(string name, Vim.ManagedObjectReference moRef, VimClient client,
         Dictionary<string, string> customFields, object extensionData)
         : base(name, moRef, "VApp", client, customFields, extensionData)
      {
      }

      internal static new VAppImpl Create(Vim.ManagedObjectReference moRef, VimClient client,
         Dictionary<string, object> props, Dictionary<string, string> customFields, object extensionData)
      {
         object name;
         // A missing name leaves null, which the constructor receives as is.
         props.TryGetValue("name", out name);
         return new VAppImpl((string)name, moRef, client, customFields, extensionData);
      }
   }
}
