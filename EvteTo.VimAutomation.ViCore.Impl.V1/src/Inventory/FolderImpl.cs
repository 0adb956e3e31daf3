/*
 * A folder can be made two ways: from a uid, in which case its state loads later, or through
 * Create from fetched properties. Create works out the folder type from the server's list of
 * allowed child types using GetFolderType. Reading Type calls Initialize first. For an instance
 * made from a uid, Initialize fetches the full object once by Id and copies its name, custom
 * fields, extension data and type. UpdateExtensionData builds a fresh view on each call and turns
 * server failures into client errors.
 */
using System;
using System.Collections.Generic;

using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Inventory
{
   /// <summary>
   /// An inventory folder; its type follows from the kinds of children the server allows in it.
   /// </summary>
   public class FolderImpl : InventoryItemImpl, FolderInterop
   {
      #region ManagedObject access
      /// <summary>
      /// Create reads "name" and "childType" from the results of this property list, so both keys
      /// must stay here.
      /// </summary>
      private static readonly ManagedClassInfo s_classInfo =
         new ManagedClassInfo("Folder", typeof(FolderImpl), "Folder", new Dictionary<string, ApiVersion>())
         {
            Properties =
            {
               {"name", ApiVersion.Unknown},
               {"parent", ApiVersion.Unknown},
               {"customValue", ApiVersion.Unknown},
               {"childType", ApiVersion.Unknown}
            }
         };
      internal static ManagedClassInfo ClassInfo { get { return s_classInfo; } }
      #endregion

      /// <summary>
      /// This is false after the uid constructors. It is set by the full constructor or by
      /// Initialize.
      /// </summary>
      private bool _isInitialized;
      private FolderType _type;

      #region Constructors
      internal FolderImpl(string uid)
         : base(uid)
      {
      }

      internal FolderImpl(string uid, string name)
         : base(uid, name)
      {
      }

      internal FolderImpl(string name, Vim.ManagedObjectReference moRef, FolderType type, VimClient client,
         Dictionary<string, string> customFields, object extensionData)
         : base(InteropHelper.ConvertToStringId(moRef), name, customFields, "Folder", client, extensionData)
      {
         _type = type;
         _isInitialized = true;
      }

      internal static FolderImpl Create(Vim.ManagedObjectReference moRef, VimClient client,
         Dictionary<string, object> props, Dictionary<string, string> customFields, object extensionData)
      {
         object name, childType;
         props.TryGetValue("name", out name);
         props.TryGetValue("childType", out childType);
         // A missing childType casts to a null array, and GetFolderType turns that into the
         // Datacenter type.
         return new FolderImpl((string)name, moRef, GetFolderType((string[])childType), client, customFields, extensionData);
      }
      #endregion

      public FolderType Type
      {
         get
         {
            // Reading Type may contact the server, on first access of an instance made from a uid.
            Initialize();
            return _type;
         }
      }

      /// <summary>
      /// The folder type for the child types of a folder: the first child type other than
      /// "Folder" decides (a root folder holds datacenters).
      /// </summary>
      private static FolderType GetFolderType(string[] childTypeList)
      {
         // A null list is treated as empty. Child types not in the switch, such as "Folder", are
         // skipped. For example, {"Folder", "VirtualMachine"} gives Vm.
         foreach (string childType in childTypeList ?? new string[0])
         {
            switch (childType)
            {
               case "Datacenter": return FolderType.Datacenter;
               case "VirtualMachine": return FolderType.Vm;
               case "ComputeResource": return FolderType.HostAndCluster;
               case "Datastore": return FolderType.Datastore;
               case "Network": return FolderType.Network;
            }
         }
         // This is reached for an empty list, or one with only unmatched types such as {"Folder"}.
         return FolderType.Datacenter;
      }

      protected override object UpdateExtensionData()
      {
         // A new view is built on every call; this method does not cache it.
         var extensionData = new Vim.Folder(VimClient.ConnectivityService.ViNetClient, MoRef);
         try
         {
            extensionData.UpdateViewData();
         }
         catch (Exception ex)
         {
            throw VimClient.ErrorService.ConvertRawServerException("Client20_FolderImpl_UpdateExtensionData_ViError", ex);
         }
         return extensionData;
      }

      protected override void Initialize()
      {
         if (!_isInitialized)
         {
            // The fetched object must be a fully built FolderImpl so that its type is set. Its
            // fields are copied into this instance.
            var item = (FolderImpl)VimClient.MoService.GetMoById(Id);
            _name = item._name;
            _customFields = item._customFields;
            _extensionData = item._extensionData;
            _type = item._type;
            _isInitialized = true;
         }
      }
   }
}
