/*
 * Represents a resource pool that is either filled at once from a property query or made from a
 * uid and loaded on first use. Create takes the name from the property map read with the schema in
 * s_classInfo and calls the full constructor, which marks the instance initialized. The uid-only
 * constructors leave it uninitialized, so Initialize fetches the complete object by Id through the
 * managed object service and copies its name, custom fields and extension data.
 * UpdateExtensionData builds a fresh server view for the pool's reference and refreshes it.
 */
using System;
using System.Collections.Generic;

using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Inventory
{
   /// <summary>
   /// A resource pool with its name and custom fields.
   /// </summary>
   public class ResourcePoolImpl : InventoryItemImpl, ResourcePoolInterop
   {
      #region ManagedObject access
      /// <summary>
      /// Server property paths a query reads for a pool; VAppImpl declares its own schema with the
      /// same three paths.
      /// </summary>
      private static readonly ManagedClassInfo s_classInfo =
         new ManagedClassInfo("ResourcePool", typeof(ResourcePoolImpl), "ResourcePool", new Dictionary<string, ApiVersion>())
         {
            Properties =
            {
               {"name", ApiVersion.Unknown},
               {"parent", ApiVersion.Unknown},
               {"customValue", ApiVersion.Unknown}
            }
         };
      internal static ManagedClassInfo ClassInfo { get { return s_classInfo; } }
      #endregion

      /// <summary>
      /// True once name, custom fields and extension data hold server values; false only after the
      /// uid constructors.
      /// </summary>
      private bool _isInitialized;

      #region Constructors
      internal ResourcePoolImpl(string uid)
         : base(uid)
      {
      }

      internal ResourcePoolImpl(string uid, string name)
         : base(uid, name)
      {
      }

      internal ResourcePoolImpl(string name, Vim.ManagedObjectReference moRef, string distinguishedNameKey,
         VimClient client, Dictionary<string, string> customFields, object extensionData)
         : base(InteropHelper.ConvertToStringId(moRef), name, customFields, distinguishedNameKey, client, extensionData)
      {
         _isInitialized = true;
      }

      internal static ResourcePoolImpl Create(Vim.ManagedObjectReference moRef, VimClient client,
         Dictionary<string, object> props, Dictionary<string, string> customFields, object extensionData)
      {
         object name;
         // A missing name leaves null, which the constructor receives as is.
         props.TryGetValue("name", out name);
         return new ResourcePoolImpl((string)name, moRef, "ResourcePool", client, customFields, extensionData);
      }
      #endregion

      protected override object UpdateExtensionData()
      {
         // The view type comes from the reference's own type, so a reference to a vApp yields its
         // own view type, which must derive from ResourcePool for the cast to succeed.
         var extensionData = (Vim.ResourcePool)Activator.CreateInstance(
            Vim.ViewBase.GetViewType(MoRef.Type), VimClient.ConnectivityService.ViNetClient, MoRef);
         try
         {
            extensionData.UpdateViewData();
         }
         catch (Exception ex)
         {
            // Any server error is rethrown as a converted client error under this message key.
            throw VimClient.ErrorService.ConvertRawServerException("Client20_ResourcePoolImpl_UpdateExtensionData_ViError", ex);
         }
         return extensionData;
      }

      protected override void Initialize()
      {
         if (!_isInitialized)
         {
            // The fetched object must be a ResourcePoolImpl; any other type makes this cast throw.
            var item = (ResourcePoolImpl)VimClient.MoService.GetMoById(Id);
            _name = item._name;
            _customFields = item._customFields;
            _extensionData = item._extensionData;
            _isInitialized = true;
         }
      }
   }
}
