/*
 * Reads and writes NIC teaming and security policies for standard virtual switches and port groups
 * through a host's network system, plus a private helper that toggles IPv6. The setters first
 * resolve the owning host, either directly from the policy's VmHostId or by scanning every host.
 * They then find the raw switch or port group, let ApplyNewSettings modify its spec object in
 * place, push that spec with UpdateVirtualSwitch or UpdatePortGroup, and build the result through
 * GetNicTeamingPolicy. The getters take effective values from the computed policy and derive each
 * inherit flag from whether the port group's own spec leaves that field null.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking.Nic;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Storage;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Util10;
using Vim = EvteTo.Vim;
using EvteTo.VimAutomation.ViCore.Impl.V1.Host;
#endregion

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
    /// <summary>
    /// Implementation of <c>VirtualNetworkService</c> API for Client 2.0.
    /// </summary>
    public partial class VirtualNetworkServiceImpl : VirtualNetworkService
    {
        #region Service Methods

        #region Private methods

        /// <summary>
        /// Internal worker method for updating the host network configuration.
        /// </summary>
        /// <param name="networkSystemRef">Managed object reference for the network system of the host.</param>
        /// <param name="ipv6Enabled">New value for the host's IPv6 status. If null, the setting would not be changed.</param>
        private void UpdateHostNetworkConfig(Vim.ManagedObjectReference networkSystemRef, bool? ipv6Enabled)
        {
            // A null ipv6Enabled makes the whole method a no-op: no version check and no server
            // call.
            if (ipv6Enabled.HasValue)
            {
                // Changing IPv6 needs API version 4.0 or later, so the version is checked before
                // anything is sent to the server.
                if (!_client.ConnectivityService.IsApiVersionSupported(4, 0))
                {
                    throw Sdk.Util10.ErrorHandling.ExceptionHelper.CreateClientSideException(
                        "Client20_VirtualNetworkServiceImpl_UpdateHostNetworkConfig_ApiVersionNotSupported", ErrorCategory.InvalidOperation, null,
                        null, typeof(Sdk.Types.V1.ErrorHandling.VimException.VimException), ResourceHelper.ResourceService, _client.ConnectionId);
                }

                Vim.VimClient viClient = _client.ConnectivityService.ViNetClient;
                Vim.HostNetworkSystem networkSystem = new Vim.HostNetworkSystem(viClient, networkSystemRef);

                // Only IpV6Enabled is set on this config, so it carries no other network settings.
                Vim.HostNetworkConfig config = new Vim.HostNetworkConfig();
                config.IpV6Enabled = ipv6Enabled.Value;

                try
                {
                    // The "modify" change mode asks the server to apply only the properties set on
                    // the config rather than replace the whole host network configuration.
                    networkSystem.UpdateNetworkConfig(config, "modify");
                    // On success a Warning-severity exception is passed to ProcessError instead of
                    // being thrown, telling the user that a restart is needed. The format argument
                    // becomes "Enabling" or "Disabling" according to the new value.
                    CoreServiceFactory.CoreService.ErrorService.ProcessError(
                        new Sdk.Types.V1.ErrorHandling.VimException.VimException(null, ErrorCategory.NotSpecified,
                                                            String.Format(Resources.Strings.
                                                                              Client20_VirtualNetworkServiceImpl_UpdateNetworkConfig_IPv6_WarnThatRestartIsNeeded,
                                                                          ipv6Enabled.Value ? "Enabling" : "Disabling"),
                                                            VimExceptionSeverity.Warning, null, null, null, _client.ConnectionId));
                }
                catch (Exception ex)
                {
                    // This also wraps any exception raised by ProcessError, because that call sits
                    // inside the same try block.
                    throw _client.ErrorService.ConvertRawServerException(
                        "Client20_VirtualNetworkServiceImpl_UpdateHostNetworkConfig_VIError", ex);
                }
            }
        }

        #endregion

        #region Nic Teaming Policy

        /// <summary>
        /// Gets the Standard Port Group's Nic Teaming Policy.
        /// </summary>
        /// <param name="virtualPortGroup">The Standard Port Group.</param>
        /// <returns>The Standard Port Group's Nic Teaming Policy.</returns>
        public NicTeamingVirtualPortGroupPolicyInterop GetNicTeamingPolicy(
            VirtualPortGroupInterop virtualPortGroup)
        {
            // This is assigned only inside the try. Every failure path ends in a throw, so the
            // return always sees a value.
            NicTeamingVirtualPortGroupPolicyInterop policy;
            try
            {
                // The switch is resolved by name on the network system of the port group's host.
                // The port group's key alone is not enough, because the match below also compares
                // the switch key.
                var virtualSwitch =
                    GetVirtualSwitch(
                        GetNetworkSystemRefByHostId(virtualPortGroup.VMHostId),
                        virtualPortGroup.VirtualSwitchName);
                if (virtualSwitch == null)
                {
                    throw new ViCore.Types.V1.ErrorHandling.InvalidArgument("Client20_VirtualNetworkServiceImpl_GetNicTeamingPolicy_SwitchNotFound",
                        ErrorCategory.ObjectNotFound, Resources.Strings.Client20_VirtualNetworkServiceImpl_GetNicTeamingPolicy_SwitchNotFound, VimExceptionSeverity.Error, null, null, null, _client.ConnectionId);
                }

                // Both the owning switch key and the port group key must match. Array.Find returns
                // null when no port group on the host satisfies both.
                Vim.HostPortGroup hostPortGroup =
                    Array.Find(GetHostPortGroupList(virtualPortGroup.VMHostId),
                               item =>
                               item.Vswitch == virtualSwitch.Key &&
                               item.Key == virtualPortGroup.Key);

                if (hostPortGroup == null)
                {
                    // This and the switch-not-found exception above are thrown inside the try, so
                    // the catch at the end rewraps them with the generic GetNicTeamingPolicy error
                    // id.
                    throw ViCore.Util10.ExceptionHelper.NewInvalidArgument(
                        "Client20_VirtualNetworkServiceImpl_GetNicTeamingPolicy_PortGroupFound", "PortGroup");
                }

                // ComputedPolicy holds the effective teaming values after inheritance, so the
                // reported settings reflect what the port group actually uses.
                var policyCore = hostPortGroup.ComputedPolicy.NicTeaming;

                LoadBalancingPolicy loadBalancingPolicy;
                NetworkFailoverDetectionPolicy networkFailoverDetectionPolicy;
                string[] unusedNic;

                // ExtractPolicySettings fills these three out values from the switch and the
                // computed policy. They are passed on unchanged to the constructor below.
                ExtractPolicySettings(virtualSwitch, policyCore, out loadBalancingPolicy,
                                      out networkFailoverDetectionPolicy, out unusedNic);

                // All inherit flags default to true, so a port group whose spec has no NicTeaming
                // block is reported as inheriting every setting from its switch.
                bool inheritLoadBalancingPolicy = true;
                bool inheritNetworkFailoverDetectionPolicy = true;
                bool inheritNotifySwitches = true;
                bool inheritRollingOrder = true;
                bool inheritNicOrder = true;
                bool inheritNetworkFailoverSettings = true;

                Vim.HostNicTeamingPolicy spec = hostPortGroup.Spec.Policy.NicTeaming;
                if (spec != null)
                {
                    // Each flag is true exactly when the port group's own spec leaves that field
                    // null. For example, a spec with only Policy set gives
                    // inheritLoadBalancingPolicy false and every other flag true.
                    inheritLoadBalancingPolicy = spec.Policy == null;
                    inheritNetworkFailoverDetectionPolicy = (spec.FailureCriteria == null);
                    // NotifySwitches and RollingOrder are nullable, so a null means the
                    // port group leaves the value to the switch.
                    inheritNotifySwitches = spec.NotifySwitches == null;
                    inheritRollingOrder = spec.RollingOrder == null;
                    inheritNicOrder = spec.NicOrder == null;
                    // This flag uses the same FailureCriteria null check as
                    // inheritNetworkFailoverDetectionPolicy, so the two always come out equal.
                    inheritNetworkFailoverSettings = spec.FailureCriteria == null;
                }

                // Inherit flags come from the spec and values from the computed policy. A null
                // NotifySwitches or CheckBeacon is reported as false. RollingOrder is negated, and
                // if it is null, .Value throws InvalidOperationException, which the catch below
                // converts.
                policy = new NicTeamingVirtualPortGroupPolicyImpl(_client, 
                    virtualPortGroup,
                    virtualPortGroup.Key,
				    virtualPortGroup.Uid,
                    inheritLoadBalancingPolicy,
                    inheritNetworkFailoverDetectionPolicy,
                    inheritNotifySwitches,
                    inheritRollingOrder,
                    inheritNicOrder,
                    inheritNetworkFailoverSettings,
                    loadBalancingPolicy,
                    networkFailoverDetectionPolicy,
                    policyCore.NotifySwitches.GetValueOrDefault(),
                    !policyCore.RollingOrder.Value,
                    policyCore.NicOrder.ActiveNic,
                    policyCore.NicOrder.StandbyNic,
                    unusedNic,
                    policyCore.FailureCriteria.CheckBeacon.GetValueOrDefault(),
                    virtualPortGroup.VMHostId,
                    policyCore);
            }
            catch (Exception e)
            {
                // Every exception from the try, including the not-found errors raised above,
                // leaves as the converted server exception with this error id.
                throw
                    _client.ErrorService.ConvertRawServerException(
                        "Client20_VirtualNetworkServiceImpl_GetNicTeamingPolicy_Error", ErrorCategory.NotSpecified, e);
            }

            return policy;
        }

        /// <summary>
        /// Sets the Standard Virtual Switch's Nic Teaming Policy.
        /// </summary>
        /// <param name="policy">The Nic Teaming Policy.</param>
        /// <param name="balancingPolicy">The Load Balancing Policy.</param>
        /// <param name="failoverDetectionPolicy">The Network Failover Detection Policy.</param>
        /// <param name="beaconInterval">Beacon interval in seconds.</param>
        /// <param name="notifySwitches">Use notify switches policy.</param>
        /// <param name="failbackEnabled">Use failback policy.</param>
        /// <param name="makeNicActive">Physical Nics to be made active.</param>
        /// <param name="makeNicStandby">Physical Nics to be made standby.</param>
        /// <param name="makeNicUnused">Physical Nics to be made unused.</param>
        /// <returns>The modified Nic Teaming Policy.</returns>
        public NicTeamingPolicyInterop SetNicTeamingVirtualSwitchPolicy(
            NicTeamingVirtualSwitchPolicyInterop policy, LoadBalancingPolicy? balancingPolicy,
            NetworkFailoverDetectionPolicy? failoverDetectionPolicy, int? beaconInterval, bool? notifySwitches,
            bool? failbackEnabled, IList<PhysicalNicInterop> makeNicActive, IList<PhysicalNicInterop> makeNicStandby,
            IList<PhysicalNicInterop> makeNicUnused)
        {
            // The host stays null unless one of the two lookups below finds it, and the null check
            // after them turns that into HostNotFound.
            VMHostInterop host = null;
            // The Impl type carries VmHostId, so one inventory query suffices. If that query
            // returns no host or more than one, host stays null.
            if (policy is NicTeamingVirtualSwitchPolicyImpl)
            {
                var hosts = _client.InventoryService.GetVMHost(new[] { policy.VmHostId }, null, null, true, null, null, null, null);
                if (hosts != null && hosts.Count == 1)
                {
                    host = hosts[0];
                }
            }
            else
            {
                // For other policy implementations, every host is fetched and each of its switches
                // is compared by key. The cost grows with hosts times switches.
                List<VMHostInterop> hosts =
                    _client.InventoryService.GetVMHost(null, null, null, true, null, null, null, null);

                // hostFound starts true and is set false on a match. The outer loop stops as soon
                // as it reads false, so the first host holding a switch with that key wins.
                bool hostFound = true;

                foreach (var viHost in hosts)
                {
                    var virtualSwitchList = GetVirtualSwitch(viHost);
                    foreach (var viSwitch in virtualSwitchList)
                    {
                        if (viSwitch.Key == policy.VirtualSwitchId)
                        {
                            host = viHost;
                            hostFound = false;
                            break;
                        }
                    }

                    if (!hostFound)
                    {
                        break;
                    }
                }
            }

            if (host == null)
            {
                throw new ViCore.Types.V1.ErrorHandling.InvalidArgument("Client20_VirtualNetworkServiceImpl_HostNotFound",
                    ErrorCategory.ObjectNotFound, Resources.Strings.Client20_VirtualNetworkServiceImpl_HostNotFound, VimExceptionSeverity.Error, null, null, null, _client.ConnectionId);
            }

            // The raw switch is looked up on the resolved host by key. Array.Find yields null when
            // the key is not present there.
            Vim.HostVirtualSwitch vSwitch = Array.Find(GetHostVirtualSwitchList(host.Id), 
                                                       item => item.Key == policy.VirtualSwitchId);

            if (vSwitch == null)
            {
                throw
                    new Sdk.Types.V1.ErrorHandling.VimException.VimException("Client20_VirtualNetworkServiceImpl_SetNicTeamingVirtualSwitchPolicy_SwitchNotFound",
                                     ErrorCategory.ObjectNotFound,
                                     Resources.
                                         Strings.
                                         Client20_VirtualNetworkServiceImpl_SetNicTeamingVirtualSwitchPolicy_SwitchNotFound,
                                     VimExceptionSeverity.Error, null, null, null, _client.ConnectionId);
            }

            // spec is the switch's own Spec object. ApplyNewSettings edits it in place, and that
            // same object is sent to the server.
            Vim.HostVirtualSwitchSpec spec = vSwitch.Spec;
            Vim.ManagedObjectReference networkSystemRef = GetNetworkSystemRefByHostId(host.Id);
            // The switch interop is looked up again by name to obtain its NIC list for
            // ApplyNewSettings and to build the returned policy.
            var virtualSwitch = GetVirtualSwitch(networkSystemRef, vSwitch.Name);

            // This overload takes the switch's physical NICs and the beacon interval, which the
            // port-group overload does not receive.
            ApplyNewSettings(spec, virtualSwitch.Nic, balancingPolicy, failoverDetectionPolicy, beaconInterval,
                             notifySwitches, failbackEnabled, makeNicActive, makeNicStandby, makeNicUnused);
            
            // This method has no try/catch, so server errors from the update propagate without
            // conversion.
            Vim.HostNetworkSystem networkSystem = new Vim.HostNetworkSystem(_client.ConnectivityService.ViNetClient,
                                                                            networkSystemRef);
            // The switch is identified by name, and the whole modified spec replaces its
            // configuration.
            networkSystem.UpdateVirtualSwitch(vSwitch.Name, spec);
            // The result is built from the switch interop obtained before the update, through the
            // switch overload of GetNicTeamingPolicy.
            return GetNicTeamingPolicy(virtualSwitch);
        }

        /// <summary>
        /// Sets the Standard Port Group's Nic Teaming Policy.
        /// </summary>
        /// <param name="policy">The Nic Teaming Policy.</param>
        /// <param name="balancingPolicy">The Load Balancing Policy.</param>
        /// <param name="failoverDetectionPolicy">The Network Failover Detection Policy.</param>
        /// <param name="notifySwitches">Use notify switches policy.</param>
        /// <param name="failbackEnabled">Use failback policy.</param>
        /// <param name="makeNicActive">Physical Nics to be made active.</param>
        /// <param name="makeNicStandby">Physical Nics to be made standby.</param>
        /// <param name="makeNicUnused">Physical Nics to be made unused.</param>
        /// <param name="inheritFailback">Enables/disables failback inheritance.</param>
        /// <param name="inheritFailoverOrder">Enables/disables failback order inheritance.</param>
        /// <param name="inheritLoadBalancingPolicy">Enables/disables load balancing policy inheritance.</param>
        /// <param name="inheritNetworkFailoverDetectionPolicy">Enables/disables network failback detection policy inheritance.</param>
        /// <param name="inheritNotifySwitches">Enables/disables notify switches policy inheritance.</param>
        /// <returns>The modified Nic Teaming Policy.</returns>
        /// <exception cref="Sdk.Types.V1.ErrorHandling.VimException.VimException">Thrown if there is inconsistency inside the arguments.</exception>
        public NicTeamingPolicyInterop SetNicTeamingVirtualPortGroupPolicy(
            NicTeamingVirtualPortGroupPolicyInterop policy, LoadBalancingPolicy? balancingPolicy,
            NetworkFailoverDetectionPolicy? failoverDetectionPolicy, bool? notifySwitches, bool? failbackEnabled,
            IList<PhysicalNicInterop> makeNicActive, IList<PhysicalNicInterop> makeNicStandby,
            IList<PhysicalNicInterop> makeNicUnused, bool? inheritFailback, bool? inheritFailoverOrder, bool? inheritLoadBalancingPolicy,
            bool? inheritNetworkFailoverDetectionPolicy, bool? inheritNotifySwitches)
        {
            // VimException instances propagate unchanged. Anything else is converted to the
            // generic SetNicTeamingPolicy error.
            try
            {
                VMHostInterop host = null;
                // Same host resolution as the switch setter: a direct lookup by VmHostId for the
                // Impl type, where zero or several results leave host null.
                if (policy is NicTeamingVirtualPortGroupPolicyImpl)
                {
                    var hosts = _client.InventoryService.GetVMHost(new[] { policy.VmHostId }, null, null, true, null, null, null, null);
                    if (hosts != null && hosts.Count == 1)
                    {
                        host = hosts[0];
                    }
                }
                else
                {
                    // Without a VmHostId, every port group of every host is compared by key until
                    // the first match, with hostFound acting as the stop signal.
                    var hosts = _client.InventoryService.GetVMHost(null, null, null, true, null, null, null, null);

                    bool hostFound = true;

                    foreach (var viHost in hosts)
                    {
                        var virtualPortGroupList = GetVirtualPortGroup(viHost);
                        foreach (var virtualPortGroup in virtualPortGroupList)
                        {
                            if (virtualPortGroup.Key == policy.VirtualPortGroupId)
                            {
                                host = viHost;
                                hostFound = false;
                                break;
                            }
                        }

                        if (!hostFound)
                        {
                            break;
                        }
                    }
                }

                if (host == null)
                {
                    throw new ViCore.Types.V1.ErrorHandling.InvalidArgument("Client20_VirtualNetworkServiceImpl_HostNotFound",
                        ErrorCategory.ObjectNotFound, Resources.Strings.Client20_VirtualNetworkServiceImpl_HostNotFound, VimExceptionSeverity.Error, null, null, null, _client.ConnectionId);
                }

                Vim.HostPortGroupSpec spec = null;
                Vim.HostNetworkPolicy computedPolicy = null;
                VirtualPortGroupInterop refreshPortGroup = null;
                // The port group key is matched only on the resolved host.
                var portGroup =
                    Array.Find(GetHostPortGroupList(host.Id),
                               item => item.Key == policy.VirtualPortGroupId);

                if (portGroup != null)
                {
                    // spec and computedPolicy reference the port group's own objects.
                    // ApplyNewSettings modifies spec in place.
                    spec = portGroup.Spec;
                    computedPolicy = portGroup.ComputedPolicy;
                    // The port group interop is fetched by switch, host and name before the
                    // update. It is used only to rebuild the returned policy.
                    var portGroupList = GetVirtualPortGroup(portGroup.Vswitch,
                                                            GetNetworkSystemIdByHostId(host.Id),
                                                            host.Id,
                                                            portGroup.Spec.Name);

                    // Only the first element is used. An empty result throws an index exception,
                    // which the generic catch converts.
                    refreshPortGroup = CommonUtil.CollectStreamToArray(portGroupList)[0];
                }
                else
                {
                    // This is reached when no port group with the policy's key exists on the
                    // resolved host. The missing key is used as the error's target and message
                    // argument.
                    throw Sdk.Util10.ErrorHandling.ExceptionHelper.CreateClientSideException("Client20_VirtualNetworkServiceImpl_SetNicTeamingVirtualPortGroupPolicy_MissingPortGroup",
                        ErrorCategory.ObjectNotFound, policy.VirtualPortGroupId, null, typeof(Sdk.Types.V1.ErrorHandling.VimException.VimException),
                        ResourceHelper.ResourceService, _client.ConnectionId, policy.VirtualPortGroupId);
                }

                // This overload takes the computed policy and the five inherit flags, so it can
                // decide per field between clearing the spec value and setting it.
                ApplyNewSettings(spec, computedPolicy, balancingPolicy , failoverDetectionPolicy, notifySwitches, 
								 failbackEnabled, makeNicActive, makeNicStandby, makeNicUnused, inheritFailback,
								 inheritFailoverOrder, inheritLoadBalancingPolicy, inheritNetworkFailoverDetectionPolicy,
								 inheritNotifySwitches);

                // The network system reference is resolved again from the host id rather than
                // reused from an earlier step.
                Vim.HostNetworkSystem networkSystem = new Vim.HostNetworkSystem(_client.ConnectivityService.ViNetClient,
                                                                                GetNetworkSystemRefByHostId(host.Id));

                // The port group is addressed by its spec name, and the modified spec replaces its
                // configuration.
                networkSystem.UpdatePortGroup(spec.Name, spec);

                // GetNicTeamingPolicy looks up the switch and port group again from the refreshed
                // interop's host id, switch name and key, then reports the values read at that
                // point.
                return GetNicTeamingPolicy(refreshPortGroup);
            }
            catch (Sdk.Types.V1.ErrorHandling.VimException.VimException)
            {
                // Rethrowing keeps the specific error ids raised above, such as the
                // missing-port-group one, instead of wrapping them in the generic error.
                throw;
            }
            catch (Exception e)
            {
                throw
                    _client.ErrorService.ConvertRawServerException(
                        "Client20_VirtualNetworkServiceImpl_SetNicTeamingPolicy_Error", ErrorCategory.NotSpecified, e);
            }
        }

        #endregion

        #region Security Policy

        /// <summary>
        /// Gets the security policy of a given virutal switch.
        /// </summary>
        /// <param name="virtualSwitch">The virtual switch for which
        /// to retrieve the security policy.</param>
        public VirtualSwitchSecurityPolicyInterop GetSecurityPolicy(VirtualSwitchInterop virtualSwitch)
        {
            // The null check sits outside the try, so ArgumentNullException reaches the caller
            // unconverted.
            if (virtualSwitch == null)
            {
                throw new ArgumentNullException("virtualSwitch");
            }

            try
            {
                // The name is saved because the parameter is overwritten next, and the not-found
                // message still needs it.
                String switchName = virtualSwitch.Name;

                // The switch is re-read from the host to get its current state. An argument that
                // is not a VirtualSwitch fails the cast, and that error is converted by the catch.
                virtualSwitch = GetVirtualSwitch(
                    GetNetworkSystemRefByHostId(((VirtualSwitch)virtualSwitch).VMHost.Id), switchName);
                if (virtualSwitch == null)
                {
                    throw new ViCore.Types.V1.ErrorHandling.NotFound("Client20_VirtualNetworkServiceImpl_GetSecurityPolicySwitch_SwitchDoesNotExist",
                                                      ErrorCategory.ObjectNotFound, string.Format("Virtual switch '{0}' does not exist.", switchName),
                                                      VimExceptionSeverity.Error, null, null, null, _client.ConnectionId);
                }

                // ExtensionData holds the raw server switch object, whose spec carries the
                // configured security policy.
                Vim.HostVirtualSwitch vim25VirtualSwitch = (Vim.HostVirtualSwitch)virtualSwitch.ExtensionData;
                Vim.HostNetworkSecurityPolicy policyToShow = vim25VirtualSwitch.Spec.Policy.Security;

                // A null value in any of the three nullable security settings is reported as
                // false.
                VirtualSwitchSecurityPolicyInterop policy =
                    new VirtualSwitchSecurityPolicyImpl(this._client, policyToShow,
                        policyToShow.AllowPromiscuous.GetValueOrDefault(),
                        policyToShow.ForgedTransmits.GetValueOrDefault(),
                        policyToShow.MacChanges.GetValueOrDefault(), virtualSwitch);

                return policy;
            }
            catch (Exception e)
            {
                throw
                    this._client.ErrorService.ConvertRawServerException(
                        "Client20_VirtualNetworkServiceImpl_GetSecurityPolicySwitch_Error", ErrorCategory.NotSpecified, e);
            }
        }

        /// <summary>
        /// Gets the security policy of a given Virtual Port Group.
        /// </summary>
        /// <param name="virtualPortGroup">The virtual port group for which
        /// to retrieve the security policy.</param>
        public VirtualPortGroupSecurityPolicyInterop GetSecurityPolicy(VirtualPortGroupInterop virtualPortGroup)
        {
            if (virtualPortGroup == null)
            {
                throw new ArgumentNullException("virtualPortGroup");
            }

            try
            {
                String pgName = virtualPortGroup.Name;

                // The port group is re-read by Uid so the policy reflects current server state. A
                // null result means it no longer exists.
                virtualPortGroup = this.GetVirtualPortGroup(virtualPortGroup.Uid);
                if (virtualPortGroup == null)
                {
                    throw new ViCore.Types.V1.ErrorHandling.NotFound("Client20_VirtualNetworkServiceImpl_GetSecurityPolicyPortGroup_PortGroupDoesNotExist",
                                                      ErrorCategory.ObjectNotFound, string.Format("Virtual PortGroup '{0}' does not exist.", pgName),
                                                      VimExceptionSeverity.Error, null,
                                                      null, null, _client.ConnectionId);
                }

                Vim.HostPortGroup vim25PortGroup = (Vim.HostPortGroup)virtualPortGroup.ExtensionData;

                // When the spec has no security block, an empty policy is substituted. Its three
                // settings have no value, so all three inherit flags come out true.
                Vim.HostNetworkSecurityPolicy spec = vim25PortGroup.Spec.Policy.Security ??
                                                     new Vim.HostNetworkSecurityPolicy();

                // Effective values come from the computed policy. Whether each is inherited comes
                // from the spec.
                Vim.HostNetworkSecurityPolicy computedPolicy = vim25PortGroup.ComputedPolicy.Security;

                // Each inherit flag is true when the spec leaves that setting unset. For example,
                // a spec with only AllowPromiscuous set gives promiscuous inherit false and the
                // forged-transmit and MAC-change inherit flags true.
                VirtualPortGroupSecurityPolicyInterop policy =
                    new VirtualPortgroupSecurityPolicyImpl(this._client, spec, computedPolicy.AllowPromiscuous.GetValueOrDefault(),
                                                           computedPolicy.ForgedTransmits.GetValueOrDefault(),
                                                           computedPolicy.MacChanges.GetValueOrDefault(),
                                                           !spec.AllowPromiscuous.HasValue, !spec.ForgedTransmits.HasValue, !spec.MacChanges.HasValue, virtualPortGroup);

                return policy;
            }
            catch (Exception e)
            {
                // All failures inside the try, including the not-found error, are converted with
                // the port-group security error id.
                throw
                    this._client.ErrorService.ConvertRawServerException(
                        "Client20_VirtualNetworkServiceImpl_GetSecurityPolicyPortGroup_Error", ErrorCategory.NotSpecified, e);
            }
        }

        #endregion

        #endregion
    }
}
