using System;
using System.Net.NetworkInformation;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Host;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;

namespace EvteTo.VimAutomation.Vds.Types.V1
{
    public enum LinkDiscoveryOperation
    {
        Advertise,
        Both,
        Listen,
        Disabled,
        Unknown
    }

    public enum LinkDiscoveryProtocol
    {
        CDP,
        LLDP,
        Unknown
    }

    public enum PrivateVlanType
    {
        Promiscuous,
        Isolated,
        Community,
        Unknown
    }

    public enum VlanType
    {
        None,
        Vlan,
        Trunk,
        PrivateVlan,
        Unknown
    }

    /// <summary>
    /// VLAN settings that carry a single VLAN ID.
    /// </summary>
    public interface SingleVlanConfiguration : VlanConfiguration
    {
        int VlanId { get; }
    }


    /// <summary>
    /// Private VLAN settings: a primary and secondary ID pair together with the port role.
    /// </summary>
    public interface PrivateVlanConfiguration : VlanConfiguration
    {
        int PrimaryVlanId { get; }
        int SecondaryVlanId { get; }
        PrivateVlanType PrivateVlanType { get; }
    }

    /// <summary>
    /// Trunk settings that allow the set of VLAN ID ranges in Ranges.
    /// </summary>
    public interface VlanTrunkConfiguration : VlanConfiguration
    {
        VlanRangeList Ranges { get; }
    }

    /// <summary>
    /// Base contract for VLAN settings. VlanType tells which derived interface, if any, an instance
    /// also implements.
    /// </summary>
    public interface VlanConfiguration
    {
        VlanType VlanType { get; }
    }


    public interface UplinkTeamingPolicy : VDObjectCore
    {
        /// <summary>
        /// Each setting here is paired with an Inherited flag that tells whether the value comes
        /// from the parent level instead of being set locally.
        /// </summary>
        bool NotifySwitches { get; }
        bool NotifySwitchesInherited { get; }

        LoadBalancingPolicy LoadBalancingPolicy { get; }
        bool LoadBalancingPolicyInherited { get; }

        NetworkFailoverDetectionPolicy FailoverDetectionPolicy { get; }

        /// <summary>
        /// Lists of the names of adapters that are used when the uplink port is up.
        /// As described in vSphere API, that names are the name in the dvPort or
        /// dvPortgroup of the the keys in the map.
        /// </summary>
        string[] ActiveUplinkPort { get; }

        /// <summary>
        /// Lists of the names of adapters that are used when one of the "Active uplink ports" is down.
        /// As described in vSphere API, that names are the name in the dvPort or
        /// dvPortgroup of the the keys in the map.
        /// </summary>
        string[] StandbyUplinkPort { get; }
        bool UplinkPortOrderInherited { get; }
        /// <summary>
        /// Kept for existing callers. Use EnableFailback, which covers the same setting.
        /// </summary>
        [Obsolete("Use EnableFailback instead")] bool Failback { get; }
        bool EnableFailback { get; }
        bool FailbackInherited { get; }

        /// <summary>
        /// Lists of the names of adapters that are not used in the uplink port or
        /// dvPortgroup. As described in vSphere API, that names are the name in the
        /// dvPort or dvPortgroup of the the keys in the map.
        /// </summary>
        string[] UnusedUplinkPort { get; }
        bool FailoverDetectionPolicyInherited { get; }
    }


    /// <summary>
    /// One port on a distributed switch, with links back to its portgroup and switch. IsLinkUp is
    /// nullable, so null means the link state is not known.
    /// </summary>
    public interface VDPort : VDObject
    {
        VIObjectCore ConnectedEntity { get; }
        string Key { get; }
        string Description { get; }
        bool IsBlocked { get; }
        bool IsBlockedInherited { get; }
        bool? IsLinkUp { get; }
        string MacAddress { get; }
        VlanConfiguration VlanConfiguration { get; }
        VMHost ProxyHost { get; }
        
        // Parent entries
        VDPortgroup Portgroup { get; }
        VDSwitch Switch { get; }
    }

    public interface VDPortgroup : VDObject, VirtualPortGroupBase, DistributedPortGroup
    {
        VDSwitch VDSwitch { get; }
        bool IsUplink { get; }
    }

    public interface VDSwitch : VDObject, VirtualSwitchBase, DistributedSwitch
    {
        int NumUplinkPorts { get; }
        string ContactName { get; }
        string ContactDetails { get; }
        string Version { get; }
        string Vendor { get; }
        Folder Folder { get; }

        int MaxPorts { get; }
    }

    public interface VDSwitchPrivateVlan : VDObjectCore
    {
        int PrimaryVlanId { get; }
        PrivateVlanType PrivateVlanType { get; }
        int SecondaryVlanId { get; }
        VDSwitch VdSwitch { get; }
    }

    /// <summary>
    /// Extends the base switch with link discovery and switch-level VLAN settings.
    /// </summary>
    public interface EvtetoVDSwitch : VDSwitch
    {
        LinkDiscoveryProtocol LinkDiscoveryProtocol { get; }
        LinkDiscoveryOperation LinkDiscoveryProtocolOperation { get; }
        VlanConfiguration VlanConfiguration { get; }
    }

    public interface EvtetoVDPortgroup : VDPortgroup
    {
        VlanConfiguration VlanConfiguration { get; }
    }
}
