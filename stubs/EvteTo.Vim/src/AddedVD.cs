// Stand-in for the VI server and its client binding (EvteTo.Vim): the distributed switch data
// objects and operations (configs and specs of switches, port groups and ports, port settings,
// backups).

namespace EvteTo.Vim
{
   public partial class DVSConfigInfo
   {
      public string ConfigVersion { get; set; }
      public DVSContactInfo Contact { get; set; }
      public DVSNameArrayUplinkPortPolicy UplinkPortPolicy { get; set; }
      public ManagedObjectReference[] UplinkPortgroup { get; set; }
      public DistributedVirtualSwitchHostMember[] Host { get; set; }
      public DVPortSetting DefaultPortConfig { get; set; }
   }

   public partial class EvteToDVSConfigInfo
   {
      public LinkDiscoveryProtocolConfig LinkDiscoveryProtocolConfig { get; set; }
      public EvteToDVSPvlanMapEntry[] PvlanConfig { get; set; }
   }

   public partial class DVPortgroupConfigInfo
   {
      public string ConfigVersion { get; set; }
      public DVPortSetting DefaultPortConfig { get; set; }
      public DVPortgroupPolicy Policy { get; set; }
   }

   public partial class DistributedVirtualPort
   {
      public DVPortConfigInfo Config { get; set; }
      public ManagedObjectReference ProxyHost { get; set; }
      public DVPortStatus State { get; set; }
   }

   /// <summary>Data object <c>DVSContactInfo</c>.</summary>
   public class DVSContactInfo
   {
      public string Name { get; set; }
      public string Contact { get; set; }
   }

   /// <summary>Data object <c>DVSNameArrayUplinkPortPolicy</c>.</summary>
   public class DVSNameArrayUplinkPortPolicy
   {
      public string[] UplinkPortName { get; set; }
   }

   /// <summary>Data object <c>LinkDiscoveryProtocolConfig</c>.</summary>
   public class LinkDiscoveryProtocolConfig
   {
      public string Protocol { get; set; }
      public string Operation { get; set; }
   }

   /// <summary>Data object <c>EvteToDVSPvlanMapEntry</c>.</summary>
   public class EvteToDVSPvlanMapEntry
   {
      public int PrimaryVlanId { get; set; }
      public int SecondaryVlanId { get; set; }
      public string PvlanType { get; set; }
   }

   /// <summary>Data object <c>EvteToDVSPvlanConfigSpec</c> (operation add, edit or remove).</summary>
   public class EvteToDVSPvlanConfigSpec
   {
      public EvteToDVSPvlanMapEntry PvlanEntry { get; set; }
      public string Operation { get; set; }
   }

   /// <summary>Data object <c>DistributedVirtualSwitchHostMember</c>.</summary>
   public class DistributedVirtualSwitchHostMember
   {
      public ManagedObjectReference Host { get; set; }
      public DistributedVirtualSwitchHostMemberBacking Backing { get; set; }
   }

   /// <summary>Data object <c>DistributedVirtualSwitchHostMemberConfigSpec</c> (operation add, edit or remove).</summary>
   public class DistributedVirtualSwitchHostMemberConfigSpec
   {
      public string Operation { get; set; }
      public ManagedObjectReference Host { get; set; }
      public DistributedVirtualSwitchHostMemberBacking Backing { get; set; }
   }

   /// <summary>Data object <c>DVSConfigSpec</c>; null members are left as they are.</summary>
   public class DVSConfigSpec
   {
      public string ConfigVersion { get; set; }
      public string Name { get; set; }
      public string Description { get; set; }
      public int? MaxPorts { get; set; }
      public DVSContactInfo Contact { get; set; }
      public DVSNameArrayUplinkPortPolicy UplinkPortPolicy { get; set; }
      public DVPortSetting DefaultPortConfig { get; set; }
      public DistributedVirtualSwitchHostMemberConfigSpec[] Host { get; set; }
   }

   /// <summary>Data object <c>EvteToDVSConfigSpec</c>.</summary>
   public class EvteToDVSConfigSpec : DVSConfigSpec
   {
      public int? MaxMtu { get; set; }
      public LinkDiscoveryProtocolConfig LinkDiscoveryProtocolConfig { get; set; }
      public EvteToDVSPvlanConfigSpec[] PvlanConfigSpec { get; set; }
   }

   /// <summary>Data object <c>DVSCreateSpec</c>.</summary>
   public class DVSCreateSpec
   {
      public DVSConfigSpec ConfigSpec { get; set; }
      public DistributedVirtualSwitchProductSpec ProductInfo { get; set; }
   }

   /// <summary>Data object <c>DVPortgroupPolicy</c>: what ports of the port group may override.</summary>
   public class DVPortgroupPolicy
   {
      public bool? BlockOverrideAllowed { get; set; }
      public bool? ShapingOverrideAllowed { get; set; }
      public bool? SecurityPolicyOverrideAllowed { get; set; }
      public bool? UplinkTeamingOverrideAllowed { get; set; }
      public bool? VlanOverrideAllowed { get; set; }
      public bool? PortConfigResetAtDisconnect { get; set; }
   }

   /// <summary>Data object <c>DVPortgroupConfigSpec</c>; null members are left as they are.</summary>
   public class DVPortgroupConfigSpec
   {
      public string ConfigVersion { get; set; }
      public string Name { get; set; }
      public int? NumPorts { get; set; }
      public string Type { get; set; }
      public string Description { get; set; }
      public DVPortSetting DefaultPortConfig { get; set; }
      public DVPortgroupPolicy Policy { get; set; }
   }

   /// <summary>Data object <c>DVPortConfigInfo</c>.</summary>
   public class DVPortConfigInfo
   {
      public string Name { get; set; }
      public string Description { get; set; }
      public DVPortSetting Setting { get; set; }
   }

   /// <summary>Data object <c>DVPortConfigSpec</c>.</summary>
   public class DVPortConfigSpec
   {
      public string Operation { get; set; }
      public string Key { get; set; }
      public string Name { get; set; }
      public string Description { get; set; }
      public DVPortSetting Setting { get; set; }
   }

   /// <summary>Data object <c>DVPortStatus</c>.</summary>
   public class DVPortStatus
   {
      public bool LinkUp { get; set; }
      public bool Blocked { get; set; }
      public string MacAddress { get; set; }
   }

   /// <summary>Data object <c>InheritablePolicy</c>: Inherited means the value of the level above applies.</summary>
   public class InheritablePolicy
   {
      public bool Inherited { get; set; }
   }

   public class BoolPolicy : InheritablePolicy
   {
      public bool? Value { get; set; }
   }

   public class LongPolicy : InheritablePolicy
   {
      public long? Value { get; set; }
   }

   public class StringPolicy : InheritablePolicy
   {
      public string Value { get; set; }
   }

   /// <summary>Data object <c>DVPortSetting</c> with the vendor settings; null members are inherited.</summary>
   public class DVPortSetting
   {
      public BoolPolicy Blocked { get; set; }
      public DVSTrafficShapingPolicy InShapingPolicy { get; set; }
      public DVSTrafficShapingPolicy OutShapingPolicy { get; set; }
      public EvteToDVSVlanSpec Vlan { get; set; }
      public DVSSecurityPolicy SecurityPolicy { get; set; }
      public EvteToUplinkPortTeamingPolicy UplinkTeamingPolicy { get; set; }
      public EvteToUplinkLacpPolicy LacpPolicy { get; set; }
   }

   public class DVSTrafficShapingPolicy : InheritablePolicy
   {
      public BoolPolicy Enabled { get; set; }
      public LongPolicy AverageBandwidth { get; set; }
      public LongPolicy PeakBandwidth { get; set; }
      public LongPolicy BurstSize { get; set; }
   }

   public class DVSSecurityPolicy : InheritablePolicy
   {
      public BoolPolicy AllowPromiscuous { get; set; }
      public BoolPolicy MacChanges { get; set; }
      public BoolPolicy ForgedTransmits { get; set; }
   }

   public class EvteToUplinkLacpPolicy : InheritablePolicy
   {
      public BoolPolicy Enable { get; set; }
      public StringPolicy Mode { get; set; }
   }

   public class DVSFailureCriteria : InheritablePolicy
   {
      public BoolPolicy CheckBeacon { get; set; }
   }

   public class EvteToUplinkPortOrderPolicy : InheritablePolicy
   {
      public string[] ActiveUplinkPort { get; set; }
      public string[] StandbyUplinkPort { get; set; }
   }

   public class EvteToUplinkPortTeamingPolicy : InheritablePolicy
   {
      public StringPolicy Policy { get; set; }
      public BoolPolicy NotifySwitches { get; set; }
      public BoolPolicy RollingOrder { get; set; }
      public DVSFailureCriteria FailureCriteria { get; set; }
      public EvteToUplinkPortOrderPolicy UplinkPortOrder { get; set; }
   }

   /// <summary>Data object <c>EvteToDVSVlanSpec</c>: no VLAN; the derived types name one.</summary>
   public class EvteToDVSVlanSpec : InheritablePolicy
   {
   }

   public class EvteToDVSVlanIdSpec : EvteToDVSVlanSpec
   {
      public int VlanId { get; set; }
   }

   public class EvteToDVSTrunkVlanSpec : EvteToDVSVlanSpec
   {
      public NumericRange[] VlanId { get; set; }
   }

   public class EvteToDVSPvlanSpec : EvteToDVSVlanSpec
   {
      public int PvlanId { get; set; }
   }

   public class NumericRange
   {
      public int Start { get; set; }
      public int End { get; set; }
   }

   /// <summary>Data object <c>SelectionSet</c> of the backup export.</summary>
   public class SelectionSet
   {
   }

   public class DVSSelection : SelectionSet
   {
      public string DvsUuid { get; set; }
   }

   public class DVPortgroupSelection : SelectionSet
   {
      public string DvsUuid { get; set; }
      public string[] PortgroupKey { get; set; }
   }

   /// <summary>Data object <c>EntityBackupConfig</c>: one switch or port group configuration.</summary>
   public class EntityBackupConfig
   {
      public string EntityType { get; set; }
      public byte[] ConfigBlob { get; set; }
      public string Key { get; set; }
      public string Name { get; set; }
      public ManagedObjectReference Container { get; set; }
   }

   /// <summary>Data object <c>DistributedVirtualSwitchManagerImportResult</c>.</summary>
   public class DistributedVirtualSwitchManagerImportResult
   {
      public ManagedObjectReference[] DistributedVirtualSwitch { get; set; }
      public ManagedObjectReference[] DistributedVirtualPortgroup { get; set; }
   }

   public partial class Folder
   {
      public ManagedObjectReference CreateDVS_Task(DVSCreateSpec spec)
      {
         return (ManagedObjectReference)InvokeMethod("CreateDVS_Task", new object[] { spec });
      }
   }

   public partial class DistributedVirtualSwitch
   {
      public ManagedObjectReference ReconfigureDvs_Task(DVSConfigSpec spec)
      {
         return (ManagedObjectReference)InvokeMethod("ReconfigureDvs_Task", new object[] { spec });
      }

      public ManagedObjectReference AddDVPortgroup_Task(DVPortgroupConfigSpec[] spec)
      {
         return (ManagedObjectReference)InvokeMethod("AddDVPortgroup_Task", new object[] { spec });
      }

      public ManagedObjectReference ReconfigureDVPort_Task(DVPortConfigSpec[] port)
      {
         return (ManagedObjectReference)InvokeMethod("ReconfigureDVPort_Task", new object[] { port });
      }
   }

   public partial class DistributedVirtualPortgroup
   {
      public ManagedObjectReference ReconfigureDVPortgroup_Task(DVPortgroupConfigSpec spec)
      {
         return (ManagedObjectReference)InvokeMethod("ReconfigureDVPortgroup_Task", new object[] { spec });
      }

      /// <summary>Restores the backup, or with null the configuration before the last change.</summary>
      public ManagedObjectReference DVPortgroupRollback_Task(EntityBackupConfig entityBackup)
      {
         return (ManagedObjectReference)InvokeMethod("DVPortgroupRollback_Task", new object[] { entityBackup });
      }
   }

   public partial class DistributedVirtualSwitchManager
   {
      /// <summary>The task's result is an array of <see cref="EntityBackupConfig"/>.</summary>
      public ManagedObjectReference DVSManagerExportEntity_Task(SelectionSet[] selectionSet)
      {
         return (ManagedObjectReference)InvokeMethod("DVSManagerExportEntity_Task", new object[] { selectionSet });
      }

      /// <summary>
      /// importType: createEntityWithNewIdentifier or createEntityWithOriginalIdentifier; the
      /// container of each backup is where the entity is created. The result is a
      /// <see cref="DistributedVirtualSwitchManagerImportResult"/>.
      /// </summary>
      public ManagedObjectReference DVSManagerImportEntity_Task(EntityBackupConfig[] entityBackup, string importType)
      {
         return (ManagedObjectReference)InvokeMethod("DVSManagerImportEntity_Task", new object[] { entityBackup, importType });
      }
   }
}
