/*
 * Represents a server cluster compute resource whose configuration is parsed from a fetched
 * property map and then served through lazily loaded getters. Create walks the property map,
 * converts each recognised key to a typed value and passes everything to the full constructor,
 * which marks the object as initialized. Objects built from only an id or name start
 * uninitialized. The first getter that calls Initialize fetches a complete instance by id through
 * the managed-object service and copies its fields across. HA slot figures come from a separate
 * call, made once on first access, that reads the cluster's advanced DAS runtime info.
 */
namespace EvteTo.VimAutomation.ViCore.Impl.V1.Inventory {
   using System;
   using System.Collections.Generic;
   using EvteTo.VimAutomation.Sdk.Util10Ps;
   using EvteTo.VimAutomation.ViCore.Types.V1;
   using EvteTo.VimAutomation.ViCore.Impl.Resources;
   using EvteTo.VimAutomation.ViCore.Impl.V1.Service;
   using EvteTo.VimAutomation.ViCore.Interop.V1;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
   using EvteTo.VimAutomation.ViCore.Types.V1.Cluster;
   using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
   using EvteTo.VimAutomation.ViCore.Types.V1.Vsan;
   using EvteTo.VimAutomation.ViCore.Util10.Common;
   using EvteTo.VimAutomation.Sdk.Util10;

   public class ClusterImpl : ComputeResourceImpl, ClusterInterop {
      #region Schema definition

      // Configuration properties
      internal const string DAS_VM_CONFIG_PROPERTY_NAME = "configuration.dasVmConfig";
      /// <summary>
      /// The two VM-override paths below are listed in the schema, but Create's switch skips them
      /// without reading their values.
      /// </summary>
      internal const string DRS_VM_CONFIG_PROPERTY_NAME = "configuration.drsVmConfig";

      /// <summary>
      /// Maps the server type "ClusterComputeResource" to ClusterImpl under the name "Cluster".
      /// Each Properties entry pairs a property path with an ApiVersion: the default-VM-settings
      /// and vmSwapPlacement paths carry V4, configurationEx carries V5, and the rest carry
      /// Unknown. Every path listed here is either read or deliberately skipped by Create's switch.
      /// </summary>
      private static readonly ManagedClassInfo s_classInfo =
         new ManagedClassInfo(
            "ClusterComputeResource",
            typeof(ClusterImpl),
            "Cluster",
            new Dictionary<String, ApiVersion>())
         {
            Properties =
            {
               {"name", ApiVersion.Unknown},
               {"parent", ApiVersion.Unknown},
               {"configuration.dasConfig.admissionControlEnabled", ApiVersion.Unknown},
               {"configuration.dasConfig.enabled", ApiVersion.Unknown},
               {"configuration.dasConfig.failoverLevel", ApiVersion.Unknown},
               {"configuration.drsConfig.defaultVmBehavior", ApiVersion.Unknown},
               {"configuration.drsConfig.enabled", ApiVersion.Unknown},
               {"customValue", ApiVersion.Unknown},
               {"environmentBrowser", ApiVersion.Unknown},
               {"resourcePool", ApiVersion.Unknown},
               {DAS_VM_CONFIG_PROPERTY_NAME, ApiVersion.Unknown},
               {DRS_VM_CONFIG_PROPERTY_NAME, ApiVersion.Unknown},
               {"host", ApiVersion.Unknown},
               {"configuration.dasConfig.defaultVmSettings.isolationResponse", ApiVersion.V4},
               {"configuration.dasConfig.defaultVmSettings.restartPriority", ApiVersion.V4},
               {"configurationEx.vmSwapPlacement", ApiVersion.V4},
               {"configurationEx", ApiVersion.V5},
               {"summary", ApiVersion.Unknown}
            },
         };

      /// <summary>
      /// Exposes the single static schema instance shared by all ClusterImpl objects.
      /// </summary>
      internal static ManagedClassInfo ClassInfo { get { return s_classInfo; } }

      #endregion Schema definition

      #region Public properties

      // VSAN
      
      public Nullable<Boolean> VsanEnabled
      {
         // Stays null when configurationEx was absent, or when it lacked VSAN config info or that
         // info's default config.
         get
         {
            Initialize();
            return _vsanEnabled;
         }
      }

      public Nullable<VsanDiskClaimMode> VsanDiskClaimMode
      {
         // Automatic when the VSAN default config's AutoClaimStorage is true and Manual when it is
         // false. It is null when that flag or the VSAN default config was missing.
         get
         {
            Initialize();
            return _vsanDiskClaimMode;
         }
      }


      // HA slot properties
      private Nullable<int> _haTotalSlots = null;
      /// <summary>
      /// These slot fields are not filled by the constructors or by Initialize. Only
      /// InitializeSlotInfo sets them, and they stay null if the server reports a negative value or
      /// a non-failover-level admission policy.
      /// </summary>
      private Nullable<int> _haUsedSlots = null;
      private Nullable<int> _haAvailableSlots = null;
      private Nullable<int> _haSlotCpuMHz = null;
      private Nullable<int> _haSlotMemoryMb = null;
      private Nullable<int> _haSlotNumVCpus = null;

      public virtual Nullable<int> HATotalSlots {
         get {
            // Each slot getter triggers at most one server fetch for the whole object. After that,
            // the cached values are returned, even if the fetch failed.
            this.InitializeSlotInfo();
            return _haTotalSlots; 
         }
      }

      public virtual Nullable<int> HAUsedSlots {
         get { 
            this.InitializeSlotInfo();
            return _haUsedSlots; 
         }
      }

      public virtual Nullable<int> HAAvailableSlots {
         get { 
            this.InitializeSlotInfo();
            return _haAvailableSlots; 
         }
      }

      public virtual Nullable<int> HASlotCpuMHz {
         get { 
            this.InitializeSlotInfo();
            return _haSlotCpuMHz; 
         }
      }

      public virtual Nullable<int> HASlotMemoryMb {
         get {
            this.InitializeSlotInfo();
            return _haSlotMemoryMb;
         }
      }

      public virtual Nullable<decimal> HASlotMemoryGB {
         get {
            // Reads HASlotMemoryMb, so it also triggers the slot fetch. A missing MB figure
            // reaches UnitConverter as null.
            return UnitConverter.ConvertMBToGB(HASlotMemoryMb);
         }
      }

      public virtual Nullable<int> HASlotNumVCpus {
         get {
            this.InitializeSlotInfo();
            return _haSlotNumVCpus;
         }
      }

      public virtual String ParentId {
         get {
            Initialize();
            // Holds the string id converted from the parent managed object reference in Create.
            return _parentId;
         }
      }

      public virtual Folder ParentFolder {
         get {
            Initialize();
            // The folder is resolved once from _parentId and then cached. A null lookup result
            // leaves _folder null, so the lookup runs again on the next read.
            if (_folder == null) {
               InitializeFolder();
            }
            return _folder;
         }
      }

      private void InitializeFolder() {
         // Depends on _parentId, which is why ParentFolder calls Initialize before reaching this
         // method.
         _folder = VimClient.MoService.GetMoById<FolderInterop>(_parentId);
      }

      public virtual bool HAEnabled {
         get {
            Initialize();
            return _haEnabled;
         }
      }

      public virtual bool HAAdmissionControlEnabled {
         get {
            Initialize();
            return _haAdmissionControlEnabled;
         }
      }

      public virtual int HAFailoverLevel {
         get {
            Initialize();
            // Is 0 when the failoverLevel property was not present in the fetched map.
            return _haFailoverLevel;
         }
      }

      public virtual Nullable<HARestartPriority> HARestartPriority {
         get {
            Initialize();
            return _haRestartPriority;
         }
      }

      public virtual Nullable<HAIsolationResponse> HAIsolationResponse {
         get {
            Initialize();
            return _haIsolationResponse;
         }
      }

      public virtual Nullable<VMSwapfilePolicy> VMSwapfilePolicy {
         get {
            Initialize();
            return _vmSwapfilePolicy;
         }
      }

      public virtual bool DrsEnabled {
         get {
            Initialize();
            return _drsEnabled;
         }
      }

      [Obsolete("Use 'DrsAutomationLevel' instead.")]
      public virtual DrsMode DrsMode {
         get {
            Initialize();
            // Writes the obsolete warning on every read. The returned value is mapped from
            // DrsAutomationLevel by enum member name, so it depends on the two enums sharing
            // member names.
            EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet.MessageHelper.WriteObsoleteWarning(Strings.Client20_ClusterImpl_DrsMode_Obsolete, true);
            return Sdk.Util10.CommonUtil.ConvertEnumNameBased<DrsMode>(_DrsAutomationLevel);
         }
      }

      public virtual DrsAutomationLevel DrsAutomationLevel {
         get {
            Initialize();
            // Defaults to Manual when defaultVmBehavior was not in the fetched map.
            return _DrsAutomationLevel;
         }
      }

      public virtual String EVCMode {
         get {
            Initialize();
            // Taken from the summary's CurrentEVCModeKey, and null when no summary was fetched.
            return _evcMode;
         }
      }

      #endregion

      #region Internal

      /// <summary>
      /// True after the full constructor runs or after Initialize has copied data from a fetched
      /// instance. Getters consult it so the server is queried at most once per object.
      /// </summary>
      private bool _isInitialized;
      private String _parentId;
      private Folder _folder;

      // From ClusterConfigInfo.DasConfig
      private bool _haEnabled;
      private bool _haAdmissionControlEnabled;
      private int _haFailoverLevel;
      private Nullable<HARestartPriority> _haRestartPriority;
      private Nullable<HAIsolationResponse> _haIsolationResponse;

      // From ClusterConfigInfo.VmSwapPlacement
      private Nullable<VMSwapfilePolicy> _vmSwapfilePolicy;

      // From ClusterConfigInfo.DrsConfig
      private bool _drsEnabled;
      private DrsAutomationLevel _DrsAutomationLevel;

      /// <summary>
      /// Separate from _isInitialized because slot data needs its own server call, which Initialize
      /// never makes.
      /// </summary>
      private bool _isSlotsInfoInitialized;

      private String _evcMode;
      
      private Nullable<Boolean> _vsanEnabled;

      private Nullable<VsanDiskClaimMode> _vsanDiskClaimMode;

      internal ClusterImpl(string uid)
         : base(uid) {
         // The id-only and id-plus-name constructors leave the configuration fields at defaults,
         // so the first getter that calls Initialize performs the fetch.
         this._isInitialized = false;
      }

      internal ClusterImpl(string uid, string name)
         : base(uid, name) {
         this._isInitialized = false;
      }

      /// <summary>
      /// Passes a null host and the type name "Cluster" to the base class. It sets _isInitialized
      /// so getters return these values directly and never fetch again.
      /// </summary>
      internal ClusterImpl(
          String name,
          EvteTo.Vim.ManagedObjectReference moRef,
          String parentId,
          VimClient client,
          bool haEnabled,
          bool haAdmissionControlEnabled,
          int haFailoverLevel,
          Nullable<HARestartPriority> haRestartPriority,
          Nullable<HAIsolationResponse> haIsolationResponse,
          Nullable<VMSwapfilePolicy> vmSwapfilePolicy,
          bool drsEnabled,
          DrsAutomationLevel drsAutomationLevel,
          String resourcePoolId,
          EvteTo.Vim.ManagedObjectReference environmentBrowserMoRef,
          Dictionary<String, String> customFields,
          Nullable<bool> isVsanEnabled,
          Nullable<VsanDiskClaimMode> vsanDiskClaimMode,
          string evcMode,
          EvteTo.Vim.ClusterComputeResource extensionData)
         : base(
             name,
             moRef,
             (VMHostInterop) null,
             resourcePoolId,
             environmentBrowserMoRef,
             "Cluster",
             client,
             customFields,
             extensionData) {
         this._parentId = parentId;
         this._haEnabled = haEnabled;
         this._DrsAutomationLevel = drsAutomationLevel;
         this._drsEnabled = drsEnabled;
         this._haFailoverLevel = haFailoverLevel;
         this._haAdmissionControlEnabled = haAdmissionControlEnabled;
         this._haAdmissionControlEnabled = haAdmissionControlEnabled;
         this._haRestartPriority = haRestartPriority;
         this._haIsolationResponse = haIsolationResponse;
         this._vmSwapfilePolicy = vmSwapfilePolicy;
         this._vsanEnabled = isVsanEnabled;
         this._vsanDiskClaimMode = vsanDiskClaimMode;
         this._evcMode = evcMode;
         this._isInitialized = true;
      }

      /// <summary>
      /// Keys missing from props keep the defaults below. For example, a map containing only "name"
      /// = "C1" and "configuration.drsConfig.enabled" = true yields DRS enabled with Manual
      /// automation, HA disabled, failover level 0, and null VSAN, EVC and swapfile values. Each
      /// cast assumes the property's server type, so a value of another type throws
      /// InvalidCastException.
      /// </summary>
      internal static ClusterImpl Create(EvteTo.Vim.ManagedObjectReference moRef,
          VimClient client, Dictionary<string, Object> props,
          Dictionary<String, String> customFields, Object extensionData) {
         String name = null;
         String parentId = null;
         bool haEnabled = false;
         bool haAdmissionControlEnabled = false;
         Int32 haFailoverLevel = 0;
         Nullable<HARestartPriority> haRestartPriority = null;
         Nullable<HAIsolationResponse> haIsolationResponse = null;
         Nullable<VMSwapfilePolicy> vmSwapfilePolicy = null;
         bool drsEnabled = false;
         DrsAutomationLevel drsAutomationLevel = DrsAutomationLevel.Manual;
         String resourcePoolId = null;
         EvteTo.Vim.ManagedObjectReference environmentBrowserMoRef = null;

         Nullable<bool> isVsanEnabled = null;
         Nullable<VsanDiskClaimMode> vsanDiskClaimMode = null;
         string evcMode = null;

         foreach (String propName in props.Keys) {
            Object value = props[propName];
            switch (propName) {
               case "name":
                  name = (String) value;
                  break;

               case "parent":
                  // The parent reference is stored as a string id. InitializeFolder later resolves
                  // it back to a Folder.
                  parentId = InteropHelper.ConvertToStringId((EvteTo.Vim.ManagedObjectReference) value);
                  break;

               // DRS, HA properties
               case "configuration.dasConfig.enabled":
                  haEnabled = (bool) value;
                  break;

               case "configuration.dasConfig.admissionControlEnabled":
                  haAdmissionControlEnabled = (bool) value;
                  break;

               case "configuration.dasConfig.failoverLevel":
                  haFailoverLevel = (Int32) value;
                  break;

               case "configuration.drsConfig.defaultVmBehavior":
                  // The server DrsBehavior value is converted to DrsAutomationLevel by matching
                  // enum member names.
                  drsAutomationLevel = Sdk.Util10.CommonUtil.ConvertEnumNameBased<DrsAutomationLevel>((EvteTo.Vim.DrsBehavior) value);
                  break;
                  
               case "configuration.drsConfig.enabled":
                  drsEnabled = (Boolean) value;
                  break;

               case "environmentBrowser":
                  environmentBrowserMoRef = (EvteTo.Vim.ManagedObjectReference) value;
                  break;

               case "resourcePool":
                  resourcePoolId = InteropHelper.ConvertToStringId((EvteTo.Vim.ManagedObjectReference) value);
                  break;

               case "configuration.dasConfig.defaultVmSettings.isolationResponse":
                  // Isolation response and swap placement arrive as strings and are mapped through
                  // ComputeResourceServiceImpl helpers. Restart priority is instead converted by
                  // enum name.
                  haIsolationResponse =
                     ComputeResourceServiceImpl.HAIsolationResponseFromApiType((String) value);
                  break;

               case "configuration.dasConfig.defaultVmSettings.restartPriority":
                  haRestartPriority =
                     Sdk.Util10.CommonUtil.ConvertEnumNameBased<HARestartPriority>(value);
                  break;

               case "configurationEx.vmSwapPlacement":
                  vmSwapfilePolicy =
                     ComputeResourceServiceImpl.VMSwapfilePolicyFromApiType((String) value);
                  break;

               case "configurationEx":
                  var configInfo = (EvteTo.Vim.ClusterConfigInfoEx) value;
                  var vsanConfigInfo = configInfo.VsanConfigInfo;

                  // VSAN values are set only when both VsanConfigInfo and its DefaultConfig exist.
                  // If DefaultConfig is missing, isVsanEnabled stays null even when VsanConfigInfo
                  // is present.
                  if (vsanConfigInfo != null && vsanConfigInfo.DefaultConfig != null) {
                     isVsanEnabled = vsanConfigInfo.Enabled;

                     var vsanClaimStorage = vsanConfigInfo.DefaultConfig.AutoClaimStorage;
                     if (vsanClaimStorage != null) {
                        // For example, AutoClaimStorage true gives Automatic, false gives Manual,
                        // and an absent flag leaves the claim mode null.
                        vsanDiskClaimMode = vsanClaimStorage.Value
                                                ? EvteTo.VimAutomation.ViCore.Types.V1.Vsan.VsanDiskClaimMode.Automatic
                                                : EvteTo.VimAutomation.ViCore.Types.V1.Vsan.VsanDiskClaimMode.Manual;
                     }
                  }
                  break;

               case "summary":
                  evcMode = ((EvteTo.Vim.ClusterComputeResourceSummary) value).CurrentEVCModeKey;
                  break;

               // Host and VM-override values are requested but not stored by this factory. Any
               // unknown key also falls through here without error.
               case "host":
               case DAS_VM_CONFIG_PROPERTY_NAME:
               case DRS_VM_CONFIG_PROPERTY_NAME:
               default:
                  break;
            }
         }
         // extensionData must be a ClusterComputeResource or null, because any other type makes
         // this cast throw.
         return new ClusterImpl(name, moRef, parentId, client,
             haEnabled, haAdmissionControlEnabled, haFailoverLevel, haRestartPriority, haIsolationResponse,
             vmSwapfilePolicy, drsEnabled, drsAutomationLevel, resourcePoolId,
                 environmentBrowserMoRef, customFields, isVsanEnabled, vsanDiskClaimMode, evcMode, (EvteTo.Vim.ClusterComputeResource) extensionData);
      }

      /// <summary>
      /// Builds a fresh view over the same managed object reference and loads its current server
      /// data. Any exception is converted by the error service under this class's resource key and
      /// rethrown.
      /// </summary>
      protected override Object UpdateExtensionData() {
         var client = this.VimClient.ConnectivityService.ViNetClient;
         var moRef = this.MoRef;
         var extensionData = new EvteTo.Vim.ClusterComputeResource(client, moRef);
         try {
            extensionData.UpdateViewData();
         } catch (Exception vimEx) {
            throw this.VimClient.ErrorService.ConvertRawServerException("Client20_ClusterImpl_UpdateExtensionData_ViError",
                vimEx);
         }
         return extensionData;
      }

      private void InitializeSlotInfo() {
         if (!this._isSlotsInfoInitialized) {
            try {
               // Fetches the advanced HA runtime info for this cluster by Id; this is the only
               // server call behind the slot properties.
               EvteTo.Vim.ClusterDasAdvancedRuntimeInfo info = this.VimClient.InventoryService.GetClusterDasAdvancedInfo(this.Id);

               // Only the failover-level admission policy carries slot data. For any other runtime
               // info type, the `as` cast yields null and every slot field stays null.
               EvteTo.Vim.ClusterDasFailoverLevelAdvancedRuntimeInfo failoverLevelInfo = info as EvteTo.Vim.ClusterDasFailoverLevelAdvancedRuntimeInfo;
               if (failoverLevelInfo != null) {
                  // Negative server values become null. For example, TotalSlots -1 gives null and
                  // TotalSlots 12 gives 12.
                  _haTotalSlots = (failoverLevelInfo.TotalSlots < 0) ? null : new int?(failoverLevelInfo.TotalSlots);
                  _haUsedSlots = (failoverLevelInfo.UsedSlots < 0) ? null : new int?(failoverLevelInfo.UsedSlots);
                  _haAvailableSlots = (failoverLevelInfo.UnreservedSlots < 0) ? null : new int?(failoverLevelInfo.UnreservedSlots);

                  // When SlotInfo is missing, the slot CPU, memory and vCPU sizes stay null even
                  // though the slot counts above may be set.
                  if (failoverLevelInfo.SlotInfo != null) {
                     _haSlotCpuMHz = (failoverLevelInfo.SlotInfo.CpuMHz < 0) ? null : new int?(failoverLevelInfo.SlotInfo.CpuMHz);
                     _haSlotMemoryMb = (failoverLevelInfo.SlotInfo.MemoryMB < 0) ? null : new int?(failoverLevelInfo.SlotInfo.MemoryMB);
                     _haSlotNumVCpus = (failoverLevelInfo.SlotInfo.NumVcpus < 0) ? null : new int?(failoverLevelInfo.SlotInfo.NumVcpus);
                  }
               }
            } finally {
               // Setting the flag in finally means a failed fetch is never retried. The exception
               // still reaches the getter's caller, and later reads return the null fields.
               _isSlotsInfoInitialized = true;
            }
         }
      }

      /// <summary>
      /// Fetches a fully built instance by Id and copies both this class's fields and the inherited
      /// base-class fields. _folder and the slot fields are not copied; they load through their own
      /// lazy paths.
      /// </summary>
      protected override void Initialize() {
         if (!this._isInitialized) {
            // Assumes the service returns a ClusterImpl for this id, and the cast throws
            // otherwise.
            ClusterImpl clusterImpl = (ClusterImpl) VimClient.MoService.GetMoById(this.Id);
            this._parentId = clusterImpl._parentId;
            this._haEnabled = clusterImpl._haEnabled;
            this._DrsAutomationLevel = clusterImpl._DrsAutomationLevel;
            this._drsEnabled = clusterImpl._drsEnabled;
            this._haFailoverLevel = clusterImpl._haFailoverLevel;
            this._haAdmissionControlEnabled = clusterImpl._haAdmissionControlEnabled;
            this._haAdmissionControlEnabled = clusterImpl._haAdmissionControlEnabled;
            this._haRestartPriority = clusterImpl._haRestartPriority;
            this._haIsolationResponse = clusterImpl._haIsolationResponse;
            this._vmSwapfilePolicy = clusterImpl._vmSwapfilePolicy;
            this._resourcePoolId = clusterImpl._resourcePoolId;
            this._environmentBrowserMoRef = clusterImpl._environmentBrowserMoRef;
            this._host = clusterImpl._host;
            this._name = clusterImpl._name;
            this._customFields = clusterImpl._customFields;
            this._vsanEnabled = clusterImpl._vsanEnabled;
            this._vsanDiskClaimMode = clusterImpl._vsanDiskClaimMode;
            this._extensionData = clusterImpl._extensionData;
            this._evcMode = clusterImpl._evcMode;
            this._isInitialized = true;
         }
      }
      #endregion
   }
}
