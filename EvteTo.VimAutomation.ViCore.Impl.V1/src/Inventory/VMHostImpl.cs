/*
 * Represents a host that is either built from a property query or made from a uid and loaded on
 * first use. Create reads the connection state, maintenance flag, product info and datastore
 * references from the map, derives a VMHostState and passes all values to the full constructor,
 * which marks the instance initialized. The State, Version, ApiVersion and DatastoreIdList getters
 * first call Initialize, which for a uid-made host fetches the complete object by Id and copies
 * each cached field. UpdateExtensionData builds and refreshes a HostSystem view.
 */
using System;
using System.Collections.Generic;

using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Types.V1.Host;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Inventory
{
   /// <summary>
   /// A host: its connection state (Maintenance when connected in maintenance mode), its product
   /// and API versions and the datastores it mounts.
   /// </summary>
   public class VMHostImpl : InventoryItemImpl, VMHostInterop, DatastoreUser
   {
      #region ManagedObject access
      private static readonly ManagedClassInfo s_classInfo =
         new ManagedClassInfo("HostSystem", typeof(VMHostImpl), "VMHost", new Dictionary<string, Interop.V1.ApiVersion>())
         {
            Properties =
            {
               {"name", Interop.V1.ApiVersion.Unknown},
               {"parent", Interop.V1.ApiVersion.Unknown},
               {"customValue", Interop.V1.ApiVersion.Unknown},
               {"runtime.connectionState", Interop.V1.ApiVersion.Unknown},
               {"runtime.inMaintenanceMode", Interop.V1.ApiVersion.Unknown},
               {"config.product", Interop.V1.ApiVersion.Unknown},
               {"datastore", Interop.V1.ApiVersion.Unknown}
            }
         };
      internal static ManagedClassInfo ClassInfo { get { return s_classInfo; } }
      #endregion

      /// <summary>
      /// True once every field below holds server values; false only after the uid constructors.
      /// </summary>
      private bool _isInitialized;
      private VMHostState _state;
      private string _version;
      private string _apiVersion;
      private string[] _datastoreIdList;

      #region Constructors
      internal VMHostImpl(string uid)
         : base(uid)
      {
      }

      internal VMHostImpl(string uid, string name)
         : base(uid, name)
      {
      }

      internal VMHostImpl(string name, Vim.ManagedObjectReference moRef, VMHostState state, string version,
         string apiVersion, string[] datastoreIdList, VimClient client, Dictionary<string, string> customFields,
         object extensionData)
         : base(InteropHelper.ConvertToStringId(moRef), name, customFields, "VMHost", client, extensionData)
      {
         _state = state;
         _version = version;
         _apiVersion = apiVersion;
         _datastoreIdList = datastoreIdList;
         _isInitialized = true;
      }

      internal static VMHostImpl Create(Vim.ManagedObjectReference moRef, VimClient client,
         Dictionary<string, object> props, Dictionary<string, string> customFields, object extensionData)
      {
         object name, connectionState, maintenance, product, datastores;
         props.TryGetValue("name", out name);
         props.TryGetValue("runtime.connectionState", out connectionState);
         props.TryGetValue("runtime.inMaintenanceMode", out maintenance);
         props.TryGetValue("config.product", out product);
         props.TryGetValue("datastore", out datastores);

         // Connected is kept when the state is missing or not of the server enum type.
         VMHostState state = VMHostState.Connected;
         if (connectionState is Vim.HostSystemConnectionState)
         {
            switch ((Vim.HostSystemConnectionState)connectionState)
            {
               case Vim.HostSystemConnectionState.disconnected: state = VMHostState.Disconnected; break;
               case Vim.HostSystemConnectionState.notResponding: state = VMHostState.NotResponding; break;
               // Any other state becomes Maintenance only when the flag is the boxed value true; a
               // null or false flag gives Connected. Example: connected with inMaintenanceMode
               // true gives Maintenance, while disconnected with the flag true still gives
               // Disconnected because its case matches first.
               default: state = Equals(maintenance, true) ? VMHostState.Maintenance : VMHostState.Connected; break;
            }
         }

         // Without product info both Version and ApiVersion stay null.
         var about = product as Vim.AboutInfo;
         var datastoreIdList = new List<string>();
         // A missing or null datastore property gives an empty list, so a host built by Create
         // never holds a null array.
         foreach (var datastore in (datastores as Vim.ManagedObjectReference[]) ?? new Vim.ManagedObjectReference[0])
         {
            datastoreIdList.Add(InteropHelper.ConvertToStringId(datastore));
         }
         return new VMHostImpl((string)name, moRef, state, about == null ? null : about.Version,
            about == null ? null : about.ApiVersion, datastoreIdList.ToArray(), client, customFields, extensionData);
      }
      #endregion

      public VMHostState State
      {
         get
         {
            Initialize();
            return _state;
         }
      }

      public string Version
      {
         get
         {
            Initialize();
            return _version;
         }
      }

      public string ApiVersion
      {
         get
         {
            Initialize();
            return _apiVersion;
         }
      }

      public string[] DatastoreIdList
      {
         get
         {
            Initialize();
            return _datastoreIdList;
         }
      }

      /// <summary>
      /// The first datastore the host mounts; null when it mounts none.
      /// </summary>
      public string DatastoreId
      {
         // Goes through DatastoreIdList, so a uid-made host loads itself first; e.g. ids [a, b]
         // give a, and an empty array gives null.
         get { return DatastoreIdList != null && DatastoreIdList.Length > 0 ? DatastoreIdList[0] : null; }
      }

      protected override object UpdateExtensionData()
      {
         var extensionData = new Vim.HostSystem(VimClient.ConnectivityService.ViNetClient, MoRef);
         try
         {
            extensionData.UpdateViewData();
         }
         catch (Exception ex)
         {
            // Any server error is rethrown as a converted client error under this message key.
            throw VimClient.ErrorService.ConvertRawServerException("Client20_VMHostImpl_UpdateExtensionData_ViError", ex);
         }
         return extensionData;
      }

      protected override void Initialize()
      {
         if (!_isInitialized)
         {
            // The fetched object must be a VMHostImpl; copying every cached field makes this
            // instance answer like one built by Create.
            var item = (VMHostImpl)VimClient.MoService.GetMoById(Id);
            _name = item._name;
            _customFields = item._customFields;
            _extensionData = item._extensionData;
            _state = item._state;
            _version = item._version;
            _apiVersion = item._apiVersion;
            _datastoreIdList = item._datastoreIdList;
            _isInitialized = true;
         }
      }
   }
}
