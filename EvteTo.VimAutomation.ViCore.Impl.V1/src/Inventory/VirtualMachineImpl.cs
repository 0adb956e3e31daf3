/*
 * Represents a virtual machine built either from a query's property map or from a uid with its
 * values loaded on first use. Create and Initialize both feed a property map to SetProperties;
 * Initialize gets that map from ReadProperties, which TemplateImpl also uses. The parent cluster
 * has its own flag: SetProperties sets it only when the map carries a parentClusterId entry,
 * otherwise ParentClusterId asks the inventory service once. VMHost, Guest and NetworkAdapters are
 * not cached and ask their service on each read.
 */
namespace EvteTo.VimAutomation.ViCore.Impl.V1.Inventory {
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using EvteTo.VimAutomation.ViCore.Impl.V1.Service;
   using EvteTo.VimAutomation.ViCore.Interop.V1;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
   using EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice;
   using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
   using EvteTo.VimAutomation.ViCore.Types.V1.VM.Guest;

   /// <summary>
   /// A virtual machine (or, through TemplateImpl, a template). Values read by a query are kept;
   /// an instance made from a Uid loads them from the server on first use.
   /// </summary>
   public class VirtualMachineImpl : InventoryItemImpl, VirtualMachineInterop {
      #region Schema definition

      /// <summary>
      /// Paths read for one machine; parentClusterId is not among them, so Initialize never fills
      /// the cluster.
      /// </summary>
      private static readonly ManagedClassInfo s_classInfo =
         new ManagedClassInfo("VirtualMachine", typeof(VirtualMachineImpl), "VirtualMachine", null) {
            Properties = {
               {"name", ApiVersion.Unknown},
               {"customValue", ApiVersion.Unknown},
               {"runtime.host", ApiVersion.Unknown},
               {"runtime.powerState", ApiVersion.Unknown},
               {"config.instanceUuid", ApiVersion.Unknown},
               {"config.template", ApiVersion.Unknown}
            }
         };

      internal static ManagedClassInfo ClassInfo { get { return s_classInfo; } }

      #endregion Schema definition

      #region Internal

      private bool _isInitialized;
      /// <summary>
      /// Kept apart from _isInitialized because the cluster may come with the query map or be
      /// looked up later on its own.
      /// </summary>
      private bool _isClusterInitialized;
      private string _vmHostId;
      private string _parentClusterId;
      private string _persistentId;
      private PowerState _powerState;

      internal VirtualMachineImpl(string uid)
         : base(uid) {
      }

      internal VirtualMachineImpl(string uid, string name)
         : base(uid, name) {
      }

      private VirtualMachineImpl(EvteTo.Vim.ManagedObjectReference moRef, VimClient client, Dictionary<string, string> customFields, object extensionData)
         : base(InteropHelper.ConvertToStringId(moRef), null, customFields, "VirtualMachine", client, extensionData) {
      }

      internal static VirtualMachineImpl Create(EvteTo.Vim.ManagedObjectReference moRef, VimClient client,
         Dictionary<string, object> props, Dictionary<string, string> customFields, object extensionData) {
         var vm = new VirtualMachineImpl(moRef, client, customFields, extensionData);
         vm.SetProperties(props);
         return vm;
      }

      /// <summary>
      /// Takes the values of a property map whose keys follow the schema; "parentClusterId" is the
      /// id of the cluster of the machine when the query read it.
      /// </summary>
      private void SetProperties(IDictionary<string, object> props) {
         object value;
         // A name in the map is decoded with DecodeViName; without one the current name stays.
         _name = props.TryGetValue("name", out value) ? MoServiceImpl.DecodeViName((string) value) : _name;
         _isNameInitialized = true;
         // A missing or null host leaves _vmHostId as it was, so VMHostId stays null for a machine
         // that reports no host.
         if (props.TryGetValue("runtime.host", out value) && value != null) {
            _vmHostId = InteropHelper.ConvertToStringId((EvteTo.Vim.ManagedObjectReference) value);
         }
         if (props.TryGetValue("runtime.powerState", out value) && value != null) {
            // Maps the server enum to PowerState by name; a missing value leaves the default
            // PowerState value.
            _powerState = Sdk.Util10.CommonUtil.ConvertEnumNameBased<PowerState>(value);
         }
         // Unlike host and power state, a present null value overwrites the id with null.
         if (props.TryGetValue("config.instanceUuid", out value)) {
            _persistentId = (string) value;
         }
         // Only a map that carries this key fills the cluster here; even a null value counts as
         // known, so ParentClusterId skips its lookup.
         if (props.TryGetValue("parentClusterId", out value)) {
            _parentClusterId = (string) value;
            _isClusterInitialized = true;
         }
         _isInitialized = true;
      }

      /// <summary>
      /// Reads the schema properties of the machine from the server once.
      /// </summary>
      protected override void Initialize() {
         if (!_isInitialized) {
            SetProperties(ReadProperties(VimClient, MoRef, s_classInfo));
         }
      }

      /// <summary>
      /// Reads the schema properties of one managed object, by property path.
      /// </summary>
      internal static Dictionary<string, object> ReadProperties(VimClient client, EvteTo.Vim.ManagedObjectReference moRef, ManagedClassInfo classInfo) {
         var props = new Dictionary<string, object>();
         // A null result or a null PropSet counts as no properties, giving an empty map; a later
         // entry for the same path overwrites an earlier one.
         foreach (EvteTo.Vim.ObjectContent content in client.MoService.GetMoPropertyList(moRef, classInfo.TypeName, classInfo.Properties.Keys.ToArray()) ?? new EvteTo.Vim.ObjectContent[0]) {
            foreach (EvteTo.Vim.DynamicProperty property in content.PropSet ?? new EvteTo.Vim.DynamicProperty[0]) {
               props[property.Name] = property.Val;
            }
         }
         return props;
      }

      protected override object UpdateExtensionData() {
         var extensionData = new EvteTo.Vim.VirtualMachine(VimClient.ConnectivityService.ViNetClient, MoRef);
         try {
            extensionData.UpdateViewData();
         } catch (Exception vimEx) {
            // Any server error is rethrown as a converted client error under this message key.
            throw VimClient.ErrorService.ConvertRawServerException("Client20_VirtualMachineImpl_UpdateExtensionData_ViError", vimEx);
         }
         return extensionData;
      }

      #endregion

      #region Public properties

      public virtual PowerState PowerState {
         get {
            Initialize();
            return _powerState;
         }
      }

      public virtual string VMHostId {
         get {
            Initialize();
            return _vmHostId;
         }
      }

      public virtual VMHostInterop VMHost {
         // Resolves the host through the managed object service on each read; null when no host id
         // is known.
         get { return VMHostId == null ? null : VimClient.MoService.GetMoById<VMHostInterop>(VMHostId); }
      }

      /// <summary>
      /// Explicit interface member that returns the same host typed as VMHost.
      /// </summary>
      VMHost VirtualMachine.VMHost {
         get { return VMHost; }
      }

      /// <summary>
      /// The instance UUID of the machine, which stays the same while the machine exists.
      /// </summary>
      public virtual string PersistentId {
         get {
            Initialize();
            return _persistentId;
         }
      }

      /// <summary>
      /// The id of the cluster whose host runs the machine; null outside a cluster.
      /// </summary>
      public virtual string ParentClusterId {
         get {
            if (!_isClusterInitialized) {
               // The first property of the first returned object is taken as the parent; its id is
               // kept only when the type is ClusterComputeResource, so a parent of any other type
               // gives null. The result, null included, is cached, so the lookup runs at most
               // once.
               var content = VimClient.InventoryService.GetClusterByVm(this);
               var parent = content.Length > 0 && content[0].PropSet != null && content[0].PropSet.Length > 0
                  ? (EvteTo.Vim.ManagedObjectReference) content[0].PropSet[0].Val : null;
               _parentClusterId = parent != null && parent.Type == "ClusterComputeResource" ? InteropHelper.ConvertToStringId(parent) : null;
               _isClusterInitialized = true;
            }
            return _parentClusterId;
         }
      }

      public virtual VMGuest Guest {
         // Asks the guest service by Uid on each read; nothing is cached.
         get { return VimClient.VmGuestService.GetVmGuest(Uid); }
      }

      public virtual NetworkAdapterInterop[] NetworkAdapters {
         // Asks the device service for the adapters of this one machine on each read, passing null
         // for the other three arguments.
         get { return VimClient.VirtualDeviceService.GetVirtualNetworkAdapter(new[] { Id }, null, null, null).ToArray(); }
      }

      #endregion
   }
}
