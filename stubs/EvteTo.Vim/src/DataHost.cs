// Stand-in for the VI server and its client binding (EvteTo.Vim): data objects (Host).

using System;
using System.Xml.Serialization;

namespace EvteTo.Vim
{
   /// <summary>Data object <c>HostAuthenticationManagerInfo</c>.</summary>
   public class HostAuthenticationManagerInfo
   {
      public HostAuthenticationStoreInfo[] AuthConfig { get; set; }
   }

   /// <summary>Data object <c>HostAuthenticationStoreInfo</c>.</summary>
   public class HostAuthenticationStoreInfo
   {
      public bool Enabled { get; set; }
   }

   /// <summary>Data object <c>HostActiveDirectoryInfo</c>: the directory domain a host is joined to.</summary>
   public class HostActiveDirectoryInfo : HostAuthenticationStoreInfo
   {
      public string JoinedDomain { get; set; }
      public string[] TrustedDomain { get; set; }
      public string DomainMembershipStatus { get; set; }
   }

   /// <summary>Data object <c>HostAutoStartManagerConfig</c>.</summary>
   public class HostAutoStartManagerConfig
   {
      public AutoStartDefaults Defaults { get; set; }
      public AutoStartPowerInfo[] PowerInfo { get; set; }
   }

   /// <summary>Data object <c>AutoStartDefaults</c>.</summary>
   public class AutoStartDefaults
   {
      public bool? Enabled { get; set; }
      public int? StartDelay { get; set; }
      public string StopAction { get; set; }
      public int? StopDelay { get; set; }
      public bool? WaitForHeartbeat { get; set; }
   }

   /// <summary>Data object <c>AutoStartPowerInfo</c>.</summary>
   public class AutoStartPowerInfo
   {
      public ManagedObjectReference Key { get; set; }
      public string StartAction { get; set; }
      public int StartDelay { get; set; }
      public int StartOrder { get; set; }
      public string StopAction { get; set; }
      public int StopDelay { get; set; }
      public AutoStartWaitHeartbeatSetting WaitForHeartbeat { get; set; }
   }

   /// <summary>Data object <c>HostConnectSpec</c>.</summary>
   public class HostConnectSpec
   {
      public bool Force { get; set; }
      public string HostName { get; set; }
      public string Password { get; set; }
      public int? Port { get; set; }
      public string SslThumbprint { get; set; }
      public string UserName { get; set; }
   }

   /// <summary>Data object <c>HostServiceTicket</c>.</summary>
   public class HostServiceTicket
   {
      public string SessionId { get; set; }
      public string Host { get; set; }
      public int? Port { get; set; }
      public string Service { get; set; }
   }

   /// <summary>Data object <c>HostConfigInfo</c>.</summary>
   public class HostConfigInfo
   {
      /// <summary>
      /// The library's HostConfigInfo has many more members than these five. Anything else read
      /// from a host's config is absent in this stub.
      /// </summary>
      public HostNetworkInfo Network { get; set; }
      public AboutInfo Product { get; set; }
      public HostVirtualNicManagerInfo VirtualNicManagerInfo { get; set; }
      public ManagedObjectReference Host { get; set; }
      public HostServiceInfo Service { get; set; }
   }

   /// <summary>Data object <c>HostConfigManager</c>.</summary>
   public class HostConfigManager
   {
      /// <summary>
      /// The library's HostConfigManager has many more manager references, such as the service and
      /// date-time systems. This stub keeps only these, so the others cannot be reached through it.
      /// </summary>
      public ManagedObjectReference FirewallSystem { get; set; }
      public ManagedObjectReference NetworkSystem { get; set; }
      public ManagedObjectReference PatchManager { get; set; }
      public ManagedObjectReference VirtualNicManager { get; set; }
      public ManagedObjectReference VsanSystem { get; set; }
      public ManagedObjectReference VmotionSystem { get; set; }
      public ManagedObjectReference AuthenticationManager { get; set; }
      public ManagedObjectReference AutoStartManager { get; set; }
      public ManagedObjectReference StorageSystem { get; set; }
      public ManagedObjectReference DatastoreSystem { get; set; }
      public ManagedObjectReference AdvancedOption { get; set; }
      [XmlIgnore]
      public HostConfigManager_LinkedView LinkedView { get; set; }
   }

   /// <summary>Data object <c>HostHardwareInfo</c>.</summary>
   public class HostHardwareInfo
   {
      public HostBIOSInfo BiosInfo { get; set; }
      public HostPciDevice[] PciDevice { get; set; }
      public long MemorySize { get; set; }
   }

   /// <summary>Data object <c>HostPciDevice</c>.</summary>
   public class HostPciDevice
   {
      public string Id { get; set; }
      public short ClassId { get; set; }
      public byte Bus { get; set; }
      public byte Slot { get; set; }
      public byte Function { get; set; }
      public short VendorId { get; set; }
      public short DeviceId { get; set; }
      public string VendorName { get; set; }
      public string DeviceName { get; set; }
   }

   /// <summary>Data object <c>HostBIOSInfo</c>.</summary>
   public class HostBIOSInfo
   {
      public string BiosVersion { get; set; }
      public DateTime? ReleaseDate { get; set; }
   }

   /// <summary>Data object <c>HostListSummary</c>.</summary>
   public class HostListSummary
   {
      public HostHardwareSummary Hardware { get; set; }
      public ManagedObjectReference Host { get; set; }
   }

   /// <summary>Data object <c>HostHardwareSummary</c>.</summary>
   public class HostHardwareSummary
   {
      public int CpuMhz { get; set; }
      public string CpuModel { get; set; }
      public long MemorySize { get; set; }
      public string Model { get; set; }
      public short NumCpuCores { get; set; }
      public short NumCpuPkgs { get; set; }
      public short NumCpuThreads { get; set; }
      public int NumHBAs { get; set; }
      public int NumNics { get; set; }
      public HostSystemIdentificationInfo[] OtherIdentifyingInfo { get; set; }
      public string Uuid { get; set; }
      public string Vendor { get; set; }
   }

   /// <summary>Data object <c>HostSystemIdentificationInfo</c>.</summary>
   public class HostSystemIdentificationInfo
   {
      public ElementDescription IdentifierType { get; set; }
      public string IdentifierValue { get; set; }
   }

   /// <summary>Data object <c>HostRuntimeInfo</c>.</summary>
   public class HostRuntimeInfo
   {
      /// <summary>
      /// The library's HostRuntimeInfo has more members, such as health and power details. This
      /// stub keeps only these.
      /// </summary>
      public HostSystemConnectionState ConnectionState { get; set; }
      public bool InMaintenanceMode { get; set; }
      public HostSystemPowerState PowerState { get; set; }
      public ClusterDasFdmHostState DasHostState { get; set; }
      public DateTime? BootTime { get; set; }
   }

   /// <summary>Data object <c>HostDiskDimensionsChs</c>.</summary>
   public class HostDiskDimensionsChs
   {
      public long Cylinder { get; set; }
      public int Head { get; set; }
      public int Sector { get; set; }
   }

   /// <summary>Data object <c>HostDiskPartitionAttributes</c>.</summary>
   public class HostDiskPartitionAttributes
   {
      public sbyte Attributes { get; set; }
      public long EndSector { get; set; }
      public bool Logical { get; set; }
      public int Partition { get; set; }
      public long StartSector { get; set; }
      public string Type { get; set; }
   }

   /// <summary>Data object <c>HostDiskPartitionInfo</c>.</summary>
   public class HostDiskPartitionInfo
   {
      public string DeviceName { get; set; }
      public HostDiskPartitionSpec Spec { get; set; }
   }

   /// <summary>Data object <c>HostDiskPartitionSpec</c>.</summary>
   public class HostDiskPartitionSpec
   {
      public HostDiskDimensionsChs Chs { get; set; }
      public HostDiskPartitionAttributes[] Partition { get; set; }
      public long? TotalSectors { get; set; }
      public string PartitionFormat { get; set; }
   }

   /// <summary>Data object <c>HostFirewallInfo</c>.</summary>
   public class HostFirewallInfo
   {
      public HostFirewallRuleset[] Ruleset { get; set; }
   }

   /// <summary>Data object <c>HostFirewallRule</c>.</summary>
   public class HostFirewallRule
   {
      public HostFirewallRuleDirection Direction { get; set; }
      public int? EndPort { get; set; }
      public int Port { get; set; }
      public string Protocol { get; set; }
   }

   /// <summary>Data object <c>HostFirewallRuleset</c>.</summary>
   public class HostFirewallRuleset
   {
      public bool Enabled { get; set; }
      public string Key { get; set; }
      public string Label { get; set; }
      public bool Required { get; set; }
      public HostFirewallRule[] Rule { get; set; }
      public string Service { get; set; }
   }

   /// <summary>Data object <c>HostHostBusAdapter</c>.</summary>
   public class HostHostBusAdapter
   {
      public int Bus { get; set; }
      public string Device { get; set; }
      public string Driver { get; set; }
      public string Key { get; set; }
      public string Model { get; set; }
      public string Pci { get; set; }
      public string Status { get; set; }
   }

   /// <summary>Data object <c>HostBlockHba</c>.</summary>
   public class HostBlockHba : HostHostBusAdapter
   {
   }

   /// <summary>Data object <c>HostParallelScsiHba</c>.</summary>
   public class HostParallelScsiHba : HostHostBusAdapter
   {
   }

   /// <summary>Data object <c>HostFibreChannelHba</c>.</summary>
   public class HostFibreChannelHba : HostHostBusAdapter
   {
      public long NodeWorldWideName { get; set; }
      public FibreChannelPortType PortType { get; set; }
      public long PortWorldWideName { get; set; }
      public long Speed { get; set; }
   }

   /// <summary>Data object <c>HostInternetScsiHba</c>.</summary>
   public class HostInternetScsiHba : HostHostBusAdapter
   {
      /// <summary>
      /// The library's HostInternetScsiHba also has discovery and digest capabilities and
      /// properties. This stub leaves them out.
      /// </summary>
      public HostInternetScsiHbaAuthenticationCapabilities AuthenticationCapabilities { get; set; }
      public HostInternetScsiHbaAuthenticationProperties AuthenticationProperties { get; set; }
      public int? CurrentSpeedMb { get; set; }
      public string IScsiAlias { get; set; }
      public string IScsiName { get; set; }
      public bool IsSoftwareBased { get; set; }
      public int? MaxSpeedMb { get; set; }
   }

   /// <summary>Data object <c>HostInternetScsiHbaAuthenticationCapabilities</c>.</summary>
   public class HostInternetScsiHbaAuthenticationCapabilities
   {
      public bool ChapAuthSettable { get; set; }
      public bool Krb5AuthSettable { get; set; }
      public bool? MutualChapSettable { get; set; }
      public bool SpkmAuthSettable { get; set; }
      public bool SrpAuthSettable { get; set; }
      public bool? TargetChapSettable { get; set; }
      public bool? TargetMutualChapSettable { get; set; }
   }

   /// <summary>Data object <c>HostInternetScsiHbaAuthenticationProperties</c>.</summary>
   public class HostInternetScsiHbaAuthenticationProperties
   {
      public bool ChapAuthEnabled { get; set; }
      public string ChapAuthenticationType { get; set; }
      public bool? ChapInherited { get; set; }
      public string ChapName { get; set; }
      public string ChapSecret { get; set; }
      public string MutualChapAuthenticationType { get; set; }
      public bool? MutualChapInherited { get; set; }
      public string MutualChapName { get; set; }
      public string MutualChapSecret { get; set; }
   }

   /// <summary>Data object <c>HostPatchManagerLocator</c>.</summary>
   public class HostPatchManagerLocator
   {
      public string Url { get; set; }
      public string Proxy { get; set; }
   }

   /// <summary>Data object <c>HostPatchManagerStatus</c>.</summary>
   public class HostPatchManagerStatus
   {
      public bool Applicable { get; set; }
      public string Id { get; set; }
      public bool Installed { get; set; }
      public bool ReconnectRequired { get; set; }
      public bool RestartRequired { get; set; }
   }

   /// <summary>Data object <c>HostProfileCompleteConfigSpec</c>.</summary>
   public class HostProfileCompleteConfigSpec : HostProfileConfigSpec
   {
   }

   /// <summary>Data object <c>HostProfileConfigSpec</c>.</summary>
   public class HostProfileConfigSpec : ProfileCreateSpec
   {
   }

   /// <summary>Data object <c>ProfileCreateSpec</c>.</summary>
   public class ProfileCreateSpec
   {
      public string Annotation { get; set; }
      public bool? Enabled { get; set; }
      public string Name { get; set; }
   }

   /// <summary>Data object <c>HostProfileHostBasedConfigSpec</c>.</summary>
   public class HostProfileHostBasedConfigSpec : HostProfileConfigSpec
   {
      public ManagedObjectReference Host { get; set; }
      public bool? UseHostProfileEngine { get; set; }
   }

   /// <summary>Data object <c>HostVirtualNicManagerInfo</c>.</summary>
   public class HostVirtualNicManagerInfo
   {
      public VirtualNicManagerNetConfig[] NetConfig { get; set; }
   }

   /// <summary>Data object <c>VirtualNicManagerNetConfig</c>.</summary>
   public class VirtualNicManagerNetConfig
   {
      public string NicType { get; set; }
      public bool MultiSelectAllowed { get; set; }
      public HostVirtualNic[] CandidateVnic { get; set; }
      public string[] SelectedVnic { get; set; }
   }

   /// <summary>Data object <c>VsanHostConfigInfo</c>.</summary>
   public class VsanHostConfigInfo
   {
      public bool? Enabled { get; set; }
      public ManagedObjectReference HostSystem { get; set; }
      public VsanHostConfigInfoNetworkInfo NetworkInfo { get; set; }
   }

   /// <summary>Data object <c>VsanHostConfigInfoNetworkInfo</c>.</summary>
   public class VsanHostConfigInfoNetworkInfo
   {
      public VsanHostConfigInfoNetworkInfoPortConfig[] Port { get; set; }
   }

   /// <summary>Data object <c>VsanHostConfigInfoNetworkInfoPortConfig</c>.</summary>
   public class VsanHostConfigInfoNetworkInfoPortConfig
   {
      public string Device { get; set; }
   }
}
