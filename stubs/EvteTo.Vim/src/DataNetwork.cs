// Stand-in for the VI server and its client binding (EvteTo.Vim): data objects (Network).

using System;
using System.Xml.Serialization;

namespace EvteTo.Vim
{
   /// <summary>Data object <c>HostDnsConfig</c>.</summary>
   public class HostDnsConfig
   {
      public string[] Address { get; set; }
      public bool Dhcp { get; set; }
      public string DomainName { get; set; }
      public string HostName { get; set; }
      public string[] SearchDomain { get; set; }
      public string VirtualNicDevice { get; set; }
   }

   /// <summary>Data object <c>HostIpConfig</c>.</summary>
   public class HostIpConfig
   {
      public bool Dhcp { get; set; }
      public string IpAddress { get; set; }
      public HostIpConfigIpV6AddressConfiguration IpV6Config { get; set; }
      public string SubnetMask { get; set; }
   }

   /// <summary>Data object <c>HostIpConfigIpV6Address</c>.</summary>
   public class HostIpConfigIpV6Address
   {
      public string IpAddress { get; set; }
      public DateTime? Lifetime { get; set; }
      public string Operation { get; set; }
      public string Origin { get; set; }
      public int PrefixLength { get; set; }
      public string DadState { get; set; }
   }

   /// <summary>Data object <c>HostIpConfigIpV6AddressConfiguration</c>.</summary>
   public class HostIpConfigIpV6AddressConfiguration
   {
      public bool? AutoConfigurationEnabled { get; set; }
      public bool? DhcpV6Enabled { get; set; }
      public HostIpConfigIpV6Address[] IpV6Address { get; set; }
   }

   /// <summary>Data object <c>HostIpRouteConfig</c>.</summary>
   public class HostIpRouteConfig
   {
      public string DefaultGateway { get; set; }
      public string GatewayDevice { get; set; }
      public string IpV6DefaultGateway { get; set; }
      public string IpV6GatewayDevice { get; set; }
   }

   /// <summary>Data object <c>HostNetworkConfig</c>.</summary>
   public class HostNetworkConfig
   {
      public HostVirtualNicConfig[] ConsoleVnic { get; set; }
      public bool? IpV6Enabled { get; set; }
      public HostPortGroupConfig[] Portgroup { get; set; }
      public HostProxySwitchConfig[] ProxySwitch { get; set; }
      public HostVirtualNicConfig[] Vnic { get; set; }
      public HostVirtualSwitchConfig[] Vswitch { get; set; }
      public HostDnsConfig DnsConfig { get; set; }
      public HostIpRouteConfig IpRouteConfig { get; set; }
      public HostIpRouteConfig ConsoleIpRouteConfig { get; set; }
   }

   /// <summary>Data object <c>HostNetworkInfo</c>.</summary>
   public class HostNetworkInfo
   {
      /// <summary>
      /// The library's HostNetworkInfo has more members, such as its DHCP, NAT and network stack
      /// entries. This stub keeps only these.
      /// </summary>
      public HostIpRouteConfig ConsoleIpRouteConfig { get; set; }
      public HostVirtualNic[] ConsoleVnic { get; set; }
      public HostDnsConfig DnsConfig { get; set; }
      public HostIpRouteConfig IpRouteConfig { get; set; }
      public bool? IpV6Enabled { get; set; }
      public PhysicalNic[] Pnic { get; set; }
      public HostPortGroup[] Portgroup { get; set; }
      public HostProxySwitch[] ProxySwitch { get; set; }
      public HostVirtualNic[] Vnic { get; set; }
      public HostVirtualSwitch[] Vswitch { get; set; }
   }

   /// <summary>Data object <c>HostNetworkPolicy</c>.</summary>
   public class HostNetworkPolicy
   {
      public HostNicTeamingPolicy NicTeaming { get; set; }
      public HostNetworkSecurityPolicy Security { get; set; }
      public HostNetworkTrafficShapingPolicy ShapingPolicy { get; set; }
   }

   /// <summary>Data object <c>HostNetworkTrafficShapingPolicy</c>.</summary>
   public class HostNetworkTrafficShapingPolicy
   {
      public bool? Enabled { get; set; }
      public long? AverageBandwidth { get; set; }
      public long? PeakBandwidth { get; set; }
      public long? BurstSize { get; set; }
   }

   /// <summary>Data object <c>HostNetworkSecurityPolicy</c>.</summary>
   public class HostNetworkSecurityPolicy
   {
      public bool? AllowPromiscuous { get; set; }
      public bool? ForgedTransmits { get; set; }
      public bool? MacChanges { get; set; }
   }

   /// <summary>Data object <c>HostNicFailureCriteria</c>.</summary>
   public class HostNicFailureCriteria
   {
      public bool? CheckBeacon { get; set; }
      public bool? CheckDuplex { get; set; }
      public bool? CheckErrorPercent { get; set; }
      public string CheckSpeed { get; set; }
      public bool? FullDuplex { get; set; }
      public int? Percentage { get; set; }
      public int? Speed { get; set; }
   }

   /// <summary>Data object <c>HostNicOrderPolicy</c>.</summary>
   public class HostNicOrderPolicy
   {
      public string[] ActiveNic { get; set; }
      public string[] StandbyNic { get; set; }
   }

   /// <summary>Data object <c>HostNicTeamingPolicy</c>.</summary>
   public class HostNicTeamingPolicy
   {
      public HostNicFailureCriteria FailureCriteria { get; set; }
      public HostNicOrderPolicy NicOrder { get; set; }
      public bool? NotifySwitches { get; set; }
      public string Policy { get; set; }
      public bool? ReversePolicy { get; set; }
      public bool? RollingOrder { get; set; }
   }

   /// <summary>Data object <c>HostPortGroup</c>.</summary>
   public class HostPortGroup
   {
      public HostNetworkPolicy ComputedPolicy { get; set; }
      public string Key { get; set; }
      public HostPortGroupPort[] Port { get; set; }
      public HostPortGroupSpec Spec { get; set; }
      public string Vswitch { get; set; }
   }

   /// <summary>Data object <c>HostPortGroupConfig</c>.</summary>
   public class HostPortGroupConfig
   {
      public string ChangeOperation { get; set; }
      public HostPortGroupSpec Spec { get; set; }
   }

   /// <summary>Data object <c>HostPortGroupPort</c>.</summary>
   public class HostPortGroupPort
   {
      public string Key { get; set; }
      public string[] Mac { get; set; }
      public string Type { get; set; }
   }

   /// <summary>Data object <c>HostPortGroupSpec</c>.</summary>
   public class HostPortGroupSpec
   {
      public string Name { get; set; }
      public HostNetworkPolicy Policy { get; set; }
      public int VlanId { get; set; }
      public string VswitchName { get; set; }
   }

   /// <summary>Data object <c>HostProxySwitch</c>.</summary>
   public class HostProxySwitch
   {
      /// <summary>
      /// The library's HostProxySwitch has more members than these. This stub keeps only the switch
      /// identity, ports, physical NICs, spec and MTU.
      /// </summary>
      public string DvsUuid { get; set; }
      public string DvsName { get; set; }
      public string Key { get; set; }
      public int NumPorts { get; set; }
      public string[] Pnic { get; set; }
      public HostProxySwitchSpec Spec { get; set; }
      public int? Mtu { get; set; }
   }

   /// <summary>Data object <c>HostProxySwitchConfig</c>.</summary>
   public class HostProxySwitchConfig
   {
      public string ChangeOperation { get; set; }
      public HostProxySwitchSpec Spec { get; set; }
      public string Uuid { get; set; }
   }

   /// <summary>Data object <c>HostProxySwitchSpec</c>.</summary>
   public class HostProxySwitchSpec
   {
      public DistributedVirtualSwitchHostMemberBacking Backing { get; set; }
   }

   /// <summary>Data object <c>HostVirtualNic</c>.</summary>
   public class HostVirtualNic
   {
      public string Device { get; set; }
      public string Key { get; set; }
      public string Port { get; set; }
      public string Portgroup { get; set; }
      public HostVirtualNicSpec Spec { get; set; }
   }

   /// <summary>Data object <c>HostVirtualNicConfig</c>.</summary>
   public class HostVirtualNicConfig
   {
      public string ChangeOperation { get; set; }
      public string Device { get; set; }
      public string Portgroup { get; set; }
      public HostVirtualNicSpec Spec { get; set; }
   }

   /// <summary>Data object <c>HostVirtualNicSpec</c>.</summary>
   public class HostVirtualNicSpec
   {
      public DistributedVirtualSwitchPortConnection DistributedVirtualPort { get; set; }
      public HostIpConfig Ip { get; set; }
      public string Mac { get; set; }
      public int? Mtu { get; set; }
      public string Portgroup { get; set; }
      public bool? TsoEnabled { get; set; }
   }

   /// <summary>Data object <c>HostVirtualSwitch</c>.</summary>
   public class HostVirtualSwitch
   {
      public string Key { get; set; }
      public int? Mtu { get; set; }
      public string Name { get; set; }
      public int NumPorts { get; set; }
      public int NumPortsAvailable { get; set; }
      public string[] Pnic { get; set; }
      public string[] Portgroup { get; set; }
      public HostVirtualSwitchSpec Spec { get; set; }
   }

   /// <summary>Data object <c>HostVirtualSwitchBridge</c>.</summary>
   public class HostVirtualSwitchBridge
   {
   }

   /// <summary>Data object <c>HostVirtualSwitchAutoBridge</c>.</summary>
   public class HostVirtualSwitchAutoBridge : HostVirtualSwitchBridge
   {
      public string[] ExcludedNicDevice { get; set; }
   }

   /// <summary>Data object <c>HostVirtualSwitchBeaconConfig</c>.</summary>
   public class HostVirtualSwitchBeaconConfig
   {
      public int Interval { get; set; }
   }

   /// <summary>Data object <c>HostVirtualSwitchBondBridge</c>.</summary>
   public class HostVirtualSwitchBondBridge : HostVirtualSwitchBridge
   {
      public HostVirtualSwitchBeaconConfig Beacon { get; set; }
      public string[] NicDevice { get; set; }
   }

   /// <summary>Data object <c>HostVirtualSwitchSimpleBridge</c>.</summary>
   public class HostVirtualSwitchSimpleBridge : HostVirtualSwitchBridge
   {
      public string NicDevice { get; set; }
   }

   /// <summary>Data object <c>HostVirtualSwitchConfig</c>.</summary>
   public class HostVirtualSwitchConfig
   {
      public string ChangeOperation { get; set; }
      public string Name { get; set; }
      public HostVirtualSwitchSpec Spec { get; set; }
   }

   /// <summary>Data object <c>HostVirtualSwitchSpec</c>.</summary>
   public class HostVirtualSwitchSpec
   {
      public HostVirtualSwitchBridge Bridge { get; set; }
      public int? Mtu { get; set; }
      public int NumPorts { get; set; }
      public HostNetworkPolicy Policy { get; set; }
   }

   /// <summary>Data object <c>PhysicalNic</c>.</summary>
   public class PhysicalNic
   {
      /// <summary>
      /// The library's PhysicalNic has more members than these. This stub keeps only the device,
      /// driver, key, MAC, PCI, link and wake-on-LAN data.
      /// </summary>
      public string Device { get; set; }
      public string Driver { get; set; }
      public string Key { get; set; }
      public string Mac { get; set; }
      public string Pci { get; set; }
      public PhysicalNicLinkInfo LinkSpeed { get; set; }
      public PhysicalNicSpec Spec { get; set; }
      public PhysicalNicLinkInfo[] ValidLinkSpecification { get; set; }
      public bool WakeOnLanSupported { get; set; }
   }

   /// <summary>Data object <c>PhysicalNicSpec</c>.</summary>
   public class PhysicalNicSpec
   {
      public HostIpConfig Ip { get; set; }
      public PhysicalNicLinkInfo LinkSpeed { get; set; }
   }

   /// <summary>Data object <c>PhysicalNicLinkInfo</c>.</summary>
   public class PhysicalNicLinkInfo
   {
      public bool Duplex { get; set; }
      public int SpeedMb { get; set; }
   }
}
