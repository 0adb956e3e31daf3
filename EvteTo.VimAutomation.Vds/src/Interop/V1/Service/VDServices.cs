using System.Collections.Generic;
using System.IO;
using EvteTo.VimAutomation.Vds.Types.V1;
using EvteTo.VimAutomation.Vds.Types.V1.Policy;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking.Nic;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Tagging;
using EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using PhysicalNic = EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking.Nic.PhysicalNic;
using TaskInterop = EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop;

namespace EvteTo.VimAutomation.Vds.Interop.V1.Service
{
   /// <summary>
   /// Distributed switches: creation, removal, hosts and their adapters, private VLANs, export.
   /// A method that returns a task leaves the waiting to the caller; the result of the task is
   /// the object that was created or changed.
   /// </summary>
   public interface VDSwitchService
   {
      /// <summary>
      /// Switches by id ("Type-Value"); ids that match nothing give nothing.
      /// </summary>
      IEnumerable<VDSwitchInterop> GetVDSwitchById(IEnumerable<string> ids);

      /// <summary>
      /// A switch known only by Uid and name; its other data is read from the server when first
      /// asked for.
      /// </summary>
      VDSwitchInterop GetSmartLazyVDSwitch(string uid, string name);

      /// <summary>
      /// Creates a switch in location (a network folder or a datacenter). A null setting keeps
      /// the server default; version null takes the newest version the server offers.
      /// </summary>
      TaskInterop NewVDSwitch(VIContainerInterop location, string name, string contactDetails, string contactName,
         LinkDiscoveryProtocol? linkDiscoveryProtocol, LinkDiscoveryOperation? linkDiscoveryProtocolOperation,
         int? maxPorts, int? mtu, string notes, int? numUplinkPorts, string version);

      /// <summary>
      /// Creates a switch in location with the configuration of referenceVDSwitch and, unless
      /// withoutPortGroups, copies of its port groups.
      /// </summary>
      TaskInterop NewVDSwitch(VIContainerInterop location, string name, VDSwitchInterop referenceVDSwitch, bool withoutPortGroups);

      /// <summary>
      /// Creates a switch in location from a backup file written by <see cref="ExportVDSwitch"/>.
      /// A null name keeps the name of the backup; keepIdentifiers keeps the identifiers of the
      /// backup instead of new ones.
      /// </summary>
      TaskInterop NewVDSwitchFromBackup(VIContainerInterop location, string backupPath, string name, bool keepIdentifiers, bool withoutPortGroups);

      TaskInterop RemoveVDSwitch(VDSwitchInterop vdSwitch);

      /// <summary>
      /// Adds all the hosts to the switch in one reconfiguration.
      /// </summary>
      TaskInterop AddVDSwitchVMHost(VDSwitchInterop vdSwitch, List<VMHostInterop> vmHosts);

      /// <summary>
      /// Removes all the hosts from the switch in one reconfiguration.
      /// </summary>
      TaskInterop RemoveVDSwtichVMHost(VDSwitchInterop vdSwitch, List<VMHostInterop> vmHosts);

      /// <summary>
      /// Adds the physical adapters of one host to the switch as uplinks. The virtual adapters,
      /// when given, move to the port group at the same position in virtualNicPortgroups, or to
      /// its only port group.
      /// </summary>
      void AddVDSwitchPhysicalNetworkAdapter(IList<PhysicalNicInterop> physicalNics, IList<HostVirtualNicInterop> virtualNics,
         IList<VDPortgroupInterop> virtualNicPortgroups, DistributedSwitchInterop distributedSwitch);

      /// <summary>
      /// Removes the physical adapter from the distributed switch it is an uplink of.
      /// </summary>
      void RemoveVDSwitchPhysicalNetworkAdapter(PhysicalNic physicalNic);

      /// <summary>
      /// Removes the entry from the private VLAN map of its switch; done when the call returns.
      /// </summary>
      void RemoveVDSwitchPrivateVlan(VDSwitchPrivateVlanInterop privateVlan);

      /// <summary>
      /// Writes the configuration of the switch (with its port groups when includePortGroups)
      /// to a backup file at destination. An existing file is overwritten only with force.
      /// </summary>
      FileInfo ExportVDSwitch(VDSwitchInterop vdSwitch, string destination, bool force, string description, bool includePortGroups);

      /// <summary>
      /// Writes the configuration of the port group to a backup file at destination.
      /// </summary>
      FileInfo ExportVDPortGroup(VDPortgroupInterop portgroup, string destination, bool force, string description);
   }

   /// <summary>
   /// Distributed port groups and their ports.
   /// </summary>
   public interface VDPortgroupService
   {
      /// <summary>
      /// Port groups by id ("Type-Value").
      /// </summary>
      IEnumerable<VDPortgroupInterop> GetVDPortgroup(string[] ids);

      /// <summary>
      /// Port groups by name (wildcards; null for all) that match every filter given: of the
      /// switches, connected to the network adapters or host virtual adapters, with the tags. An
      /// empty filter does not filter.
      /// </summary>
      IEnumerable<VDPortgroupInterop> GetVDPortgroup(string[] names, NetworkAdapterInterop[] networkAdapters, VDSwitchInterop[] vdSwitches,
         HostVirtualNicInterop[] hostVirtualNics, IList<TagInterop> tags);

      /// <summary>
      /// Port groups by the ids of their networks ("Network-Value").
      /// </summary>
      IEnumerable<VDPortgroupInterop> GetVDPortgroupByNetworkId(string[] networkIds);

      VDPortgroupInterop GetSmartLazyVDPortGroup(string uid, string name);

      /// <summary>
      /// Creates a port group on the switch. vlanId and vlanTrunkRange are exclusive; neither
      /// means no VLAN.
      /// </summary>
      TaskInterop NewVDPortgroup(VDSwitchInterop vdSwitch, string name, string notes, int numPorts, int? vlanId,
         VlanRangeList vlanTrunkRange, DistributedPortGroupPortBinding portBinding);

      /// <summary>
      /// Creates a port group on the switch with the configuration of referencePortgroup; a null
      /// name keeps the name of the reference.
      /// </summary>
      TaskInterop NewVDPortgroup(VDSwitchInterop vdSwitch, VDPortgroupInterop referencePortgroup, string name);

      /// <summary>
      /// Creates a port group on the switch from a backup file written by
      /// <see cref="VDSwitchService.ExportVDPortGroup"/>.
      /// </summary>
      TaskInterop NewVDPortgroupFromBackup(VDSwitchInterop vdSwitch, string backupPath, string name, bool keepIdentifiers);

      /// <summary>
      /// Changes the settings given; null (false for disableVlan) leaves a setting as it is.
      /// At most one of disableVlan, vlanId, vlanTrunkRange and privateVlanId is given.
      /// </summary>
      TaskInterop SetVDPortgroup(VDPortgroupInterop portgroup, string name, string notes, int? numPorts, int? vlanId,
         VlanRangeList vlanTrunkRange, int? privateVlanId, bool disableVlan, DistributedPortGroupPortBinding? portBinding);

      /// <summary>
      /// Restores the configuration of the port group from the backup file, or, with a null
      /// backupPath, to the configuration it had before its last change.
      /// </summary>
      TaskInterop RollbackVDPortgroup(VDPortgroupInterop portgroup, string backupPath);

      TaskInterop RemoveVDPortGroup(VDPortgroupInterop portgroup);

      /// <summary>
      /// Ports of the switches and port groups, with the keys when given. A null filter does not
      /// filter; a value filters for it, so active false gives the inactive ports.
      /// </summary>
      IEnumerable<VDPortInterop> GetVDPort(VDSwitchInterop[] vdSwitches, VDPortgroupInterop[] portgroups, string[] keys,
         bool? active, bool? connected, bool? uplink);

      /// <summary>
      /// Changes the name and description given (null leaves them) and returns the port as it is
      /// afterwards.
      /// </summary>
      VDPortInterop SetVDPort(VDPortInterop port, string name, string description);
   }

   /// <summary>
   /// The policies of switches, port groups and ports. A policy read at one level is written back
   /// at that level. In the Set methods a null leaves the setting as it is; each returns the
   /// policy as it is afterwards.
   /// </summary>
   public interface VDPolicyService
   {
      IEnumerable<VDSwitchPolicy> GetVDBlockedPolicy(VDSwitchInterop[] vdSwitches);

      IEnumerable<VDPortgroupPolicy> GetVDBlockedPolicy(VDPortgroupInterop[] portgroups);

      IEnumerable<VDPortPolicy> GetVDBlockedPolicy(VDPortInterop[] ports);

      IEnumerable<VDSwitchPolicy> GetVDSecurityPolicy(VDSwitchInterop[] vdSwitches);

      IEnumerable<VDPortgroupPolicy> GetVDSecurityPolicy(VDPortgroupInterop[] portgroups);

      IEnumerable<VDPortPolicy> GetVDSecurityPolicy(VDPortInterop[] ports);

      IEnumerable<VDSwitchPolicy> GetVDUplinkLacpPolicy(VDSwitchInterop[] vdSwitches);

      IEnumerable<VDPortgroupPolicy> GetVDUplinkLacpPolicy(VDPortgroupInterop[] portgroups);

      IEnumerable<VDPortPolicy> GetVDUplinkLacpPolicy(VDPortInterop[] ports);

      IEnumerable<VDSwitchPolicy> GetVDUplinkTeamingPolicy(VDSwitchInterop[] vdSwitches);

      IEnumerable<VDPortgroupPolicy> GetVDUplinkTeamingPolicy(VDPortgroupInterop[] portgroups);

      IEnumerable<VDPortPolicy> GetVDUplinkTeamingPolicy(VDPortInterop[] ports);

      IEnumerable<TrafficShapingPolicy> GetVDTrafficShapingPolicyPolicy(VDSwitchInterop[] vdSwitches, TrafficDirection direction);

      IEnumerable<TrafficShapingPolicy> GetVDTrafficShapingPolicyPolicy(VDPortgroupInterop[] portgroups, TrafficDirection direction);

      IEnumerable<TrafficShapingPolicy> GetVDTrafficShapingPolicyPolicy(VDPortInterop[] ports, TrafficDirection direction);

      IEnumerable<VDPortgroupOverridePolicy> GetVDPortgroupOverridePolicy(VDPortgroupInterop[] portgroups);

      BlockedPolicy SetVDBlockedPolicy(BlockedPolicy policy, bool? blocked, bool? blockedInherited);

      SecurityPolicy SetVDSecurityPolicy(SecurityPolicy policy, bool? allowPromiscuous, bool? allowPromiscuousInherited,
         bool? forgedTransmits, bool? forgedTransmitsInherited, bool? macChanges, bool? macChangesInherited);

      TrafficShapingPolicy SetVDTrafficShapingPolicy(TrafficShapingPolicy policy, bool? enabled, bool? enabledInherited,
         long? averageBandwidth, bool? averageBandwidthInherited, long? burstSize, bool? burstSizeInherited,
         long? peakBandwidth, bool? peakBandwidthInherited);

      UplinkLacpPolicy SetVDUplinkLacpPolicy(UplinkLacpPolicy policy, bool? enabled, bool? enabledInherited,
         UplinkLacpMode? mode, bool? modeInherited);

      VDPortgroupOverridePolicy SetVDPortgroupOverridePolicy(VDPortgroupOverridePolicy policy, bool? blockOverrideAllowed,
         bool? securityOverrideAllowed, bool? trafficShapingOverrideAllowed, bool? uplinkTeamingOverrideAllowed,
         bool? vlanOverrideAllowed, bool? resetPortConfigAtDisconnect);

      /// <summary>
      /// The uplink port arrays hold uplink port names; a null array leaves that list as it is.
      /// </summary>
      UplinkTeamingPolicy SetVDUplinkTeamingPolicy(UplinkTeamingPolicy policy, bool? enableFailback, bool? failbackInherited,
         NetworkFailoverDetectionPolicy? failoverDetectionPolicy, bool? failoverDetectionPolicyInherited,
         LoadBalancingPolicy? loadBalancingPolicy, bool? loadBalancingPolicyInherited,
         bool? notifySwitches, bool? notifySwitchesInherited,
         string[] activeUplinkPort, string[] standbyUplinkPort, string[] unusedUplinkPort, bool? uplinkPortOrderInherited);

      /// <summary>
      /// Sets the VLAN of the switch: none when disableVlan, else one of vlanId, vlanTrunkRange
      /// and privateVlanId. Returns the VLAN configuration afterwards.
      /// </summary>
      VlanConfiguration SetVDSwitchVlanConfiguration(VDSwitchInterop vdSwitch, bool disableVlan, int? vlanId,
         VlanRangeList vlanTrunkRange, int? privateVlanId);

      VlanConfiguration SetVDPortgroupVlanConfiguration(VDPortgroupInterop portgroup, bool disableVlan, int? vlanId,
         VlanRangeList vlanTrunkRange, int? privateVlanId);

      VlanConfiguration SetVDPortVlanConfiguration(VDPortInterop port, bool disableVlan, int? vlanId,
         VlanRangeList vlanTrunkRange, int? privateVlanId);
   }
}
