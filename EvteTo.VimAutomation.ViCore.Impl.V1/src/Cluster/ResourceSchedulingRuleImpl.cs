namespace EvteTo.VimAutomation.ViCore.Impl.V1.Cluster
{
   using Interop = EvteTo.VimAutomation.ViCore.Interop.V1;
   using Types = EvteTo.VimAutomation.ViCore.Types.V1;

   /// <summary>
   /// Base for cluster placement rules: every value is captured at construction and never refreshed
   /// from the server.
   /// </summary>
   public abstract class ResourceSchedulingRuleImpl :
      Util10.VersionedObjectImpl,
      Types.Cluster.ResourceSchedulingRule
   {
      #region Protected fields

      protected readonly int _key;
      protected readonly string _connectionId;
      protected readonly string _name;
      protected readonly bool _enabled;
      protected readonly bool _mandatory;
      protected readonly Types.Cluster.ResourceSchedulingRuleType _type;
      protected readonly Vim.ClusterRuleInfo _extensionData;
      protected VimClient _client;

      #endregion

      #region Constructono and destructor

      protected ResourceSchedulingRuleImpl(
         int key,
         string name,
         bool enabled,
         bool mandatory,
         Types.Cluster.ResourceSchedulingRuleType type,
         Vim.ClusterRuleInfo extensionData,
         VimClient client
         )
      {
         // The client must also be a VIAutomation; otherwise this cast throws before any field is
         // set.
         _connectionId = ((Interop.VIAutomation)client).ConnectionId;
         _key = key;
         _name = name;
         _enabled = enabled;
         _mandatory = mandatory;
         _type = type;
         _extensionData = extensionData;
         _client = client;
      }
      #endregion

      #region Public properties and methods

       public string Name
      {
         [System.Diagnostics.DebuggerStepThrough]
         get
         {
            return _name;
         }
      }

      public bool Enabled
      {
         [System.Diagnostics.DebuggerStepThrough]
         get
         {
            return _enabled;
         }
      }

      public bool Mandatory
      {
         [System.Diagnostics.DebuggerStepThrough]
         get
         {
            return _mandatory;
         }
      }

      public Types.Cluster.ResourceSchedulingRuleType Type
      {
         [System.Diagnostics.DebuggerStepThrough]
         get
         {
            return _type;
         }
      }

      /// <summary>
      /// A rule is not a managed object of its own; the server identifies it by its key within the
      /// cluster.
      /// </summary>
      public string Id
      {
         [System.Diagnostics.DebuggerStepThrough]
         get
         {
            return _key.ToString(System.Globalization.CultureInfo.InvariantCulture);
         }
      }

      /// <summary>
      /// Each rule kind builds its Uid under the Uid of its cluster.
      /// </summary>
      public abstract string Uid { get; }

      #endregion

      #region ExtensionData implementation
      
      public object ExtensionData
      {
         [System.Diagnostics.DebuggerStepThrough]
         get
         {
            return _extensionData;
         }
      }

      /// <summary>
      /// Extension data here is a fixed snapshot with no refresh, so there is nothing for a lock to
      /// suspend.
      /// </summary>
      void Types.ExtensionData.LockUpdates()
      {
         // Dummy, to satisfy the interface
      }

      void Types.ExtensionData.UnlockUpdates()
      {
         // Dummy, to satisfy the interface
      }
      #endregion

      #region Object overrides

      public override string ToString()
      {
         return _name;
      }
      #endregion
   }

   public abstract class DrsRuleImpl :
      ResourceSchedulingRuleImpl,
      Interop.Cluster.DrsRuleInterop
   {
      #region Protected members

      protected readonly string _uid;

      protected Types.Inventory.Cluster _cluster;

      /// <summary>
      /// Cluster id (MOB id) for this rule
      /// </summary>
      protected readonly string _clusterId;

      /// <summary>
      /// Cluster uid for this rule
      /// </summary>
      protected readonly string _clusterUid;

      #endregion

      #region Constructor and destructor

      protected DrsRuleImpl(
         int key,
         string name,
         bool enabled,
         bool mandatory,
         string clusterId,
         string clusterUid,
         Types.Cluster.ResourceSchedulingRuleType type,
         Vim.ClusterRuleInfo extensionData,
         VimClient client,
         string dnKey) :
        base(key, name, enabled, mandatory, type, extensionData, client)
      {
         _clusterUid = clusterUid;
         // The rule Uid nests under the cluster Uid, with dnKey naming the rule kind and the rule
         // key as its value, so the same key in two clusters yields distinct Uids.
         _uid = Sdk.Types.V1.DistinguishedName.AppendRdn(clusterUid, dnKey, _key.ToString());
         _cluster = null;
         _clusterId = clusterId;
      }

      #endregion

      #region Public properties and methods
      public int Key
      {
         [System.Diagnostics.DebuggerStepThrough]
         get
         {
            return _key;
         }
      }

      public override string Uid
      {
         [System.Diagnostics.DebuggerStepThrough]
         get
         {
            return _uid;
         }
      }

      public Types.Inventory.Cluster Cluster
      {
         get
         {
            // The cluster is fetched on first access only and then cached; a null result from the
            // lookup would cause a new fetch on every access.
            if (_cluster == null)
            {
               InitializeCluster();
            }
            return _cluster;
         }
      }

      private void InitializeCluster()
      {
         // Takes the first element of the result, so it throws if the service returns an empty
         // array for this id.
         _cluster = _client.InventoryService.GetCluster(new string[] { _clusterId }, null, null, true, null, null)[0];
      }

      /// <summary>
      /// Id of the cluster with to which this DRS rule belongs.
      /// </summary>
      [System.Obsolete("Use Cluster.Id instead.")]
      public string ClusterId
      {
         [System.Diagnostics.DebuggerStepThrough]
         get
         {
            // Each read writes the obsolete warning before returning the value.
            Sdk.Util10Ps.BaseCmdlet.MessageHelper.WriteObsoleteWarning(
               Resources.Strings.ViCore_DrsRuleImpl_ClusterId_Obsolete, true);
            return _clusterId;
         }
      }

      /// <summary>
      /// Uid of the cluster with to which this DRS rule belongs.
      /// </summary>
      [System.Obsolete("Use Cluster.Uid instead.")]
      public string ClusterUid
      {
         [System.Diagnostics.DebuggerStepThrough]
         get
         {
            Sdk.Util10Ps.BaseCmdlet.MessageHelper.WriteObsoleteWarning(
               Resources.Strings.ViCore_DrsRuleImpl_ClusterUid_Obsolete, true);
            return _clusterUid;
         }
      }

      #endregion

      Interop.VIAutomation EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectCoreInterop.Client
      {
         [System.Diagnostics.DebuggerStepThrough]
         get { return _client; }
      }
   }

   /// <summary>
   /// Represents a DRS rule for keeping or separating virtual machines with respect
   /// to hosts in a cluster.
   /// </summary>
   public class DrsVMAntiAffinityRuleImpl :
      DrsRuleImpl,
      Interop.Cluster.DrsVMAntiAffinityRuleInterop
   {
      #region Private members

      private readonly string[] _vmIds;
      private readonly bool _keepTogether;

      #endregion

      #region Constructor and destructor

      internal DrsVMAntiAffinityRuleImpl(
         VimClient client,
         int key,
         string name,
         bool enabled,
         bool mandatory,
         Vim.ClusterRuleInfo extensionData,
         string uid,
         string clusterId,
         string[] vmIds
         ) :
        base(key, name, enabled, mandatory, clusterId, uid,
            extensionData is Vim.ClusterAntiAffinityRuleSpec ? Types.Cluster.ResourceSchedulingRuleType.DrsAntiAffinityRule : Types.Cluster.ResourceSchedulingRuleType.DrsAffinityRule,
            extensionData, client, "DrsVMAntiAffinityRule")
      {
         _vmIds = vmIds;
         _keepTogether = _type == Types.Cluster.ResourceSchedulingRuleType.DrsAffinityRule;
      }

      #endregion

      #region Public properties and methods

      /// <summary>
      /// Managed object identifiers of the VMs in the rule.
      /// </summary>
      public string[] VMIds
      {
         [System.Diagnostics.DebuggerStepThrough]
         get
         {
            return _vmIds;
         }
      }

      /// <summary>
      /// True if the the virtual machines are kept together, false if
      /// they are separated.
      /// </summary>
      [System.Obsolete("Use Type instead.")]
      public bool KeepTogether
      {
         [System.Diagnostics.DebuggerStepThrough]
         get
         {
            Sdk.Util10Ps.BaseCmdlet.MessageHelper.WriteObsoleteWarning(
               Resources.Strings.ViCore_DrsVMAntiAffinityRuleImpl_KeepTogether_Obsolete, true);
            return _keepTogether;
         }
      }
      #endregion
   }

   /// <summary>
   /// Represents a DRS rule for placing a virtual machine in or outside of
   /// a group of hosts.
   /// </summary>
   public class DrsVMHostAffinityRuleImpl :
      DrsRuleImpl, 
      Interop.Cluster.DrsVMHostAffinityRuleInterop
   {
      #region Private members

      private readonly string[] _vmIds;
      private readonly string[] _affineHostIds;
      private readonly string[] _antiAffineHostIds;

      #endregion

      #region Constructor and destructor

      internal DrsVMHostAffinityRuleImpl(
         int key,
         string name,
         bool enabled,
         bool mandatory,
         Vim.ClusterRuleInfo extensionData,
         VimClient client,
         string uid,
         string clusterId,
         string[] vmIds,
         string[] affineHostIds,
         string[] antiAffineHostIds
         ) :
        base(key, name, enabled, mandatory, clusterId, uid, Types.Cluster.ResourceSchedulingRuleType.DrsVmHostRule, extensionData,
            client, "DrsVMHostAffinityRule")
      {
         _vmIds = vmIds;
         _affineHostIds = affineHostIds;
         _antiAffineHostIds = antiAffineHostIds;
      }

      #endregion

      #region Public properties and methods

      /// <summary>
      /// Managed object identifiers of the virtual machines in the group that the rule applies to.
      /// </summary>
      public string[] VMIds
      {
         [System.Diagnostics.DebuggerStepThrough]
         get
         {
            return _vmIds;
         }
      }

      /// <summary>
      /// Managed object identifiers of the hosts in the affine group that rule applies to.
      /// </summary>
      public string[] AffineHostIds
      {
         [System.Diagnostics.DebuggerStepThrough]
         get
         {
            return _affineHostIds;
         }
      }

      /// <summary>
      /// Managed object identifiers of the hosts in the anti-affine group that rule applies to.
      /// </summary>
      public string[] AntiAffineHostIds
      {
         [System.Diagnostics.DebuggerStepThrough]
         get
         {
            return _antiAffineHostIds;
         }
      }

      #endregion
   }
}
