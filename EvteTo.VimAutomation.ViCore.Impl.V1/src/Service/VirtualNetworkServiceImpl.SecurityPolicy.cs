/*
 * Applies and reads host network policy for standard virtual switches and their port groups. The
 * two public setters look up the switch or port group again, merge the requested values into that
 * object's existing spec with the private Update*SecuritySpec helpers, and send the whole spec
 * back through a HostNetworkSystem bound to the host's network system reference. The two
 * ApplyNewSettings overloads merge NIC teaming settings into a spec they are given, including
 * moving physical nics between the active and standby order lists, and make no server call
 * themselves. GetNicTeamingPolicy works the other way, reading a switch's teaming settings into a
 * NicTeamingVirtualSwitchPolicyImpl. Exceptions raised inside the public methods' try blocks are
 * passed to the error service's ConvertRawServerException under an id specific to the operation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking.Nic;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteToVersion = EvteTo.Vim.EvteToVersion;
using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking;

using EvteTo.VimAutomation.ViCore.Impl.Resources;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{ 
   public partial class VirtualNetworkServiceImpl : VirtualNetworkService
    {
       #region security API
       /// <summary>
       /// Set-SecurityPolicy implementation for virtual switch objects.
       /// </summary>
       /// <param name="policy"></param>
       /// <param name="allowPromiscuous"></param>
       /// <param name="forgedTransmits"></param>
       /// <param name="macChanges"></param>
       /// <returns></returns>
       public VirtualSwitchSecurityPolicyInterop SetVirtualSwitchSecurityPolicy(
          VirtualSwitchSecurityPolicyInterop policy,
          bool? allowPromiscuous,
          bool? forgedTransmits,
          bool? macChanges)
       {
          // The null check sits before the try block, so a missing policy surfaces as a plain
          // ArgumentNullException instead of being converted by the error service below.
          if (policy == null)
             throw new ArgumentNullException("policy");
          VirtualSwitchInterop result = null;
          try
          {
             // The switch is looked up again from its host's network system reference and its name
             // instead of using policy.VirtualSwitch directly, so the spec that is edited and sent
             // comes from this lookup and not from whatever the caller's object holds.
             result = this.GetVirtualSwitch(
                GetNetworkSystemRefByHostId(policy.VirtualSwitch.VMHost.Id),
                policy.VirtualSwitch.Name);
             // The spec passed in is the one inside the fetched switch's ExtensionData, and
             // UpdateSwitchSecuritySpec edits it in place. Only the security flags that were given
             // change, and every other switch setting is sent back as it was read.
             EvteTo.Vim.HostVirtualSwitchSpec spec = UpdateSwitchSecuritySpec(
                ((EvteTo.Vim.HostVirtualSwitch)result.ExtensionData).Spec,
                allowPromiscuous, forgedTransmits, macChanges);
             // The HostNetworkSystem proxy is bound to the host that owns the fetched switch, and
             // it sends the whole merged spec for the switch named result.Name.
             EvteTo.Vim.HostNetworkSystem hostNetworkSystem =
                new EvteTo.Vim.HostNetworkSystem(
                   _client.ConnectivityService.ViNetClient,
                   GetNetworkSystemRefByHostId(result.VMHostId));
             hostNetworkSystem.UpdateVirtualSwitch(result.Name, spec);
             return GetSecurityPolicy(result);
          }
          catch (Exception e)
          {
             // Every exception from the lookup, the merge or the server call is wrapped by the
             // error service under the switch-specific id, with the caught exception handed over
             // as e.
             throw _client.ErrorService.ConvertRawServerException(
                "Client20_VirtualNetworkServiceImpl_SetSecurityPolicySwitch_Error",
                ErrorCategory.NotSpecified, e);
          }
       }

       /// <summary>
       /// Set-SecurityPolicy implementation for portgroup objects.
       /// </summary>
       /// <param name="policy"></param>
       /// <param name="allowPromiscuous"></param>
       /// <param name="forgedTransmits"></param>
       /// <param name="macChanges"></param>
       /// <param name="allowPromiscuousInherited"></param>
       /// <param name="forgedTransmitsInherited"></param>
       /// <param name="macChangesInherited"></param>
       /// <returns></returns>
       public VirtualPortGroupSecurityPolicyInterop SetVirtualPortgroupSecurityPolicy(
          VirtualPortGroupSecurityPolicyInterop policy,
          bool? allowPromiscuous, bool? forgedTransmits, bool? macChanges, 
          bool? allowPromiscuousInherited,
          bool? forgedTransmitsInherited,
          bool? macChangesInherited)
       {
          // As in the switch setter, this check sits outside the try block, so a null policy is
          // not converted by the error service.
          if (policy == null)
             throw new ArgumentNullException("policy");
          VirtualPortGroupInterop portgroup = null;
          try
          {
             // The port group is looked up by the Uid of the policy's port group. Its
             // ExtensionData supplies both the editable Spec and the ComputedPolicy, the effective
             // settings reported for the port group, which UpdatePortgroupSecuritySpec copies from
             // when a setting changes from inherited to local.
             portgroup = this.GetVirtualPortGroup(policy.VirtualPortGroup.Uid);

             EvteTo.Vim.HostPortGroupSpec spec = UpdatePortgroupSecuritySpec(
                ((EvteTo.Vim.HostPortGroup)portgroup.ExtensionData).Spec,
                ((EvteTo.Vim.HostPortGroup)portgroup.ExtensionData).ComputedPolicy,
                allowPromiscuous, forgedTransmits, macChanges, allowPromiscuousInherited, forgedTransmitsInherited, macChangesInherited);
             EvteTo.Vim.HostNetworkSystem hostNetworkSystem =
                new EvteTo.Vim.HostNetworkSystem(
                   _client.ConnectivityService.ViNetClient,
                   GetNetworkSystemRefByHostId(portgroup.VMHostId));
             // UpdatePortGroup addresses the port group by its name on its host and receives the
             // merged spec. The returned policy is then obtained from the same portgroup object
             // through GetSecurityPolicy.
             hostNetworkSystem.UpdatePortGroup(portgroup.Name, spec);
             return GetSecurityPolicy(portgroup);
          }
          catch (Exception e)
          {
             // Failures are converted under a port group error id, separate from the switch one,
             // so the two setters report their errors under different ids.
             throw _client.ErrorService.ConvertRawServerException(
                "Client20_VirtualNetworkServiceImpl_SetSecurityPolicyPortgroup_Error",
                ErrorCategory.NotSpecified, e);
          }
       }

       /// <summary>
       /// Creates a HostVirtualSwitchSecuritySpec by updating the passed HostVirtualSwitchSpec 
       /// object according to the passed new values.
       /// </summary>
       /// <param name="spec"></param>
       /// <param name="allowPromiscuous"></param>
       /// <param name="forgedTransmits"></param>
       /// <param name="macChanges"></param>
       /// <returns></returns>
       private EvteTo.Vim.HostVirtualSwitchSpec UpdateSwitchSecuritySpec(
          EvteTo.Vim.HostVirtualSwitchSpec spec,
          bool? allowPromiscuous,
          bool? forgedTransmits,
          bool? macChanges)
       {        
          // Each flag is applied only when it has a value, so a null argument leaves the switch's
          // current setting untouched. spec.Policy.Security must already exist, because nothing
          // here creates it.
          if (allowPromiscuous.HasValue)
             spec.Policy.Security.AllowPromiscuous = allowPromiscuous;
          if (forgedTransmits.HasValue)
             spec.Policy.Security.ForgedTransmits = forgedTransmits;
          if (macChanges.HasValue)
             spec.Policy.Security.MacChanges = macChanges;
          // The same instance that came in is returned after being modified, so the caller's
          // ExtensionData now carries the new values as well.
          return spec;
       }

       /// <summary>
       /// Creates a HostVirtualSwitchSecuritySpec by updating the passed HostVirtualSwitchSpec 
       /// object according to the passed new values and the passed security policy inheritance 
       /// settings.
       /// </summary>
      /// <param name="spec"></param>
       /// <param name="computedPolicy"></param>
       /// <param name="allowPromiscuous"></param>
       /// <param name="forgedTransmits"></param>
       /// <param name="macChanges"></param>
       /// <param name="allowPromiscuousInherited"></param>
       /// <param name="forgedTransmitsInherited"></param>
       /// <param name="macChangesInherited"></param>
       /// <returns></returns>
       private EvteTo.Vim.HostPortGroupSpec UpdatePortgroupSecuritySpec(
          EvteTo.Vim.HostPortGroupSpec spec,
          EvteTo.Vim.HostNetworkPolicy computedPolicy,
          bool? allowPromiscuous,
          bool? forgedTransmits,
          bool? macChanges,
          bool? allowPromiscuousInherited,
          bool? forgedTransmitsInherited,
          bool? macChangesInherited)
       {
          // Unlike the switch variant, this method first creates any missing level of the spec so
          // the assignments below always have a target. Each setting then follows one rule. An
          // explicit value wins. Otherwise an inherited flag of true writes null, which marks the
          // setting as inherited, and false copies the current value from computedPolicy so it
          // becomes a local setting. If both are null, the setting stays as read. computedPolicy
          // is dereferenced only in the false case.
          if (spec == null)
             spec = new EvteTo.Vim.HostPortGroupSpec();
          if (spec.Policy == null)
             spec.Policy = new EvteTo.Vim.HostNetworkPolicy();
          if (spec.Policy.Security == null)
             spec.Policy.Security = new EvteTo.Vim.HostNetworkSecurityPolicy();

          // On ESX 5.0 and 5.1 hosts it is mandatory to provide the 
          // complete security settings specification, i.e. a valid
          // value for the security setting, or a "null" value with
          // the IsInherited property set accordingly.
          // The underlying code in the dotNet SDK assembly will take
          // care of creating the SoapType by looking at the null value
          // in combination with the IsInherited property.

          if (allowPromiscuous != null)
             spec.Policy.Security.AllowPromiscuous = allowPromiscuous;
          else if (allowPromiscuousInherited != null)
             spec.Policy.Security.AllowPromiscuous = allowPromiscuousInherited.Value ? null : computedPolicy.Security.AllowPromiscuous;

          // Example: with forgedTransmits null, forgedTransmitsInherited false and computedPolicy
          // reporting ForgedTransmits true, the spec value becomes true and is pinned on the port
          // group. With forgedTransmitsInherited true, the spec value becomes null instead.
          if (forgedTransmits != null)
             spec.Policy.Security.ForgedTransmits = forgedTransmits;
          else if (forgedTransmitsInherited != null)
             spec.Policy.Security.ForgedTransmits = forgedTransmitsInherited.Value ? null : computedPolicy.Security.ForgedTransmits;

          // MacChanges follows the same three-way rule. An explicit macChanges value is used even
          // when macChangesInherited is also supplied.
          if (macChanges != null)
             spec.Policy.Security.MacChanges = macChanges;
          else if (macChangesInherited != null)
             spec.Policy.Security.MacChanges = macChangesInherited.Value ? null : computedPolicy.Security.MacChanges;

          // The returned spec is either the caller's object, modified in place, or a newly built
          // one when spec was null.
          return spec;
       }
       #endregion security API

       /// <summary>
       /// Applies new teaming policy settings to a HostPortGroupSpec. Specify only one
       /// nicOrder list type in the beginning and reapply it between calls. This will
       /// move the nics between the two lists.
       /// </summary>
       /// <param name="spec"></param>
       /// <param name="balancingPolicy"></param>
       /// <param name="failoverDetectionPolicy"></param>
       /// <param name="notifySwitches"></param>
       /// <param name="failbackEnabled"></param>
       /// <param name="makeNicActive"></param>
       /// <param name="makeNicStandby"></param>
       ///  <param name="makeNicUnused"></param>
       private static void ApplyNewSettings(EvteTo.Vim.HostPortGroupSpec spec,
          EvteTo.Vim.HostNetworkPolicy computedPolicy,
          LoadBalancingPolicy? balancingPolicy,
          NetworkFailoverDetectionPolicy? failoverDetectionPolicy,
          bool? notifySwitches, 
          bool? failbackEnabled,
          IList<PhysicalNicInterop> makeNicActive,
          IList<PhysicalNicInterop> makeNicStandby,
          IList<PhysicalNicInterop> makeNicUnused,
          bool? inheritFailback,
          bool? inheritOrder,
          bool? inheritBalancingPolicy,
          bool? inheritFailoverDetectionPolicy,
          bool? inheritNotifySwitches)
       {
          // spec.Policy must be non-null on entry; only NicTeaming is created when it is missing.
          // Each teaming setting follows the same precedence as port group security. An explicit
          // value comes first. Otherwise an inherit flag of true clears the setting to null and
          // false copies it from computedPolicy, which is read only in that case.
          if (spec.Policy.NicTeaming == null)
             spec.Policy.NicTeaming = new EvteTo.Vim.HostNicTeamingPolicy();

          // On ESX5.0 it is mandatory to provide the complete policy settings specification,
          // i.e. a valid value for the specific setting, or a null value with the IsInherited
          // property set accordingly.
          // The underlying code in the dotNet SDK assembly will take care of creating the
          // SoapType by looking at the null value in combination with the IsInherited property.

          if (balancingPolicy.HasValue)
          {
             // The enum is mapped to the teaming policy strings sent to the host. Any value
             // outside the four handled members, such as an integer cast to the enum, throws an
             // ArgumentException that is not caught in this method.
             switch (balancingPolicy.Value)
             {
                case LoadBalancingPolicy.LoadBalanceIP:
                   spec.Policy.NicTeaming.Policy = "loadbalance_ip";
                   break;
                case LoadBalancingPolicy.LoadBalanceSrcMac:
                   spec.Policy.NicTeaming.Policy = "loadbalance_srcmac";
                   break;
                case LoadBalancingPolicy.LoadBalanceSrcId:
                   spec.Policy.NicTeaming.Policy = "loadbalance_srcid";
                   break;
                case LoadBalancingPolicy.ExplicitFailover:
                   spec.Policy.NicTeaming.Policy = "failover_explicit";
                   break;
                default:
                   throw new ArgumentException("Unknown LoadBalancingPolicy: " + balancingPolicy.Value);
             }
          }
          else if (inheritBalancingPolicy != null)
             spec.Policy.NicTeaming.Policy = inheritBalancingPolicy.Value ? null : computedPolicy.NicTeaming.Policy;

          // Only beacon probing is represented. CheckBeacon becomes true for BeaconProbing and
          // false for any other detection policy, and the rest of FailureCriteria stays as read.
          // The inherit branch instead replaces the whole FailureCriteria object, not only
          // CheckBeacon.
          if (failoverDetectionPolicy != null)
          {
             // A missing FailureCriteria is created so CheckBeacon has somewhere to go; its other
             // fields start unset.
             if (spec.Policy.NicTeaming.FailureCriteria == null)
                spec.Policy.NicTeaming.FailureCriteria = new EvteTo.Vim.HostNicFailureCriteria();
             spec.Policy.NicTeaming.FailureCriteria.CheckBeacon = (failoverDetectionPolicy.Value == NetworkFailoverDetectionPolicy.BeaconProbing);
          }
          else if (inheritFailoverDetectionPolicy != null)
             spec.Policy.NicTeaming.FailureCriteria = inheritFailoverDetectionPolicy.Value ? null : computedPolicy.NicTeaming.FailureCriteria;

          // NotifySwitches uses the same precedence; when neither argument is given it keeps its
          // current value.
          if (notifySwitches != null)
             spec.Policy.NicTeaming.NotifySwitches = notifySwitches;
          else
          {
             if (inheritNotifySwitches != null)
                spec.Policy.NicTeaming.NotifySwitches = inheritNotifySwitches.Value ? null : computedPolicy.NicTeaming.NotifySwitches;
          }

          // Failback is stored inverted as RollingOrder, so failbackEnabled true writes
          // RollingOrder false and vice versa. Inheriting copies RollingOrder without inversion,
          // because both sides hold the stored form.
          if (failbackEnabled != null)
             spec.Policy.NicTeaming.RollingOrder = !failbackEnabled;
          else
          {
             if (inheritFailback != null)
                spec.Policy.NicTeaming.RollingOrder = (inheritFailback.Value ? null : computedPolicy.NicTeaming.RollingOrder);
          }

          // inheritOrder takes precedence over the three nic lists. When it is given, the whole
          // NicOrder is cleared or copied from computedPolicy, and makeNicActive, makeNicStandby
          // and makeNicUnused are ignored.
          if (inheritOrder != null)
             spec.Policy.NicTeaming.NicOrder = inheritOrder.Value ? null : computedPolicy.NicTeaming.NicOrder;
          else
          {
             // The order is rebuilt only if at least one list was passed; otherwise NicOrder stays
             // exactly as read. A nic that appears in none of the requests keeps its current
             // place.
             if (makeNicActive != null || makeNicStandby != null || makeNicUnused != null)
             {
                // There were changes made to any of the nic order entries, so move relevant nics
                if (spec.Policy.NicTeaming.NicOrder == null)
                   spec.Policy.NicTeaming.NicOrder = new EvteTo.Vim.HostNicOrderPolicy();

                // Nics can be specified in more than one list, so use helper Dictionaries
                // to ensure uniqueness among each list. Dictionaries are also easier
                // to manage as collections than Lists in this case.
                Dictionary<string, bool> newActiveNics = new Dictionary<string, bool>();
                // The new active set starts with the requested active nics and then adds the nics
                // already active. Dictionary keys remove duplicates, so a nic that is named twice
                // or is already active appears once.
                if (makeNicActive != null)
                {
                   foreach (PhysicalNicInterop nic in makeNicActive)
                   {
                      if (!newActiveNics.ContainsKey(nic.DeviceName))
                         newActiveNics.Add(nic.DeviceName, true);
                   }
                }
                if (spec.Policy.NicTeaming.NicOrder != null && spec.Policy.NicTeaming.NicOrder.ActiveNic != null)
                {
                   foreach (String nic in spec.Policy.NicTeaming.NicOrder.ActiveNic)
                   {
                      if (!newActiveNics.ContainsKey(nic))
                         newActiveNics.Add(nic, true);
                   }
                }
                // Nics requested as standby or unused are then taken out of the active set. A nic
                // named in both makeNicActive and makeNicStandby therefore does not end up active.
                if (makeNicStandby != null)
                {
                   foreach (PhysicalNicInterop nic in makeNicStandby)
                   {
                      // not in active
                      if (newActiveNics.ContainsKey(nic.DeviceName))
                         newActiveNics.Remove(nic.DeviceName);
                   }
                }
                // The spec holds no unused list. A nic becomes unused by being removed from both
                // the active and the standby arrays.
                if (makeNicUnused != null)
                {
                   foreach (PhysicalNicInterop nic in makeNicUnused)
                   {
                      // not in active
                      if (newActiveNics.ContainsKey(nic.DeviceName))
                         newActiveNics.Remove(nic.DeviceName);
                   }
                }
                // An empty set is written as null rather than as an empty array. Example: current
                // active vmnic0 and vmnic1, current standby vmnic2, and makeNicStandby containing
                // vmnic1 leave vmnic0 as the only active nic.
                spec.Policy.NicTeaming.NicOrder.ActiveNic = (newActiveNics.Keys.Count > 0) ? new List<String>(newActiveNics.Keys).ToArray() : null;

                // Standby Nics
                Dictionary<string, bool> newStandbyNics = new Dictionary<string, bool>();
                // The standby set mirrors the active pass. It starts with the requested standby
                // nics, adds the existing standby nics, then removes anything requested as active
                // or unused. This pass reads only StandbyNic and the request lists, so replacing
                // ActiveNic above does not affect it.
                if (makeNicStandby != null)
                {
                   foreach (PhysicalNicInterop nic in makeNicStandby)
                   {
                      if (!newStandbyNics.ContainsKey(nic.DeviceName))
                         newStandbyNics.Add(nic.DeviceName, true);
                   }
                }
                if (spec.Policy.NicTeaming.NicOrder != null && spec.Policy.NicTeaming.NicOrder.StandbyNic != null)
                {
                   foreach (String nic in spec.Policy.NicTeaming.NicOrder.StandbyNic)
                   {
                      if (!newStandbyNics.ContainsKey(nic))
                         newStandbyNics.Add(nic, true);
                   }
                }
                if (makeNicActive != null)
                {
                   foreach (PhysicalNicInterop nic in makeNicActive)
                   {
                      // not in standby
                      if (newStandbyNics.ContainsKey(nic.DeviceName))
                         newStandbyNics.Remove(nic.DeviceName);
                   }
                }
                if (makeNicUnused != null)
                {
                   foreach (PhysicalNicInterop nic in makeNicUnused)
                   {
                      // not in standby
                      if (newStandbyNics.ContainsKey(nic.DeviceName))
                         newStandbyNics.Remove(nic.DeviceName);
                   }
                }
                // Continuing the example, standby becomes vmnic1 and vmnic2. A nic requested as
                // both active and standby is removed from both sets and ends up unused.
                spec.Policy.NicTeaming.NicOrder.StandbyNic = (newStandbyNics.Keys.Count > 0) ? new List<String>(newStandbyNics.Keys).ToArray() : null;
             }
          }
       }

       /// <summary>
       /// Applies new teaming policy settings to a HostVirtualSwitchSpec. Specify only one
       /// nicOrder list type in the beginning and reapply it between calls. This will
       /// move the nics between the three lists.
       /// </summary>
       /// <param name="spec"></param>
       /// <param name="bridgeNicList"></param>
       /// <param name="balancingPolicy"></param>
       /// <param name="failoverDetectionPolicy"></param>
       /// <param name="beaconInterval"></param>
       /// <param name="notifySwitches"></param>
       /// <param name="failbackEnabled"></param>
       /// <param name="makeNicActive"></param>
       /// <param name="makeNicStandby"></param>
       /// <param name="makeNicUnused"></param>
       private static void ApplyNewSettings(EvteTo.Vim.HostVirtualSwitchSpec spec,
          string[] bridgeNicList,
          LoadBalancingPolicy? balancingPolicy,
          NetworkFailoverDetectionPolicy? failoverDetectionPolicy,
          int? beaconInterval,
          bool? notifySwitches, bool? failbackEnabled,
          IList<PhysicalNicInterop> makeNicActive, IList<PhysicalNicInterop> makeNicStandby, IList<PhysicalNicInterop> makeNicUnused)
       {
          // Unlike the port group overload, this one has no inherit options.
          // spec.Policy.NicTeaming and its NicOrder must already be present, as must
          // FailureCriteria when a detection policy is passed, because none of them is created
          // here. A given beaconInterval replaces spec.Bridge with a new bond bridge that holds
          // only the beacon interval and bridgeNicList. When beaconInterval is null, the existing
          // bridge is kept and bridgeNicList is ignored.
          if (beaconInterval.HasValue)
          {
             EvteTo.Vim.HostVirtualSwitchBondBridge bridge = new EvteTo.Vim.HostVirtualSwitchBondBridge();
             bridge.Beacon = new EvteTo.Vim.HostVirtualSwitchBeaconConfig();
             bridge.Beacon.Interval = beaconInterval.Value;
             bridge.NicDevice = bridgeNicList;
             spec.Bridge = bridge;
          }
          // This uses the same enum-to-string mapping, and the same ArgumentException for
          // unhandled values, as the port group overload.
          if (balancingPolicy.HasValue)
          {
             switch (balancingPolicy.Value)
             {
                case LoadBalancingPolicy.LoadBalanceIP:
                   spec.Policy.NicTeaming.Policy = "loadbalance_ip";
                   break;
                case LoadBalancingPolicy.LoadBalanceSrcMac:
                   spec.Policy.NicTeaming.Policy = "loadbalance_srcmac";
                   break;
                case LoadBalancingPolicy.LoadBalanceSrcId:
                   spec.Policy.NicTeaming.Policy = "loadbalance_srcid";
                   break;
                case LoadBalancingPolicy.ExplicitFailover:
                   spec.Policy.NicTeaming.Policy = "failover_explicit";
                   break;
                default:
                   throw new ArgumentException("Unknown LoadBalancingPolicy: " + balancingPolicy.Value);
             }
          }
          // CheckBeacon is true only for BeaconProbing; the other failure criteria fields are left
          // untouched.
          if (failoverDetectionPolicy.HasValue)
             spec.Policy.NicTeaming.FailureCriteria.CheckBeacon = (failoverDetectionPolicy.Value == NetworkFailoverDetectionPolicy.BeaconProbing);

          if (notifySwitches.HasValue)
             spec.Policy.NicTeaming.NotifySwitches = notifySwitches;

          // failbackEnabled is stored inverted, as in the port group overload: true writes
          // RollingOrder false.
          if (failbackEnabled.HasValue)
             spec.Policy.NicTeaming.RollingOrder = !failbackEnabled;

          // Active nics
          Dictionary<string, bool> newActiveNics = new Dictionary<string, bool>();
          // The nic order lists are always rebuilt here, even when all three request lists are
          // null. In that case the result is the current lists with duplicates dropped and empty
          // results turned into null.
          if (makeNicActive != null)
          {
             foreach (PhysicalNicInterop nic in makeNicActive)
             {
                if (!newActiveNics.ContainsKey(nic.DeviceName))
                   newActiveNics.Add(nic.DeviceName, true);
             }
          }
          if (spec.Policy.NicTeaming.NicOrder.ActiveNic != null)
          {
             foreach (String nic in spec.Policy.NicTeaming.NicOrder.ActiveNic)
             {
                if (!newActiveNics.ContainsKey(nic))
                   newActiveNics.Add(nic, true);
             }
          }

          // Requested standby nics are removed from the active set.
          if (makeNicStandby != null)
          {
             foreach (PhysicalNicInterop nic in makeNicStandby)
             {
                // not in active
                if (newActiveNics.ContainsKey(nic.DeviceName))
                   newActiveNics.Remove(nic.DeviceName);
             }
          }
          // Requested unused nics are removed from the active set too.
          if (makeNicUnused != null)
          {
             foreach (PhysicalNicInterop nic in makeNicUnused)
             {
                // not in active
                if (newActiveNics.ContainsKey(nic.DeviceName))
                   newActiveNics.Remove(nic.DeviceName);
             }
          }
          // The array is written back as null when no active nic remains.
          spec.Policy.NicTeaming.NicOrder.ActiveNic = (newActiveNics.Keys.Count > 0) ? new List<String>(newActiveNics.Keys).ToArray() : null;

          // Standby Nics
          Dictionary<string, bool> newStandbyNics = new Dictionary<string, bool>();
          // The standby set is the requested standby nics plus the current standby nics, minus
          // anything requested as active or unused. As in the port group overload, a nic requested
          // as both active and standby ends up in neither list.
          if (makeNicStandby != null)
          {
             foreach (PhysicalNicInterop nic in makeNicStandby)
             {
                if (!newStandbyNics.ContainsKey(nic.DeviceName))
                   newStandbyNics.Add(nic.DeviceName, true);
             }
          }
          if (spec.Policy.NicTeaming.NicOrder.StandbyNic != null)
          {
             foreach (String nic in spec.Policy.NicTeaming.NicOrder.StandbyNic)
             {
                if (!newStandbyNics.ContainsKey(nic))
                   newStandbyNics.Add(nic, true);
             }
          }

          if (makeNicActive != null)
          {
             foreach (PhysicalNicInterop nic in makeNicActive)
             {
                // not in standby
                if (newStandbyNics.ContainsKey(nic.DeviceName))
                   newStandbyNics.Remove(nic.DeviceName);
             }
          }
          if (makeNicUnused != null)
          {
             foreach (PhysicalNicInterop nic in makeNicUnused)
             {
                // not in standby
                if (newStandbyNics.ContainsKey(nic.DeviceName))
                   newStandbyNics.Remove(nic.DeviceName);
             }
          }
          // An unused nic is simply absent from both arrays.
          spec.Policy.NicTeaming.NicOrder.StandbyNic = (newStandbyNics.Keys.Count > 0) ? new List<String>(newStandbyNics.Keys).ToArray() : null;
       }


       /// <summary>
       /// Returns data about a switch's nic teaming policy
       /// </summary>
       /// <param name="virtualSwitch"></param>
       /// <returns></returns>
       public NicTeamingVirtualSwitchPolicyInterop GetNicTeamingPolicy(VirtualSwitchInterop virtualSwitch)
       {
          NicTeamingVirtualSwitchPolicyInterop teamingPolicy = null;
          try
          {
             // This null check is inside the try, so the InvalidArgument it throws carries the
             // connection id and goes through the catch clauses below.
             if (virtualSwitch == null)
                throw new InvalidArgument("Client20_VirtualNetworkServiceImpl_GetNicTeamingPolicy_SwitchNotSpecified",
                   ErrorCategory.NotSpecified, Strings.Client20_VirtualNetworkServiceImpl_GetNicTeamingPolicy_SwitchNotSpecified,
                   VimExceptionSeverity.SevereError, null, null, null, _client.ConnectionId);

             // Exit if vswitch is not found
             EvteTo.Vim.HostVirtualSwitch vmVSwitch = GetHostVirtualSwitchByName(
                virtualSwitch.VMHostId,
                virtualSwitch.Name);
             // The switch is read again from the host by host id and name. A null lookup result is
             // reported with ObjectNotFound rather than by returning null.
             if (vmVSwitch == null)
                throw new InvalidArgument("Client20_VirtualNetworkServiceImpl_GetNicTeamingPolicy_SwitchNotFound",
                   ErrorCategory.ObjectNotFound,
                   Strings.Client20_VirtualNetworkServiceImpl_GetNicTeamingPolicy_SwitchNotFound,
                   VimExceptionSeverity.SevereError, null, null, null, _client.ConnectionId);

             // Missing Policy and NicTeaming levels are filled with empty objects on the fetched
             // switch, so the reads below always find a teaming policy object. No server update is
             // made in this method, so the change stays on the fetched object.
             if (vmVSwitch.Spec.Policy == null)
                vmVSwitch.Spec.Policy = new EvteTo.Vim.HostNetworkPolicy();
             if (vmVSwitch.Spec.Policy.NicTeaming == null)
                vmVSwitch.Spec.Policy.NicTeaming = new EvteTo.Vim.HostNicTeamingPolicy();

             // Bridge - check beacon configuration
             int? beaconInterval = null;
             // A beacon interval is reported only for a bond bridge that has a beacon
             // configuration; any other bridge type, or no bridge, leaves it null.
             if (vmVSwitch.Spec.Bridge != null && vmVSwitch.Spec.Bridge is EvteTo.Vim.HostVirtualSwitchBondBridge)
             {
                EvteTo.Vim.HostVirtualSwitchBondBridge bridge = (EvteTo.Vim.HostVirtualSwitchBondBridge)vmVSwitch.Spec.Bridge;
                if (bridge.Beacon != null)
                   beaconInterval = bridge.Beacon.Interval;
             }

             // Teaming Policy
             EvteTo.Vim.HostNicTeamingPolicy nicTeamingPolicy = vmVSwitch.Spec.Policy.NicTeaming;
             LoadBalancingPolicy balancingPolicy;
             NetworkFailoverDetectionPolicy failoverDetectionPolicy;
             string[] standbyNic;
             // ExtractPolicySettings fills the three out values from the switch and its teaming
             // policy, and all three are passed to the constructor below.
             ExtractPolicySettings(virtualSwitch, nicTeamingPolicy,
                out balancingPolicy,
                out failoverDetectionPolicy,
                out standbyNic);
             // NotifySwitches and CheckBeacon are reported as false when unset. Failback is
             // returned as the inverse of RollingOrder, matching how ApplyNewSettings stores it.
             // The active and standby arrays come straight from the spec's NicOrder, and the
             // separate standbyNic value from ExtractPolicySettings is passed alongside them.
             teamingPolicy = new NicTeamingVirtualSwitchPolicyImpl(_client,
                virtualSwitch.Key, virtualSwitch.Uid,
                beaconInterval, balancingPolicy, failoverDetectionPolicy,
                (nicTeamingPolicy.NotifySwitches == null) ? false : (bool)nicTeamingPolicy.NotifySwitches,
                !(bool)nicTeamingPolicy.RollingOrder,
                nicTeamingPolicy.NicOrder.ActiveNic,
                nicTeamingPolicy.NicOrder.StandbyNic,
                standbyNic,
                (nicTeamingPolicy.FailureCriteria.CheckBeacon == null) ? false : (bool)nicTeamingPolicy.FailureCriteria.CheckBeacon,
                virtualSwitch.VMHostId,
                nicTeamingPolicy);
          }
          catch (VimException)
          {
             // Exceptions that are already VimException instances are rethrown as they are,
             // keeping their own id and category, and are not wrapped a second time.
             throw;
          }
          catch (Exception e)
          {
             // Any other exception is wrapped under the GetNicTeamingPolicy error id.
             throw _client.ErrorService.ConvertRawServerException(
                "Client20_VirtualNetworkServiceImpl_GetNicTeamingPolicy_Error",
                ErrorCategory.NotSpecified, e);
          }
          // This line is reached only when the try block completes, so the value returned is the
          // object built above and never the initial null.
          return teamingPolicy;
       }
    }
}
