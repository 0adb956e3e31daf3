/*
 * Creates, removes and reconfigures host network adapters by building NIC specs and calling the
 * host's network system object. Creation checks API versions first. It then resolves a standard
 * port group or a distributed port, adds the NIC, applies vMotion, traffic-type and vSAN settings,
 * and re-reads the NIC. A port group made during creation is deleted again if the add fails.
 * Updates read the NIC's current spec so CreateHostVirtualNicSpec can merge new values, apply
 * traffic selections before the spec update, then re-read the NIC by device name or by that
 * original spec. SetVsanTrafficSetting adds or removes a device in the host's vSAN port list, and
 * InitIPv6Settings turns a NIC's IPv6 config into nullable flags and address objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking.Nic;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking.Nic;
using EvteTo.VimAutomation.ViCore.Util10;
using MoHelper = EvteTo.VimAutomation.ViCore.Util10.MoHelper;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using ExceptionHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class VirtualNetworkServiceImpl : VirtualNetworkService
   {
      #region Public methods

      /// <summary>
      /// Overload that passes null for vsanTrafficEnabled, so the vSAN setting is not checked
      /// against the API version and not touched after the NIC is added.
      /// </summary>
      public HostVirtualNicInterop NewVMHostNetworkAdapter(VMHostInterop host, string portGroupName, string portKey,
         VirtualSwitchBaseInterop virtualSwitch, string ipAddress, string subnetMask, string macAddress,
         int? mtu, bool isConsoleNic, bool? useForVMotion, bool? faultToleranceLoggingEnabled, bool? ipv6ThroughDhcp,
         bool? automaticIPv6, string[] ipv6, bool? managementTrafficEnabled)
      {
         return NewVMHostNetworkAdapter(host, portGroupName, portKey, virtualSwitch, ipAddress, subnetMask, macAddress,
            mtu, isConsoleNic, useForVMotion, faultToleranceLoggingEnabled, ipv6ThroughDhcp, automaticIPv6, ipv6,
            managementTrafficEnabled, null);
      }

      /// <summary>
      /// The steps run in a fixed order: API version checks, spec build, port or port group
      /// resolution, the add call, follow-up traffic settings, then a fresh read of the new NIC by
      /// the device name the add call returned.
      /// </summary>
      public HostVirtualNicInterop NewVMHostNetworkAdapter(VMHostInterop host, string portGroupName, string portKey,
         VirtualSwitchBaseInterop virtualSwitch, string ipAddress, string subnetMask, string macAddress,
         int? mtu, bool isConsoleNic, bool? useForVMotion, bool? faultToleranceLoggingEnabled, bool? ipv6ThroughDhcp,
         bool? automaticIPv6, string[] ipv6, bool? managementTrafficEnabled, bool? vsanTrafficEnabled)
      {
         // A null MTU passes on any API version; a non-null MTU is rejected before any server call
         // when the API is older than 4.0.
         if (mtu != null && _client.ConnectivityService.IsApiVersionSupported(4, 0) == false)
         {
            throw ExceptionHelper.CreateClientSideException("Client20_VirtualNetworkServiceImpl_NewVMHostNetworkAdapter_MtuNotSupportedBefore40",
               Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.InvalidArgument, null, null, typeof(NotSupported), ResourceHelper.ResourceService, _client.ConnectionId);
         }

         // vSAN traffic requires vim-api version 5.5 or greater
         if (vsanTrafficEnabled != null && _client.ConnectivityService.IsApiVersionSupported(5, 5) == false)
         {
            throw ExceptionHelper.CreateClientSideException("Client20_VirtualNetworkServiceImpl_NewVMHostNetworkAdapter_VsanNotSupportedBefore55",
                  Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.InvalidArgument, null, null, typeof(NotSupported), ResourceHelper.ResourceService, _client.ConnectionId);
         }

         // This one reference is used to build the spec, to add the NIC, to remove a rolled-back
         // port group and to read the result.
         EvteTo.Vim.ManagedObjectReference networkSystemRef = GetNetworkSystemRefByHostId(host.Id);

         // The DHCP argument works out to string.IsNullOrEmpty(ipAddress), so a null or empty IP
         // asks for DHCP. Null is passed for ipv6Enabled and for the original spec because a new
         // NIC has nothing to merge with.
         EvteTo.Vim.HostVirtualNicSpec spec = CreateHostVirtualNicSpec(ipAddress, subnetMask, false == !string.IsNullOrEmpty(ipAddress),
            macAddress, mtu, ipv6ThroughDhcp, automaticIPv6, ipv6, null, null, host.Id, networkSystemRef);

         // On APIs older than 4.0 a non-console NIC must come with an IPv4 address. Console NICs,
         // and any NIC on 4.0 or later, may fall back to DHCP.
         if (!isConsoleNic && string.IsNullOrEmpty(ipAddress) &&
            _client.ConnectivityService.IsApiVersionSupported(4, 0) == false)
         {
            throw ViCore.Util10.ExceptionHelper.NewInvalidArgument("Client20_VMHostServiceImpl_NewVMHostNetworkAdapter_IpNotSpecified",
               "ipAddress");
         }

         string virtualNicDeviceName;
         // Set only when this call created the port group, so that the catch block deletes a group
         // only this call made.
         bool newPortGroupCreated = false;
         // when moving vmkNIC to DVS portgroup, port gorup name should not be set
         if (virtualSwitch is DistributedSwitchInterop)
         {
            // For a distributed switch the spec carries the distributed port connection.
            // portGroupName is cleared to an empty string, so the add call uses that port rather
            // than a standard port group.
            EvteTo.Vim.DistributedVirtualSwitchPortConnection dvPortConnection = TryGetDVPortConnection(virtualSwitch as DistributedSwitchInterop, host, portGroupName, portKey);
            spec.DistributedVirtualPort = dvPortConnection;
            portGroupName = "";
         }
         else
         {
            if (string.IsNullOrEmpty(portGroupName))
            {
               throw ViCore.Util10.ExceptionHelper.NewInvalidArgument( "Client20_VirtualNetworkServiceImpl_NewVMHostNetworkAdapter_PortGroupNotSpecified", "portGroupName");
            }
            // port group name does not necessarily match the port.Spec.Name property, so let's check if such port exists
            var matchedPorts = CommonUtil.CollectStreamToArray(GetVirtualPortGroup(virtualSwitch as VirtualSwitchInterop, portGroupName));

            // No matching port group on the standard switch, so one is created with the given
            // name; the flag below arms the rollback.
            if (matchedPorts.Length == 0)
            {
               // port group does not exist, create it on the specified vswitch
               CreatePortGroup(virtualSwitch as VirtualSwitchInterop, portGroupName, null);
               newPortGroupCreated = true;
            }
         }
         EvteTo.Vim.HostNetworkSystem hostNetworkSystem = new EvteTo.Vim.HostNetworkSystem(_client.ConnectivityService.ViNetClient, networkSystemRef);
         // Exceptions from the add call or from vMotion selection reach the catch below.
         // Traffic-type and vSAN errors of type VimException are handled inside and do not.
         try
         {
            if (isConsoleNic)
            {
               // The console NIC path gets no vMotion, traffic-type or vSAN settings, even if they
               // were passed.
               virtualNicDeviceName = hostNetworkSystem.AddServiceConsoleVirtualNic(portGroupName, spec);
            }
            else
            {
               virtualNicDeviceName = hostNetworkSystem.AddVirtualNic(portGroupName, spec);

               // On create only an explicit true selects vMotion; false and null both leave it
               // alone.
               if (useForVMotion.HasValue && useForVMotion.Value)
               {
                  SelectVMotionNic(host.Id, virtualNicDeviceName, useForVMotion.Value);
               }

               // Holds only the traffic types the caller set. When it stays empty,
               // SetVMHostVirtualNicType is not called.
               Dictionary<EvteTo.Vim.HostVirtualNicManagerNicType, bool> virtualNicTypesUpdate = new Dictionary<EvteTo.Vim.HostVirtualNicManagerNicType, bool>(); 

               if (faultToleranceLoggingEnabled.HasValue)
               {
                  virtualNicTypesUpdate.Add(EvteTo.Vim.HostVirtualNicManagerNicType.faultToleranceLogging, faultToleranceLoggingEnabled.Value);
               }

               if (managementTrafficEnabled.HasValue)
               {
                  virtualNicTypesUpdate.Add(EvteTo.Vim.HostVirtualNicManagerNicType.management, managementTrafficEnabled.Value);
               }

               if (virtualNicTypesUpdate.Count > 0)
               {
                  try
                  {
                     // A failure here is passed to ProcessError instead of being thrown, so the
                     // NIC that was already added is still returned.
                     SetVMHostVirtualNicType(host.Id, virtualNicDeviceName, virtualNicTypesUpdate);
                  }
                  catch (VimException vex)
                  {
                     // allow other errors if AddVirtualNic succeeded.
                     CoreServiceFactory.CoreService.ErrorService.ProcessError(vex);
                  }
               }

               // do not enable vsan traffic if it was not specified explicitly
               if (vsanTrafficEnabled.HasValue && vsanTrafficEnabled == true)
               {
                  try
                  {
                     // Like the traffic-type update, a VimException from the vSAN update is
                     // reported, not thrown, and creation still succeeds.
                     SetVsanTrafficSetting(host.Id, virtualNicDeviceName, vsanTrafficEnabled.Value);
                  }
                  catch (VimException vex)
                  {
                     // allow other errors if AddVirtualNic succeeded.
                     CoreServiceFactory.CoreService.ErrorService.ProcessError(vex);
                  }
               }
            }
         }
         catch (Exception e)
         {
            // remove portgroup for VMKernel nic
            if (newPortGroupCreated)
            {
               // portGroupName still holds the caller's name here, because it is cleared only on
               // the distributed path, where newPortGroupCreated stays false. A NIC already added
               // is not removed by this block.
               RemovePortGroup(networkSystemRef, portGroupName);
            }

            // Every failure in the try block leaves as the converted exception, with the original
            // exception passed to the conversion.
            throw _client.ErrorService.ConvertRawServerException("Client20_VmHostServiceImpl_NewVMHostNetworkAdapter_ViError", e);
         }

         return GetVirtualNic(host.Id, networkSystemRef, virtualNicDeviceName);
      }

      /// <summary>
      /// Picks the console or the regular removal call from the adapter's runtime type. The cast
      /// needs a HostVirtualNicImpl, otherwise it throws InvalidCastException.
      /// </summary>
      public void RemoveVmHostNetworkAdapter(HostVirtualNicInterop hostVirtualNic)
      {
         EvteTo.Vim.HostNetworkSystem hostNetworkSystem =
            new EvteTo.Vim.HostNetworkSystem(_client.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(((HostVirtualNicImpl)hostVirtualNic).HostNetworkSystemId));

         if (hostVirtualNic is HostConsoleVirtualNicImpl)
         {
            hostNetworkSystem.RemoveServiceConsoleVirtualNic(hostVirtualNic.DeviceName);
         }
         else
         {
            hostNetworkSystem.RemoveVirtualNic(hostVirtualNic.DeviceName);
         }
      }

      public PhysicalNicInterop SetVMHostNetworkAdapter(PhysicalNicInterop nic, bool? isDuplex, int? bitRatePerSecMb)
      {
         EvteTo.Vim.ManagedObjectReference networkSystemRef = ((HostNicImpl) nic).HostNetworkSystemMoRef;

         EvteTo.Vim.PhysicalNicLinkInfo nicSpec;
         // Link settings are sent only when both duplex and speed are given. For example, isDuplex
         // true with a null speed sends a null spec.
         if (isDuplex != null && bitRatePerSecMb != null)
         {
            nicSpec = new EvteTo.Vim.PhysicalNicLinkInfo();
            nicSpec.Duplex = isDuplex.Value;
            nicSpec.SpeedMb = bitRatePerSecMb.Value;
         }
         else
         {
            nicSpec = null;
         }

         EvteTo.Vim.HostNetworkSystem networkSystem =
            new EvteTo.Vim.HostNetworkSystem(_client.ConnectivityService.ViNetClient, networkSystemRef);

         networkSystem.UpdatePhysicalNicLinkSpeed(nic.DeviceName, nicSpec);

         // Reads the physical NIC again after the update, so the result shows what the server now
         // reports.
         return GetPhysicalNic(nic.VMHostId, networkSystemRef, nic.DeviceName);
      }

      /// <summary>
      /// Overload that passes null for vsanTrafficEnabled, so vSAN membership stays unchanged.
      /// </summary>
      public HostVirtualNicInterop SetVMHostNetworkAdapter(HostVirtualNicInterop nic, string ipAddress,
         string subnetMask, string macAddress, int? mtu, bool useDhcp, bool? useForVMotion,
         bool? faultToleranceLoggingEnabled, bool? ipv6ThroughDhcp, bool? automaticIPv6, string[] ipv6, bool? ipv6Enabled,
         bool? managementTrafficEnabled)
      {
         return SetVMHostNetworkAdapter(nic, ipAddress, subnetMask, macAddress, mtu, useDhcp, useForVMotion,
            faultToleranceLoggingEnabled, ipv6ThroughDhcp, automaticIPv6, ipv6, ipv6Enabled, managementTrafficEnabled,
            null);
      }

      /// <summary>
      /// The update runs in order: version checks, reading the current spec, merging a new spec,
      /// then vMotion, traffic types and vSAN for VMkernel NICs, then the spec update, and finally
      /// a fresh read of the NIC.
      /// </summary>
      public HostVirtualNicInterop SetVMHostNetworkAdapter(HostVirtualNicInterop nic, string ipAddress,
         string subnetMask, string macAddress, int? mtu, bool useDhcp, bool? useForVMotion,
         bool? faultToleranceLoggingEnabled, bool? ipv6ThroughDhcp, bool? automaticIPv6, string[] ipv6, bool? ipv6Enabled,
         bool? managementTrafficEnabled, bool? vsanTrafficEnabled)
      {
         // vSAN traffic requires vim-api version 5.5 or greater
         if (vsanTrafficEnabled != null && _client.ConnectivityService.IsApiVersionSupported(5, 5) == false)
         {
            throw ExceptionHelper.CreateClientSideException("Client20_VirtualNetworkServiceImpl_SetVMHostNetworkAdapter_VsanNotSupportedBefore55",
                 Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.InvalidArgument, null, null, typeof(NotSupported), ResourceHelper.ResourceService, _client.ConnectionId);
         }

         if (mtu != null && _client.ConnectivityService.IsApiVersionSupported(4, 0) == false)
         {
            throw ExceptionHelper.CreateClientSideException("Client20_VirtualNetworkServiceImpl_SetVMHostNetworkAdapter_MtuNotSupportedBefore40",
               Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.InvalidArgument, null, null, typeof(NotSupported), ResourceHelper.ResourceService, _client.ConnectionId);
         }

         EvteTo.Vim.ManagedObjectReference networkSystemRef = ((HostNicImpl) nic).HostNetworkSystemMoRef;

         EvteTo.Vim.HostNetworkSystem networkSystem =
            new EvteTo.Vim.HostNetworkSystem(_client.ConnectivityService.ViNetClient, networkSystemRef);

         // Read before any change is made, and it may be null. It is used for the merge and later
         // as a fallback key if the NIC can't be found by device name.
         EvteTo.Vim.HostVirtualNicSpec origianlVirtualNicSpec =
            GetHostVirtualNicSpec(nic, networkSystem);

         // Merges the given arguments into the original spec; ipv6Enabled is passed here, unlike
         // in the create path.
         EvteTo.Vim.HostVirtualNicSpec newVirtualNicSpec = CreateHostVirtualNicSpec(ipAddress, subnetMask, useDhcp,
            macAddress, mtu, ipv6ThroughDhcp, automaticIPv6, ipv6, ipv6Enabled, origianlVirtualNicSpec, nic.VMHostId,
            networkSystemRef);

         // console-vnic should always be virtual nic
         if (nic is HostVMKernelVirtualNicImpl)
         {
            // update vMotion selection first because port group can change, and changes in the virtual nic spec will be
            // ignored during updateVirtualNic()
            if (useForVMotion.HasValue)
            {
               // Unlike create, false here is sent too and turns vMotion off. A failure is
               // converted and thrown before traffic types, vSAN or the spec are touched.
               try
               {
                  SelectVMotionNic(nic.VMHostId, nic.DeviceName, useForVMotion.Value);
               }
               catch (Exception e)
               {
                  throw _client.ErrorService.ConvertRawServerException("Client20_VmHostServiceImpl_SetVMHostNetworkAdapter_ViError", e);
               }
            }

            // Filled only with explicitly given traffic types; an empty dictionary skips the call.
            Dictionary<EvteTo.Vim.HostVirtualNicManagerNicType, bool> virtualNicTypesUpdate =
               new Dictionary<EvteTo.Vim.HostVirtualNicManagerNicType, bool>();

            if (faultToleranceLoggingEnabled.HasValue)
            {
               virtualNicTypesUpdate.Add(EvteTo.Vim.HostVirtualNicManagerNicType.faultToleranceLogging, faultToleranceLoggingEnabled.Value);
            }

            if (managementTrafficEnabled.HasValue)
            {
               virtualNicTypesUpdate.Add(EvteTo.Vim.HostVirtualNicManagerNicType.management, managementTrafficEnabled.Value);
            }

            if (virtualNicTypesUpdate.Count > 0)
            {
               try
               {
                  SetVMHostVirtualNicType(nic.VMHostId, nic.DeviceName, virtualNicTypesUpdate);
               }
               catch (VimException vex)
               {
                  // allow other errors if UpdateVirtualNic succeeded.
                  if (useForVMotion.HasValue)
                  {
                     CoreServiceFactory.CoreService.ErrorService.ProcessError(vex);
                  }
                  else
                  {
                     throw;
                  }
               }
            }

            if (vsanTrafficEnabled.HasValue)
            {
               // No local catch: a vSAN failure propagates, and the spec update below does not
               // run.
               SetVsanTrafficSetting(nic.VMHostId, nic.DeviceName, vsanTrafficEnabled.Value);
            }
         }

         // The spec update is sent only when some IP setting or the MTU was given; a MAC address
         // alone does not start it. The ipv6 clause reads newVirtualNicSpec.Ip.IpV6Config only
         // when ipv6 is non-null, because || and && short-circuit.
         if (!string.IsNullOrEmpty(ipAddress) ||
            !string.IsNullOrEmpty(subnetMask) ||
            useDhcp ||
            ipv6Enabled != null ||
            ipv6ThroughDhcp != null ||
            automaticIPv6 != null ||
            mtu != null ||
            (ipv6 != null && newVirtualNicSpec.Ip.IpV6Config.IpV6Address != null))
         {
            try
            {
               // A NIC that is neither a console nor a VMkernel type gets no update call.
               if (nic is HostConsoleVirtualNicImpl)
               {
                  networkSystem.UpdateServiceConsoleVirtualNic(nic.DeviceName, newVirtualNicSpec);
               }
               else if (nic is HostVMKernelVirtualNicImpl)
               {
                  networkSystem.UpdateVirtualNic(nic.DeviceName, newVirtualNicSpec);
               }
            }
            catch (EvteTo.Vim.VimException viEx)
            {
               VimException viEx2 = _client.ErrorService.ConvertRawServerException("Client20_VmHostServiceImpl_SetVMHostNetworkAdapter_ViError", viEx);
               // When vMotion or fault tolerance logging was requested, a failed spec update is
               // reported and the method still returns the NIC.
               if (useForVMotion.HasValue || faultToleranceLoggingEnabled.HasValue)
               {
                  // previous logic to ignore UpdatevirtualNic error if updates to vmotion or ftlogging was successful
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(viEx2);
               }
               else
               {
                  throw viEx2;
               }
            }
         }

         // If the NIC is no longer found by device name, the lookup falls back to matching the
         // spec read before the update.
         HostVirtualNicInterop result = GetVirtualNic(nic.VMHostId, networkSystemRef, nic.DeviceName) ??
                                  GetVirtualNicByNicSpec(nic.VMHostId, networkSystemRef, origianlVirtualNicSpec);

         return result;
      }

      /// <summary>
      /// Returns null when network info is missing, when the NIC is neither a console nor a
      /// VMkernel type, or when no entry has the same device name.
      /// </summary>
      private static EvteTo.Vim.HostVirtualNicSpec GetHostVirtualNicSpec(HostVirtualNicInterop nic, EvteTo.Vim.HostNetworkSystem networkSystem)
      {
         EvteTo.Vim.HostVirtualNicSpec originalSpec = null;
         try
         {
            // Both lists are refreshed in one call, so either NIC kind can be found.
            networkSystem.UpdateViewData(new[]{"networkInfo.consoleVnic", "networkInfo.vnic"});
         }
         catch (Exception)
         {
            // if update failed to at least one of the properties, continue
            // with pre-refresh spec
         }
         if (networkSystem.NetworkInfo != null)
         {
            EvteTo.Vim.HostVirtualNic[] hostVirtualNics = null;

            if (nic is HostConsoleVirtualNicImpl)
            {
               hostVirtualNics = networkSystem.NetworkInfo.ConsoleVnic;
            }
            else if (nic is HostVMKernelVirtualNicImpl)
            {
               hostVirtualNics = networkSystem.NetworkInfo.Vnic;
            }

            if (hostVirtualNics != null)
            {
               // Takes the first entry whose Device equals the adapter's device name exactly.
               EvteTo.Vim.HostVirtualNic hostVirtualNic =
                  Array.Find(hostVirtualNics,
                     obj => { return obj.Device == nic.DeviceName; });

               if (hostVirtualNic != null)
               {
                  originalSpec = hostVirtualNic.Spec;
               }
            }
         }

         return originalSpec;
      }

      /// <summary>
      /// When IpV6Config is null, every output is null, including ipv6Enabled. Otherwise
      /// ipv6Enabled is true if DHCPv6 or auto-configuration is on, or if any address has the
      /// manual origin. For example, with both flags false and two addresses of which one is
      /// manual, it is true.
      /// </summary>
      public static void InitIPv6Settings(EvteTo.Vim.HostVirtualNic virtualNic, out bool? ipv6Enabled,
         out bool? ipv6ThroughDhcp,
         out bool? automaticIPv6, out IPv6Address[] ipv6)
      {
         ipv6ThroughDhcp = null;
         automaticIPv6 = null;
         ipv6 = null;
         bool manualIPv6Addresses = false;
         if (virtualNic.Spec.Ip.IpV6Config != null)
         {
            ipv6ThroughDhcp = virtualNic.Spec.Ip.IpV6Config.DhcpV6Enabled;
            automaticIPv6 = virtualNic.Spec.Ip.IpV6Config.AutoConfigurationEnabled;
            var addrs = new List<IPv6Address>();
            if (virtualNic.Spec.Ip.IpV6Config.IpV6Address != null)
            {
               foreach (var confAddr in virtualNic.Spec.Ip.IpV6Config.IpV6Address)
               {
                  addrs.Add(new IPv6AddressImpl(confAddr.IpAddress, confAddr.PrefixLength));
                  // The origin is lower-cased before comparing, and one manual address is enough
                  // to set the flag.
                  manualIPv6Addresses |= confAddr.Origin.ToLower() == MANUAL_IPv6_ADDRESS_TYPE;
               }
            }
            // An empty array, not null, when IPv6 config exists but lists no addresses.
            ipv6 = addrs.ToArray();
         }

         ipv6Enabled = virtualNic.Spec.Ip.IpV6Config == null
            ? (bool?) null
            : (ipv6ThroughDhcp == true || automaticIPv6 == true || manualIPv6Addresses);
      }

      /// <summary>
      /// Reads the host's vSAN system, works out a new port list from the current one, and calls
      /// UpdateVsan only if the list changes.
      /// </summary>
      private void SetVsanTrafficSetting(string hostId, string deviceName, bool vsanTrafficEnabled)
      {
         EvteTo.Vim.ManagedObjectReference hostRef = MoHelper.ConvertToViNetMoRef(hostId);
         EvteTo.Vim.HostSystem hostSystem = new EvteTo.Vim.HostSystem(_client.ConnectivityService.ViNetClient, hostRef);

         try
         {
            // A refresh failure is converted and thrown, so nothing is changed.
            hostSystem.UpdateViewData( new []{ "configManager.vsanSystem.*" } );
         }
         catch (EvteTo.Vim.VimException viEx)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VmHostServiceImpl_SetVMHostNetworkAdapter_UpdateViewData_ConfigManager_VsanSystem", viEx);
         }

         EvteTo.Vim.HostVsanSystem vsanSystem = hostSystem.ConfigManager.LinkedView.VsanSystem;
         // A host without a vSAN system gives a terminating InvalidOperation exception.
         if (vsanSystem == null)
         {
            throw new VimException("Client20_VmHostServiceImpl_SetVMHostNetworkAdapter_NoVsanSystem", Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.InvalidOperation, EvteTo.VimAutomation.ViCore.Impl.Resources.Strings.Client20_VmHostServiceImpl_SetVMHostNetworkAdapter_NoVsanSystem,Sdk.Types.V1.ErrorHandling.VimException.VimExceptionSeverity.Terminating,hostSystem, null, null, _client.ConnectionId);
         }

         // A missing config, network info or port list counts as an empty port list.
         var currentPorts = vsanSystem.Config == null || vsanSystem.Config.NetworkInfo == null || vsanSystem.Config.NetworkInfo.Port == null
            ? new EvteTo.Vim.VsanHostConfigInfoNetworkInfoPortConfig [0]
            : vsanSystem.Config.NetworkInfo.Port;

         List<EvteTo.Vim.VsanHostConfigInfoNetworkInfoPortConfig> newPorts;
         var existingPort = Array.Find(currentPorts, config => deviceName.Equals(config.Device, StringComparison.InvariantCulture));
         var vnicFoundAmongExistingPorts = existingPort != null;

         // There are four cases. Enabling a device already listed, or disabling one not listed,
         // does nothing. Otherwise the device is appended or removed. For example, ports [vmk1]
         // with vmk2 enabled gives [vmk1, vmk2].
         if (vsanTrafficEnabled)
         {
            if (vnicFoundAmongExistingPorts)
            {
               // no need to enable vsan traffic on virtual nic, which is found on the list of existing ports
               newPorts = null;
            }
            else
            {
               newPorts = new List<EvteTo.Vim.VsanHostConfigInfoNetworkInfoPortConfig>(currentPorts);
               newPorts.Add(new EvteTo.Vim.VsanHostConfigInfoNetworkInfoPortConfig() { Device = deviceName});
            }
         }
         else
         {
            if (vnicFoundAmongExistingPorts == false)
            {
               // virtual nic is not enabled for vsan traffic, no need to disable it on that nic
               newPorts = null;
            }
            else
            {
               newPorts = new List<EvteTo.Vim.VsanHostConfigInfoNetworkInfoPortConfig>(currentPorts);
               // Removes the entry that Array.Find returned above.
               newPorts.Remove(existingPort);
            }
         }

         if (newPorts != null)
         {
            // The update carries the whole new port list and no other config fields.
            EvteTo.Vim.VsanHostConfigInfo vsanHostConfigInfoUpdate = new EvteTo.Vim.VsanHostConfigInfo()
            {
               NetworkInfo = new EvteTo.Vim.VsanHostConfigInfoNetworkInfo()
               {
                  Port = newPorts.ToArray()
               }
            };

            vsanSystem.UpdateVsan( vsanHostConfigInfoUpdate );
         }
      }

   #endregion
   }
}
