using System.Security.Cryptography.X509Certificates;
using EvteTo.VimAutomation.Sdk.Types.V1;


namespace EvteTo.VimAutomation.Vds.Types.V1.Policy
{
    // Originally VDBlockedPolicy;  DVSPortBlockedPolicy; ...
    public interface BlockedPolicy : VDObjectCore
    {
        /// <summary>
        /// Blocked is the effective value. BlockedInherited tells whether that value comes from the
        /// parent level.
        /// </summary>
        bool Blocked { get; }
        bool BlockedInherited { get; }
    }

    // Originally EvteToDVSPolicy
    public interface VDSwitchPolicy : VDObjectCore
    {
        VDSwitch VDSwitch { get; }
    }

    public enum TrafficDirection
    {
        In,
        Out
    }

    /// <summary>
    /// Shaping settings apply to one traffic direction, so each direction needs its own instance.
    /// Each value comes with an Inherited flag.
    /// </summary>
    public interface TrafficShapingPolicy
    {
        TrafficDirection Direction { get; }

        bool Enabled { get; }
        bool EnabledInherited { get; }

        /// <summary>
        /// The numeric members are long, so they hold large bandwidth and burst values without
        /// overflow. Their units are not set by this contract.
        /// </summary>
        long AverageBandwidth { get; }
        bool AverageBandwidthInherited { get; }

        long PeakBandwidth { get; }
        bool PeakBandwidthInherited { get; }

        long BurstSize { get; }
        bool BurstSizeInherited { get; }
    }


    public enum UplinkLacpMode
    {
        Active,
        Passive,
        Unknown
    }

    // Originally EvteToUplinkLacpPolicy
    public interface UplinkLacpPolicy : VDObjectCore
    {
        /// <summary>
        /// LACP settings for uplink ports. Mode has no effect when LACP is not enabled.
        /// </summary>
        bool Enabled { get; }
        bool EnabledInherited { get; }

        UplinkLacpMode Mode { get; }
        bool ModeInherited { get; }
    }

    // Originally VDSPortPolicy
    public interface VDPortPolicy : VDObjectCore
    {
        VDPort VDPort { get; }
    }

    // Originally VDPortgroupPolicy
    public interface VDPortgroupPolicy : VDObjectCore
    {
        VDPortgroup VDPortgroup { get; }
    }

    /// <summary>
    /// Represent the Port group local policies that can be modified from a port using the <see cref="DVPortSetting"/>
    /// </summary>
    // Originally DVPOrtgroupPolicyOverride
    public interface VDPortgroupOverridePolicy : VDPortgroupPolicy
    {
        /// <summary>
        /// If true, the policy allows a port-level override of the blocked policy.
        /// If false, the blocked policy cannot be overridden at the port level.
        /// </summary>
        bool BlockOverrideAllowed { get; }

        /// <summary>
        /// If true, the policy allows a port-level override of the security policy.
        /// If false, the security policy cannot be overridden at the port level.
        /// </summary>
        bool SecurityOverrideAllowed { get; }

        /// <summary>
        /// If true, the policy allows a port-level override of the VLAN policy.
        /// If false, the VLAN policy cannot be overridden at the port level.
        /// </summary>
        bool VlanOverrideAllowed { get; }

        /// <summary>
        /// If true, the policy allows a port-level override of the traffic shaping
        /// policy. If false, the traffic shaping policy cannot be overridden at the port
        /// level.
        /// </summary>
        bool TrafficShapingOverrideAllowed { get; }

        /// <summary>
        /// If true, allows a port-level override of the teaming policy.
        /// If false, the teaming policy cannot be overridden at the port level.
        /// </summary>
        bool UplinkTeamingOverrideAllowed { get; }

        /// <summary>
        /// If true, configuration of the port gets reset when a client disconnects from
        /// this port.
        /// </summary>
        bool ResetPortConfigAtDisconnect { get; }
    }

    // Originally DVPOrtgroupSecurityPolicy
    public interface SecurityPolicy
    {
        /// <summary>
        /// Each security setting comes with an Inherited flag, as in the other policies.
        /// </summary>
        bool AllowPromiscuous { get; }
        bool AllowPromiscuousInherited { get; }

        bool ForgedTransmits { get; }
        bool ForgedTransmitsInherited { get; }

        bool MacChanges { get; }
        bool MacChangesInherited { get; }
    }

}
