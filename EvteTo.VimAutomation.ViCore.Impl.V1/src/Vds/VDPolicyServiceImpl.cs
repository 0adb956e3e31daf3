/*
 * Serves policy reads and writes for distributed switches, port groups and ports. Every read first
 * reloads the given objects through the Fresh overloads and then wraps each reloaded owner in the
 * policy class of its level. Every write builds a DVPortSetting that fills only the policy being
 * changed. Apply sends that setting as a reconfigure at the owner's level, waits for the task and
 * reloads the owner, and At then builds the matching policy class from the reloaded object. The
 * override policy setter and the VLAN setters follow the same order: reconfigure, wait, reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using EvteTo.VimAutomation.Vds.Types.V1;
using EvteTo.VimAutomation.Vds.Types.V1.Policy;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Vds
{
   /// <summary>
   /// Reads the policies from fresh copies of the switches, port groups and ports, and writes a
   /// policy back as a setting of the level it was read at: the switch's or port group's default
   /// port setting, or the port's own setting.
   /// </summary>
   internal class VDPolicyServiceImpl : VDPolicyService
   {
      private readonly VimClient _client;

      public VDPolicyServiceImpl(VimClient client)
      {
         _client = client;
      }

      #region Reading

      private IEnumerable<VDSwitchImpl> Fresh(VDSwitchInterop[] vdSwitches)
      {
         // Builds a new switch service per call and reloads the switches by Id. The results are
         // cast, so that service must return VDSwitchImpl objects.
         return new VDSwitchServiceImpl(_client).GetVDSwitchById(vdSwitches.Select(s => s.Id)).Cast<VDSwitchImpl>();
      }

      private IEnumerable<VDPortgroupImpl> Fresh(VDPortgroupInterop[] portgroups)
      {
         // Reloads by Id through the port group service, which matches each id on its MoRef value.
         return new VDPortgroupServiceImpl(_client).GetVDPortgroup(portgroups.Select(p => p.Id).ToArray()).Cast<VDPortgroupImpl>();
      }

      private IEnumerable<VDPortImpl> Fresh(VDPortInterop[] ports)
      {
         // Ports are grouped by the Id of their port group's switch, so each switch is queried
         // once for all of its requested keys. Example: ports 1 and 2 on switch A and port 3 on
         // switch B give two queries. The result comes out grouped by switch, in order of first
         // appearance.
         return ports.Cast<VDPortImpl>().GroupBy(p => p.PortgroupImpl.VDSwitchImpl.Id).SelectMany(g => VDHelper.GetPorts(_client, g.First().PortgroupImpl.VDSwitchImpl,
            new Vim.DistributedVirtualSwitchPortCriteria { PortKey = g.Select(p => p.Key).ToArray() }, null));
      }

      /// <summary>The owner read again from the server.</summary>
      private object Fresh(VIObjectImpl owner)
      {
         // First throws InvalidOperationException if the owner does not come back from the server.
         return owner is VDSwitchImpl s ? Fresh(new VDSwitchInterop[] { s }).First()
            : owner is VDPortgroupImpl g ? Fresh(new VDPortgroupInterop[] { g }).First() : (object)Fresh(new VDPortInterop[] { (VDPortImpl)owner }).First();
      }

      private static T At<T>(object owner, Func<VDSwitchImpl, T> atSwitch, Func<VDPortgroupImpl, T> atPortgroup, Func<VDPortImpl, T> atPort)
      {
         // Dispatches on the runtime type of a reloaded owner. Anything that is not a switch or a
         // port group is cast to VDPortImpl.
         return owner is VDSwitchImpl s ? atSwitch(s) : owner is VDPortgroupImpl g ? atPortgroup(g) : atPort((VDPortImpl)owner);
      }

      /// <summary>
      /// Select is deferred, so the policy constructors and their chain lookups run as the result
      /// is enumerated, not when this method returns.
      /// </summary>
      public IEnumerable<VDSwitchPolicy> GetVDBlockedPolicy(VDSwitchInterop[] vdSwitches)
      {
         return Fresh(vdSwitches).Select(o => new VDSwitchBlockedPolicyImpl(o));
      }

      public IEnumerable<VDPortgroupPolicy> GetVDBlockedPolicy(VDPortgroupInterop[] portgroups)
      {
         return Fresh(portgroups).Select(o => new VDPortgroupBlockedPolicyImpl(o));
      }

      public IEnumerable<VDPortPolicy> GetVDBlockedPolicy(VDPortInterop[] ports)
      {
         return Fresh(ports).Select(o => new VDPortBlockedPolicyImpl(o));
      }

      public IEnumerable<VDSwitchPolicy> GetVDSecurityPolicy(VDSwitchInterop[] vdSwitches)
      {
         return Fresh(vdSwitches).Select(o => new VDSwitchSecurityPolicyImpl(o));
      }

      public IEnumerable<VDPortgroupPolicy> GetVDSecurityPolicy(VDPortgroupInterop[] portgroups)
      {
         return Fresh(portgroups).Select(o => new VDPortgroupSecurityPolicyImpl(o));
      }

      public IEnumerable<VDPortPolicy> GetVDSecurityPolicy(VDPortInterop[] ports)
      {
         return Fresh(ports).Select(o => new VDPortSecurityPolicyImpl(o));
      }

      public IEnumerable<VDSwitchPolicy> GetVDUplinkLacpPolicy(VDSwitchInterop[] vdSwitches)
      {
         return Fresh(vdSwitches).Select(o => new VDSwitchUplinkLacpPolicyImpl(o));
      }

      public IEnumerable<VDPortgroupPolicy> GetVDUplinkLacpPolicy(VDPortgroupInterop[] portgroups)
      {
         return Fresh(portgroups).Select(o => new VDPortgroupUplinkLacpPolicyImpl(o));
      }

      public IEnumerable<VDPortPolicy> GetVDUplinkLacpPolicy(VDPortInterop[] ports)
      {
         return Fresh(ports).Select(o => new VDPortUplinkLacpPolicyImpl(o));
      }

      public IEnumerable<VDSwitchPolicy> GetVDUplinkTeamingPolicy(VDSwitchInterop[] vdSwitches)
      {
         return Fresh(vdSwitches).Select(o => new VDSwitchUplinkTeamingPolicyImpl(o));
      }

      public IEnumerable<VDPortgroupPolicy> GetVDUplinkTeamingPolicy(VDPortgroupInterop[] portgroups)
      {
         return Fresh(portgroups).Select(o => new VDPortgroupUplinkTeamingPolicyImpl(o));
      }

      public IEnumerable<VDPortPolicy> GetVDUplinkTeamingPolicy(VDPortInterop[] ports)
      {
         return Fresh(ports).Select(o => new VDPortUplinkTeamingPolicyImpl(o));
      }

      /// <summary>
      /// The one direction applies to every returned policy, so the in and out policies need
      /// separate calls.
      /// </summary>
      public IEnumerable<TrafficShapingPolicy> GetVDTrafficShapingPolicyPolicy(VDSwitchInterop[] vdSwitches, TrafficDirection direction)
      {
         return Fresh(vdSwitches).Select(o => new VDSwitchTrafficShapingPolicyImpl(o, direction));
      }

      public IEnumerable<TrafficShapingPolicy> GetVDTrafficShapingPolicyPolicy(VDPortgroupInterop[] portgroups, TrafficDirection direction)
      {
         return Fresh(portgroups).Select(o => new VDPortgroupTrafficShapingPolicyImpl(o, direction));
      }

      public IEnumerable<TrafficShapingPolicy> GetVDTrafficShapingPolicyPolicy(VDPortInterop[] ports, TrafficDirection direction)
      {
         return Fresh(ports).Select(o => new VDPortTrafficShapingPolicyImpl(o, direction));
      }

      /// <summary>
      /// Override flags exist only for port groups, so this method has no switch or port overload.
      /// </summary>
      public IEnumerable<VDPortgroupOverridePolicy> GetVDPortgroupOverridePolicy(VDPortgroupInterop[] portgroups)
      {
         return Fresh(portgroups).Select(o => new VDPortgroupOverridePolicyImpl(o));
      }

      #endregion

      #region Writing

      /// <summary>
      /// Writes the setting at the owner's level and returns the owner read again. At the switch
      /// level nothing is inherited, so an Inherited flag there is ignored.
      /// </summary>
      private object Apply(VIObjectImpl owner, Vim.DVPortSetting setting)
      {
         Vim.VimClient viNet = VDHelper.ViNet(_client);
         // The switch and port group specs carry the owner's ConfigVersion as the caller read it,
         // so the change is made against that version. A port is instead edited by its key through
         // the switch that holds it.
         VDHelper.Wait(_client, "VdsImpl_VDPolicyServiceImpl_Set_ViError", () => At(owner,
            s => new Vim.DistributedVirtualSwitch(viNet, s.MoRef).ReconfigureDvs_Task(new Vim.DVSConfigSpec { ConfigVersion = s.Config.ConfigVersion, DefaultPortConfig = setting }),
            g => new Vim.DistributedVirtualPortgroup(viNet, g.MoRef).ReconfigureDVPortgroup_Task(new Vim.DVPortgroupConfigSpec { ConfigVersion = g.Config.ConfigVersion, DefaultPortConfig = setting }),
            p => new Vim.DistributedVirtualSwitch(viNet, p.PortgroupImpl.VDSwitchImpl.MoRef).ReconfigureDVPort_Task(new[] { new Vim.DVPortConfigSpec { Operation = "edit", Key = p.Key, Setting = setting } })));
         // Returns the reloaded owner rather than the spec, so the new snapshot shows what the
         // server now holds.
         return Fresh(owner);
      }

      /// <summary>
      /// At the switch level the flag is always replaced by null, so no inherit request is passed
      /// on from there.
      /// </summary>
      private static bool? Inherited(VDPolicyImpl policy, bool? inherited)
      {
         return policy.Owner is VDSwitchImpl ? null : inherited;
      }

      public BlockedPolicy SetVDBlockedPolicy(BlockedPolicy policy, bool? blocked, bool? blockedInherited)
      {
         var p = (VDPolicyImpl)policy;
         // Only Blocked is filled. VDHelper.Bool gets the requested value, the level-checked
         // inherited flag and the current effective value.
         object owner = Apply(p.Owner, new Vim.DVPortSetting { Blocked = VDHelper.Bool(blocked, Inherited(p, blockedInherited), policy.Blocked) });
         // The new snapshot is built from the reloaded owner. The passed policy object keeps its
         // old values.
         return At<BlockedPolicy>(owner, o => new VDSwitchBlockedPolicyImpl(o), o => new VDPortgroupBlockedPolicyImpl(o), o => new VDPortBlockedPolicyImpl(o));
      }

      public SecurityPolicy SetVDSecurityPolicy(SecurityPolicy policy, bool? allowPromiscuous, bool? allowPromiscuousInherited,
         bool? forgedTransmits, bool? forgedTransmitsInherited, bool? macChanges, bool? macChangesInherited)
      {
         var p = (VDPolicyImpl)policy;
         // All three security flags are sent together, each from its own requested, inherited and
         // current value.
         object owner = Apply(p.Owner, new Vim.DVPortSetting
         {
            SecurityPolicy = new Vim.DVSSecurityPolicy
            {
               AllowPromiscuous = VDHelper.Bool(allowPromiscuous, Inherited(p, allowPromiscuousInherited), policy.AllowPromiscuous),
               ForgedTransmits = VDHelper.Bool(forgedTransmits, Inherited(p, forgedTransmitsInherited), policy.ForgedTransmits),
               MacChanges = VDHelper.Bool(macChanges, Inherited(p, macChangesInherited), policy.MacChanges)
            }
         });
         return At<SecurityPolicy>(owner, o => new VDSwitchSecurityPolicyImpl(o), o => new VDPortgroupSecurityPolicyImpl(o), o => new VDPortSecurityPolicyImpl(o));
      }

      public TrafficShapingPolicy SetVDTrafficShapingPolicy(TrafficShapingPolicy policy, bool? enabled, bool? enabledInherited,
         long? averageBandwidth, bool? averageBandwidthInherited, long? burstSize, bool? burstSizeInherited,
         long? peakBandwidth, bool? peakBandwidthInherited)
      {
         var p = (VDPolicyImpl)policy;
         var shaping = new Vim.DVSTrafficShapingPolicy
         {
            Enabled = VDHelper.Bool(enabled, Inherited(p, enabledInherited), policy.Enabled),
            AverageBandwidth = VDHelper.Long(averageBandwidth, Inherited(p, averageBandwidthInherited), policy.AverageBandwidth),
            BurstSize = VDHelper.Long(burstSize, Inherited(p, burstSizeInherited), policy.BurstSize),
            PeakBandwidth = VDHelper.Long(peakBandwidth, Inherited(p, peakBandwidthInherited), policy.PeakBandwidth)
         };
         bool incoming = policy.Direction == TrafficDirection.In;
         // Only the policy's own direction is filled and the other slot stays null. Example: an
         // Out policy sets OutShapingPolicy and leaves InShapingPolicy null.
         object owner = Apply(p.Owner, new Vim.DVPortSetting { InShapingPolicy = incoming ? shaping : null, OutShapingPolicy = incoming ? null : shaping });
         // The direction is taken from the passed policy, so the new snapshot reads the same side.
         return At<TrafficShapingPolicy>(owner, o => new VDSwitchTrafficShapingPolicyImpl(o, policy.Direction),
            o => new VDPortgroupTrafficShapingPolicyImpl(o, policy.Direction), o => new VDPortTrafficShapingPolicyImpl(o, policy.Direction));
      }

      public UplinkLacpPolicy SetVDUplinkLacpPolicy(UplinkLacpPolicy policy, bool? enabled, bool? enabledInherited,
         UplinkLacpMode? mode, bool? modeInherited)
      {
         var p = (VDPolicyImpl)policy;
         // The mode goes out as the lower-case enum name for both the requested and the current
         // value. For example, Unknown is sent as "unknown".
         object owner = Apply(p.Owner, new Vim.DVPortSetting
         {
            LacpPolicy = new Vim.EvteToUplinkLacpPolicy
            {
               Enable = VDHelper.Bool(enabled, Inherited(p, enabledInherited), policy.Enabled),
               Mode = VDHelper.String(mode?.ToString().ToLowerInvariant(), Inherited(p, modeInherited), policy.Mode.ToString().ToLowerInvariant())
            }
         });
         return At<UplinkLacpPolicy>(owner, o => new VDSwitchUplinkLacpPolicyImpl(o), o => new VDPortgroupUplinkLacpPolicyImpl(o), o => new VDPortUplinkLacpPolicyImpl(o));
      }

      public VDPortgroupOverridePolicy SetVDPortgroupOverridePolicy(VDPortgroupOverridePolicy policy, bool? blockOverrideAllowed,
         bool? securityOverrideAllowed, bool? trafficShapingOverrideAllowed, bool? uplinkTeamingOverrideAllowed,
         bool? vlanOverrideAllowed, bool? resetPortConfigAtDisconnect)
      {
         // Override flags belong to port groups only, so any other owner fails this cast.
         var portgroup = (VDPortgroupImpl)((VDPolicyImpl)policy).Owner;
         // Each flag is passed through as given, with no merge from the current policy, unlike the
         // other setters. The spec carries the ConfigVersion of the port group as the caller read
         // it.
         var spec = new Vim.DVPortgroupConfigSpec
         {
            ConfigVersion = portgroup.Config.ConfigVersion,
            Policy = new Vim.DVPortgroupPolicy
            {
               BlockOverrideAllowed = blockOverrideAllowed, SecurityPolicyOverrideAllowed = securityOverrideAllowed, ShapingOverrideAllowed = trafficShapingOverrideAllowed,
               UplinkTeamingOverrideAllowed = uplinkTeamingOverrideAllowed, VlanOverrideAllowed = vlanOverrideAllowed, PortConfigResetAtDisconnect = resetPortConfigAtDisconnect
            }
         };
         VDHelper.Wait(_client, "VdsImpl_VDPolicyServiceImpl_SetVDPortgroupOverridePolicy_ViError",
            () => new Vim.DistributedVirtualPortgroup(VDHelper.ViNet(_client), portgroup.MoRef).ReconfigureDVPortgroup_Task(spec));
         // The port group is reloaded after the task so the result shows the server's values.
         return new VDPortgroupOverridePolicyImpl((VDPortgroupImpl)Fresh(portgroup));
      }

      public UplinkTeamingPolicy SetVDUplinkTeamingPolicy(UplinkTeamingPolicy policy, bool? enableFailback, bool? failbackInherited,
         NetworkFailoverDetectionPolicy? failoverDetectionPolicy, bool? failoverDetectionPolicyInherited,
         LoadBalancingPolicy? loadBalancingPolicy, bool? loadBalancingPolicyInherited,
         bool? notifySwitches, bool? notifySwitchesInherited,
         string[] activeUplinkPort, string[] standbyUplinkPort, string[] unusedUplinkPort, bool? uplinkPortOrderInherited)
      {
         var p = (VDPolicyImpl)policy;
         Vim.EvteToUplinkPortOrderPolicy order = null;
         // At the switch level this is never true, because Inherited returns null there. A true
         // flag at that level therefore falls to the next branch, which rebuilds the lists from
         // the current ones.
         if (Inherited(p, uplinkPortOrderInherited) == true)
         {
            // An inherited order sends only the Inherited marker, and any lists given are dropped.
            order = new Vim.EvteToUplinkPortOrderPolicy { Inherited = true };
         }
         else if (activeUplinkPort != null || standbyUplinkPort != null || unusedUplinkPort != null || uplinkPortOrderInherited != null)
         {
            // A port named in one list leaves the others.
            string[] active = activeUplinkPort ?? policy.ActiveUplinkPort;
            // A list that was not given starts from the current one. A port named in a given list
            // is then removed from the other lists. Example: current active U1, U2 and standby U3,
            // with only standby U2 given. Standby becomes U2, active becomes U1, and U3 is left
            // out of both, which makes it unused.
            string[] standby = (standbyUplinkPort ?? policy.StandbyUplinkPort).Except(activeUplinkPort ?? new string[0]).ToArray();
            active = active.Except(standbyUplinkPort ?? new string[0]).ToArray();
            order = new Vim.EvteToUplinkPortOrderPolicy
            {
               ActiveUplinkPort = active.Except(unusedUplinkPort ?? new string[0]).ToArray(),
               StandbyUplinkPort = standby.Except(unusedUplinkPort ?? new string[0]).ToArray()
            };
         }
         // RollingOrder gets the failback flag inverted, for both the requested and the current
         // value. FailureCriteria is left null when no detection policy is given and no inherited
         // flag survives the switch-level check. Load balancing values map to names by index in
         // LoadBalancingNames, the table the reading side also uses. When no list or flag was
         // given, order is still null and UplinkPortOrder goes out unset.
         object owner = Apply(p.Owner, new Vim.DVPortSetting
         {
            UplinkTeamingPolicy = new Vim.EvteToUplinkPortTeamingPolicy
            {
               RollingOrder = VDHelper.Bool(enableFailback.HasValue ? !enableFailback : null, Inherited(p, failbackInherited), !policy.EnableFailback),
               FailureCriteria = failoverDetectionPolicy == null && Inherited(p, failoverDetectionPolicyInherited) == null ? null : new Vim.DVSFailureCriteria
               {
                  CheckBeacon = VDHelper.Bool(failoverDetectionPolicy.HasValue ? failoverDetectionPolicy == NetworkFailoverDetectionPolicy.BeaconProbing : (bool?)null,
                     Inherited(p, failoverDetectionPolicyInherited), policy.FailoverDetectionPolicy == NetworkFailoverDetectionPolicy.BeaconProbing)
               },
               Policy = VDHelper.String(loadBalancingPolicy.HasValue ? VDUplinkTeamingPolicyImpl.LoadBalancingNames[(int)loadBalancingPolicy.Value] : null,
                  Inherited(p, loadBalancingPolicyInherited), VDUplinkTeamingPolicyImpl.LoadBalancingNames[(int)policy.LoadBalancingPolicy]),
               NotifySwitches = VDHelper.Bool(notifySwitches, Inherited(p, notifySwitchesInherited), policy.NotifySwitches),
               UplinkPortOrder = order
            }
         });
         return At<UplinkTeamingPolicy>(owner, o => new VDSwitchUplinkTeamingPolicyImpl(o), o => new VDPortgroupUplinkTeamingPolicyImpl(o), o => new VDPortUplinkTeamingPolicyImpl(o));
      }

      public VlanConfiguration SetVDSwitchVlanConfiguration(VDSwitchInterop vdSwitch, bool disableVlan, int? vlanId,
         VlanRangeList vlanTrunkRange, int? privateVlanId)
      {
         var impl = (VDSwitchImpl)vdSwitch;
         // VlanSpec gets the switch that owns this level. The VlanConfiguration returned comes
         // from the reloaded switch.
         return ((VDSwitchImpl)Apply(impl, new Vim.DVPortSetting { Vlan = VDHelper.VlanSpec(disableVlan, vlanId, vlanTrunkRange, privateVlanId, impl) })).VlanConfiguration;
      }

      public VlanConfiguration SetVDPortgroupVlanConfiguration(VDPortgroupInterop portgroup, bool disableVlan, int? vlanId,
         VlanRangeList vlanTrunkRange, int? privateVlanId)
      {
         var impl = (VDPortgroupImpl)portgroup;
         // For a port group, the switch handed to VlanSpec is its parent switch.
         return ((VDPortgroupImpl)Apply(impl, new Vim.DVPortSetting { Vlan = VDHelper.VlanSpec(disableVlan, vlanId, vlanTrunkRange, privateVlanId, impl.VDSwitchImpl) })).VlanConfiguration;
      }

      public VlanConfiguration SetVDPortVlanConfiguration(VDPortInterop port, bool disableVlan, int? vlanId,
         VlanRangeList vlanTrunkRange, int? privateVlanId)
      {
         var impl = (VDPortImpl)port;
         // For a port, the switch is reached through its port group.
         return ((VDPortImpl)Apply(impl, new Vim.DVPortSetting { Vlan = VDHelper.VlanSpec(disableVlan, vlanId, vlanTrunkRange, privateVlanId, impl.PortgroupImpl.VDSwitchImpl) })).VlanConfiguration;
      }

      #endregion
   }
}
