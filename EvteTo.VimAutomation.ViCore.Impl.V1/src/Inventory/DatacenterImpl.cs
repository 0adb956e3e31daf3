/*
 * A datacenter can be made two ways: from a uid alone, in which case its state loads later, or
 * through Create from properties already fetched. Before reading state, members call Initialize.
 * For an instance made from a uid, Initialize fetches the full object by Id once and copies its
 * fields. GetVmFolder relies on that to know the folder id before looking the folder up.
 * UpdateExtensionData builds a fresh server view on each call and turns server failures into
 * client errors.
 */
using System;
using System.Collections.Generic;

using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Inventory
{
   /// <summary>
   /// A datacenter: its name, custom fields and the folder that holds its virtual machines.
   /// </summary>
   public class DatacenterImpl : InventoryItemImpl, DatacenterInterop
   {
      #region ManagedObject access
      /// <summary>
      /// This lists the server properties to fetch. Create reads "name" and "vmFolder" from the
      /// results, so those keys must stay here.
      /// </summary>
      private static readonly ManagedClassInfo s_classInfo =
         new ManagedClassInfo("Datacenter", typeof(DatacenterImpl), "Datacenter", new Dictionary<string, ApiVersion>())
         {
            Properties =
            {
               {"name", ApiVersion.Unknown},
               {"parent", ApiVersion.Unknown},
               {"customValue", ApiVersion.Unknown},
               {"vmFolder", ApiVersion.Unknown}
            }
         };
      internal static ManagedClassInfo ClassInfo { get { return s_classInfo; } }
      #endregion

      /// <summary>
      /// This is false after either uid constructor. It becomes true after the full constructor or
      /// after the first Initialize.
      /// </summary>
      private bool _isInitialized;
      private string _vmFolderId;

      #region Constructors
      internal DatacenterImpl(string uid)
         : base(uid)
      {
      }

      internal DatacenterImpl(string uid, string name)
         : base(uid, name)
      {
      }

      /// <summary>
      /// Id is the string form of moRef. Because everything is supplied here, the instance counts
      /// as initialized.
      /// </summary>
      internal DatacenterImpl(string name, Vim.ManagedObjectReference moRef, string vmFolderId, VimClient client,
         Dictionary<string, string> customFields, object extensionData)
         : base(InteropHelper.ConvertToStringId(moRef), name, customFields, "Datacenter", client, extensionData)
      {
         _vmFolderId = vmFolderId;
         _isInitialized = true;
      }

      /// <summary>
      /// Builds a datacenter from the properties listed in the class info.
      /// </summary>
      internal static DatacenterImpl Create(Vim.ManagedObjectReference moRef, VimClient client,
         Dictionary<string, object> props, Dictionary<string, string> customFields, object extensionData)
      {
         object name, vmFolder;
         // TryGetValue leaves a missing key as null, so a missing name gives a null name and a
         // missing vmFolder gives a null folder id. A vmFolder value that is not a managed object
         // reference throws on the cast.
         props.TryGetValue("name", out name);
         props.TryGetValue("vmFolder", out vmFolder);
         return new DatacenterImpl((string)name, moRef,
            vmFolder == null ? null : InteropHelper.ConvertToStringId((Vim.ManagedObjectReference)vmFolder),
            client, customFields, extensionData);
      }
      #endregion

      /// <summary>
      /// The folder that holds the virtual machines of the datacenter, read from the server.
      /// </summary>
      public FolderInterop GetVmFolder()
      {
         // Initialize must run first, because an instance made from a uid has no folder id until
         // it does.
         Initialize();
         return VimClient.MoService.GetMoById<FolderInterop>(_vmFolderId);
      }

      protected override object UpdateExtensionData()
      {
         // A new view is built on every call; this method does not cache it.
         var extensionData = new Vim.Datacenter(VimClient.ConnectivityService.ViNetClient, MoRef);
         try
         {
            extensionData.UpdateViewData();
         }
         catch (Exception ex)
         {
            throw VimClient.ErrorService.ConvertRawServerException("Client20_DatacenterImpl_UpdateExtensionData_ViError", ex);
         }
         return extensionData;
      }

      /// <summary>
      /// Loads the state of an instance made from its uid once, from the server.
      /// </summary>
      protected override void Initialize()
      {
         if (!_isInitialized)
         {
            // The fetched object is expected to be a fully built DatacenterImpl. Its fields are
            // copied into this instance rather than replacing it.
            var item = (DatacenterImpl)VimClient.MoService.GetMoById(Id);
            _name = item._name;
            _customFields = item._customFields;
            _extensionData = item._extensionData;
            // The folder id must be copied as well, or GetVmFolder would look up a null id.
            _vmFolderId = item._vmFolderId;
            _isInitialized = true;
         }
      }
   }
}
