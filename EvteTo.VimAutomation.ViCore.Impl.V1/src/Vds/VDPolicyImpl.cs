/*
 * Builds read-only snapshots of distributed switch policies at the switch, port group or port
 * level. The base constructor records the owner, derives a key from the owner's level and the
 * policy kind, and takes the owner's setting chain from VDHelper.Chain once. Each derived
 * constructor then reads its values through Value, which hands that chain and a selector to
 * VDHelper.Effective and also reports whether the value found is inherited. Properties are only
 * set in constructors and have private setters, so a snapshot does not change after it is built.
 * The per-level classes at the end only fix the owner type.
 */
using System;
using System.Linq;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Vds.Types.V1;
using EvteTo.VimAutomation.Vds.Types.V1.Policy;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Util10;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Vds
{
   /// <summary>
   /// A policy as it applies at one level (switch, port group or port): each value is the one
   /// set at that level or inherited from the level above. Its Uid is the owner's Uid with the
   /// policy key (DnKeyListVds) appended.
   /// </summary>
   public abstract class VDPolicyImpl : VersionedObjectImpl, VIObjectCoreInterop
   {
      /// <summary>
      /// Level prefix plus policy kind. It is passed as both of the last two AppendRdn arguments
      /// when the Uid is built.
      /// </summary>
      private readonly string _key;

      protected VDPolicyImpl(VIObjectImpl owner, string kind)
      {
         Owner = owner;
         // An owner that is neither a switch nor a port group gets the VDPort prefix. Example: a
         // port group owner with kind "SecurityPolicy" gives "VDPortgroupSecurityPolicy". The kind
         // carries no traffic direction, so the in and out shaping snapshots of one owner share
         // this key and the Uid built from it.
         _key = (owner is VDSwitchImpl ? "VDSwitch" : owner is VDPortgroupImpl ? "VDPortgroup" : "VDPort") + kind;
         // Owner and Chain are set here, before any derived constructor body runs, because those
         // bodies call Value, which reads Chain. An owner of none of the three types fails the
         // VDPortImpl cast with InvalidCastException.
         Chain = owner is VDSwitchImpl s ? VDHelper.Chain(s) : owner is VDPortgroupImpl g ? VDHelper.Chain(g) : VDHelper.Chain((VDPortImpl)owner);
      }

      /// <summary>
      /// The switch, port group or port this snapshot was read from; VDPolicyServiceImpl writes
      /// changes back at this owner's level.
      /// </summary>
      internal VIObjectImpl Owner { get; private set; }

      /// <summary>
      /// Setting chain of the owner, fetched once in the constructor; every Value call of this
      /// snapshot reads from it instead of querying again.
      /// </summary>
      internal Vim.DVPortSetting[] Chain { get; private set; }

      /// <summary>
      /// The selector maps one setting to the policy of interest and may return null. Every caller
      /// reads the result through ?., so a null result leaves a default: false, 0, an empty list or
      /// Unknown.
      /// </summary>
      protected T Value<T>(Func<Vim.DVPortSetting, T> select, out bool inherited) where T : Vim.InheritablePolicy
      {
         return VDHelper.Effective(Chain, select, out inherited);
      }

      /// <summary>
      /// Built on each read from the owner's current Uid rather than stored.
      /// </summary>
      public string Uid
      {
         get { return DistinguishedName.AppendRdn(Owner.Uid, _key, _key); }
      }

      public VIAutomation Client
      {
         get { return Owner.Client; }
      }

      /// <summary>
      /// Only the property matching the owner's type is non-null; for the other two the as-cast
      /// yields null.
      /// </summary>
      public VDSwitch VDSwitch
      {
         get { return Owner as VDSwitchImpl; }
      }

      public VDPortgroup VDPortgroup
      {
         get { return Owner as VDPortgroupImpl; }
      }

      public VDPort VDPort
      {
         get { return Owner as VDPortImpl; }
      }
   }

   public abstract class VDBlockedPolicyImpl : VDPolicyImpl, BlockedPolicy
   {
      protected VDBlockedPolicyImpl(VIObjectImpl owner) : base(owner, "BlockedPolicy")
      {
         // An absent policy or value reads as not blocked. The inherited flag comes from this same
         // lookup.
         Blocked = Value(s => s.Blocked, out bool inherited)?.Value == true;
         BlockedInherited = inherited;
      }

      public bool Blocked { get; private set; }

      public bool BlockedInherited { get; private set; }
   }

   public abstract class VDSecurityPolicyImpl : VDPolicyImpl, SecurityPolicy
   {
      protected VDSecurityPolicyImpl(VIObjectImpl owner) : base(owner, "SecurityPolicy")
      {
         // The three lookups reuse one inherited variable, so each flag is copied right after its
         // own lookup, before the next lookup overwrites it.
         AllowPromiscuous = Value(s => s.SecurityPolicy?.AllowPromiscuous, out bool inherited)?.Value == true;
         AllowPromiscuousInherited = inherited;
         ForgedTransmits = Value(s => s.SecurityPolicy?.ForgedTransmits, out inherited)?.Value == true;
         ForgedTransmitsInherited = inherited;
         MacChanges = Value(s => s.SecurityPolicy?.MacChanges, out inherited)?.Value == true;
         MacChangesInherited = inherited;
      }

      public bool AllowPromiscuous { get; private set; }

      public bool AllowPromiscuousInherited { get; private set; }

      public bool ForgedTransmits { get; private set; }

      public bool ForgedTransmitsInherited { get; private set; }

      public bool MacChanges { get; private set; }

      public bool MacChangesInherited { get; private set; }
   }

   public abstract class VDTrafficShapingPolicyImpl : VDPolicyImpl, TrafficShapingPolicy
   {
      protected VDTrafficShapingPolicyImpl(VIObjectImpl owner, TrafficDirection direction) : base(owner, "TrafficShapingPolicy")
      {
         // Direction must be set first, because the selectors below call Shaping, which reads
         // Direction to pick the in or out policy.
         Direction = direction;
         Enabled = Value(s => Shaping(s)?.Enabled, out bool inherited)?.Value == true;
         EnabledInherited = inherited;
         // Unset bandwidth and burst values read as 0.
         AverageBandwidth = Value(s => Shaping(s)?.AverageBandwidth, out inherited)?.Value ?? 0;
         AverageBandwidthInherited = inherited;
         PeakBandwidth = Value(s => Shaping(s)?.PeakBandwidth, out inherited)?.Value ?? 0;
         PeakBandwidthInherited = inherited;
         BurstSize = Value(s => Shaping(s)?.BurstSize, out inherited)?.Value ?? 0;
         BurstSizeInherited = inherited;
      }

      internal Vim.DVSTrafficShapingPolicy Shaping(Vim.DVPortSetting setting)
      {
         // Any direction other than In selects the outgoing policy.
         return Direction == TrafficDirection.In ? setting.InShapingPolicy : setting.OutShapingPolicy;
      }

      public TrafficDirection Direction { get; private set; }

      public bool Enabled { get; private set; }

      public bool EnabledInherited { get; private set; }

      public long AverageBandwidth { get; private set; }

      public bool AverageBandwidthInherited { get; private set; }

      public long PeakBandwidth { get; private set; }

      public bool PeakBandwidthInherited { get; private set; }

      public long BurstSize { get; private set; }

      public bool BurstSizeInherited { get; private set; }
   }

   public abstract class VDUplinkLacpPolicyImpl : VDPolicyImpl, UplinkLacpPolicy
   {
      protected VDUplinkLacpPolicyImpl(VIObjectImpl owner) : base(owner, "UplinkLacpPolicy")
      {
         Enabled = Value(s => s.LacpPolicy?.Enable, out bool inherited)?.Value == true;
         EnabledInherited = inherited;
         // The mode string is parsed into UplinkLacpMode, with Unknown as the fallback.
         // SetVDUplinkLacpPolicy writes the mode back as the lower-case enum name.
         Mode = VDHelper.ParseEnum(Value(s => s.LacpPolicy?.Mode, out inherited)?.Value, UplinkLacpMode.Unknown);
         ModeInherited = inherited;
      }

      public bool Enabled { get; private set; }

      public bool EnabledInherited { get; private set; }

      public UplinkLacpMode Mode { get; private set; }

      public bool ModeInherited { get; private set; }
   }

   public abstract class VDUplinkTeamingPolicyImpl : VDPolicyImpl, UplinkTeamingPolicy
   {
      /// <summary>
      /// Index i of this array is the name for LoadBalancingPolicy value i. Reading maps a name to
      /// its index, and SetVDUplinkTeamingPolicy maps an enum value back through the same index, so
      /// this order must match the enum.
      /// </summary>
      internal static readonly string[] LoadBalancingNames = { "loadbalance_ip", "loadbalance_srcmac", "loadbalance_srcid", "failover_explicit", "loadbalance_loadbased" };

      protected VDUplinkTeamingPolicyImpl(VIObjectImpl owner) : base(owner, "UplinkTeamingPolicy")
      {
         NotifySwitches = Value(s => s.UplinkTeamingPolicy?.NotifySwitches, out bool inherited)?.Value == true;
         NotifySwitchesInherited = inherited;
         // A name not in the list, or no name, gives IndexOf -1, which Math.Max lifts to 0. Such
         // values therefore read as enum value 0, the one paired with "loadbalance_ip".
         LoadBalancingPolicy = (LoadBalancingPolicy)Math.Max(0, Array.IndexOf(LoadBalancingNames, Value(s => s.UplinkTeamingPolicy?.Policy, out inherited)?.Value));
         LoadBalancingPolicyInherited = inherited;
         // Beacon checking set to true means BeaconProbing; false or unset means LinkStatusOnly.
         FailoverDetectionPolicy = Value(s => s.UplinkTeamingPolicy?.FailureCriteria?.CheckBeacon, out inherited)?.Value == true
            ? NetworkFailoverDetectionPolicy.BeaconProbing : NetworkFailoverDetectionPolicy.LinkStatusOnly;
         FailoverDetectionPolicyInherited = inherited;
         // The stored flag is the opposite of failback. RollingOrder true gives EnableFailback
         // false, while false or unset gives true.
         EnableFailback = Value(s => s.UplinkTeamingPolicy?.RollingOrder, out inherited)?.Value != true;
         FailbackInherited = inherited;
         Vim.EvteToUplinkPortOrderPolicy order = Value(s => s.UplinkTeamingPolicy?.UplinkPortOrder, out inherited);
         UplinkPortOrderInherited = inherited;
         // With no order policy both lists are empty, and every uplink of the switch then lands in
         // UnusedUplinkPort.
         ActiveUplinkPort = order?.ActiveUplinkPort ?? new string[0];
         StandbyUplinkPort = order?.StandbyUplinkPort ?? new string[0];
         // The uplink names come from the owning switch: the owner itself, the port group's
         // switch, or for a port the switch of its port group.
         VDSwitchImpl vdSwitch = owner as VDSwitchImpl ?? (owner as VDPortgroupImpl)?.VDSwitchImpl ?? ((VDPortImpl)owner).PortgroupImpl.VDSwitchImpl;
         // Unused uplinks are the switch's uplinks listed as neither active nor standby. Example:
         // uplinks U1, U2 and U3 with active U1 and standby U2 give unused U3. Except also drops
         // duplicate names.
         UnusedUplinkPort = vdSwitch.UplinkNames.Except(ActiveUplinkPort).Except(StandbyUplinkPort).ToArray();
      }

      public bool NotifySwitches { get; private set; }

      public bool NotifySwitchesInherited { get; private set; }

      public LoadBalancingPolicy LoadBalancingPolicy { get; private set; }

      public bool LoadBalancingPolicyInherited { get; private set; }

      public NetworkFailoverDetectionPolicy FailoverDetectionPolicy { get; private set; }

      public bool FailoverDetectionPolicyInherited { get; private set; }

      public string[] ActiveUplinkPort { get; private set; }

      public string[] StandbyUplinkPort { get; private set; }

      public string[] UnusedUplinkPort { get; private set; }

      public bool UplinkPortOrderInherited { get; private set; }

      [Obsolete("Use EnableFailback instead")]
      public bool Failback
      {
         get { return EnableFailback; }
      }

      public bool EnableFailback { get; private set; }

      public bool FailbackInherited { get; private set; }
   }

   public class VDPortgroupOverridePolicyImpl : VDPolicyImpl, VDPortgroupOverridePolicy
   {
      internal VDPortgroupOverridePolicyImpl(VDPortgroupImpl owner) : base(owner, "OverridePolicy")
      {
         // A port group with no policy reads as if every override flag were false. These values
         // come from the port group's own config, not from the setting chain.
         Vim.DVPortgroupPolicy policy = owner.Config.Policy ?? new Vim.DVPortgroupPolicy();
         BlockOverrideAllowed = policy.BlockOverrideAllowed == true;
         SecurityOverrideAllowed = policy.SecurityPolicyOverrideAllowed == true;
         VlanOverrideAllowed = policy.VlanOverrideAllowed == true;
         TrafficShapingOverrideAllowed = policy.ShapingOverrideAllowed == true;
         UplinkTeamingOverrideAllowed = policy.UplinkTeamingOverrideAllowed == true;
         ResetPortConfigAtDisconnect = policy.PortConfigResetAtDisconnect == true;
      }

      public bool BlockOverrideAllowed { get; private set; }

      public bool SecurityOverrideAllowed { get; private set; }

      public bool VlanOverrideAllowed { get; private set; }

      public bool TrafficShapingOverrideAllowed { get; private set; }

      public bool UplinkTeamingOverrideAllowed { get; private set; }

      public bool ResetPortConfigAtDisconnect { get; private set; }
   }

   /// <summary>
   /// Each concrete class only narrows the owner type and adds the level interface. Every value is
   /// read by the abstract base it extends.
   /// </summary>
   public class VDSwitchBlockedPolicyImpl : VDBlockedPolicyImpl, VDSwitchPolicy { internal VDSwitchBlockedPolicyImpl(VDSwitchImpl o) : base(o) { } }
   public class VDPortgroupBlockedPolicyImpl : VDBlockedPolicyImpl, VDPortgroupPolicy { internal VDPortgroupBlockedPolicyImpl(VDPortgroupImpl o) : base(o) { } }
   public class VDPortBlockedPolicyImpl : VDBlockedPolicyImpl, VDPortPolicy { internal VDPortBlockedPolicyImpl(VDPortImpl o) : base(o) { } }
   public class VDSwitchSecurityPolicyImpl : VDSecurityPolicyImpl, VDSwitchPolicy { internal VDSwitchSecurityPolicyImpl(VDSwitchImpl o) : base(o) { } }
   public class VDPortgroupSecurityPolicyImpl : VDSecurityPolicyImpl, VDPortgroupPolicy { internal VDPortgroupSecurityPolicyImpl(VDPortgroupImpl o) : base(o) { } }
   public class VDPortSecurityPolicyImpl : VDSecurityPolicyImpl, VDPortPolicy { internal VDPortSecurityPolicyImpl(VDPortImpl o) : base(o) { } }
   public class VDSwitchTrafficShapingPolicyImpl : VDTrafficShapingPolicyImpl, VDSwitchPolicy { internal VDSwitchTrafficShapingPolicyImpl(VDSwitchImpl o, TrafficDirection d) : base(o, d) { } }
   public class VDPortgroupTrafficShapingPolicyImpl : VDTrafficShapingPolicyImpl, VDPortgroupPolicy { internal VDPortgroupTrafficShapingPolicyImpl(VDPortgroupImpl o, TrafficDirection d) : base(o, d) { } }
   public class VDPortTrafficShapingPolicyImpl : VDTrafficShapingPolicyImpl, VDPortPolicy { internal VDPortTrafficShapingPolicyImpl(VDPortImpl o, TrafficDirection d) : base(o, d) { } }
   public class VDSwitchUplinkLacpPolicyImpl : VDUplinkLacpPolicyImpl, VDSwitchPolicy { internal VDSwitchUplinkLacpPolicyImpl(VDSwitchImpl o) : base(o) { } }
   public class VDPortgroupUplinkLacpPolicyImpl : VDUplinkLacpPolicyImpl, VDPortgroupPolicy { internal VDPortgroupUplinkLacpPolicyImpl(VDPortgroupImpl o) : base(o) { } }
   public class VDPortUplinkLacpPolicyImpl : VDUplinkLacpPolicyImpl, VDPortPolicy { internal VDPortUplinkLacpPolicyImpl(VDPortImpl o) : base(o) { } }
   public class VDSwitchUplinkTeamingPolicyImpl : VDUplinkTeamingPolicyImpl, VDSwitchPolicy { internal VDSwitchUplinkTeamingPolicyImpl(VDSwitchImpl o) : base(o) { } }
   public class VDPortgroupUplinkTeamingPolicyImpl : VDUplinkTeamingPolicyImpl, VDPortgroupPolicy { internal VDPortgroupUplinkTeamingPolicyImpl(VDPortgroupImpl o) : base(o) { } }
   public class VDPortUplinkTeamingPolicyImpl : VDUplinkTeamingPolicyImpl, VDPortPolicy { internal VDPortUplinkTeamingPolicyImpl(VDPortImpl o) : base(o) { } }
}
