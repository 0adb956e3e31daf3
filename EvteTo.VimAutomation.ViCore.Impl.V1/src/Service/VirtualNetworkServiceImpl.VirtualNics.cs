/*
 * Builds and applies host networking configuration through the server's managed-object API. It
 * turns caller parameters into HostVirtualNicSpec objects, finds physical and virtual NICs by
 * device name or port binding, reads and changes which service types a virtual NIC is selected
 * for, moves an adapter onto a distributed port group, and updates gateway routes and DNS. The
 * methods mostly follow one pattern: build a view on a managed object reference, fetch only the
 * properties needed through UpdateViewData or MoService, change a configuration object, then call
 * an update method on HostNetworkSystem or HostVirtualNicManager. Raw server failures are turned
 * into client exceptions through _client.ErrorService. SetVmHostNetwork runs the host-wide updates
 * in a fixed order and then reads the network back. The _client connection and its services are
 * the only shared state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking.Nic;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking.Nic;
using EvteTo.VimAutomation.ViCore.Util10;
using ExceptionHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class VirtualNetworkServiceImpl : VirtualNetworkService
   {
      #region helpers for NICs

      /// <summary>
      /// Builds a NIC spec in which each omitted setting falls back to oldSpec. The IPv4 address
      /// and subnet mask form a pair: if either is given, both must come from the arguments or from
      /// a static (non-DHCP) oldSpec, otherwise an InvalidArgument exception is thrown. For
      /// example, a new mask with a null ipAddress and an old static spec keeps the old address.
      /// Any non-null IPv6 argument also requires IPv6 to be enabled on the host and produces a
      /// complete add/remove address list.
      /// </summary>
      private Vim.HostVirtualNicSpec CreateHostVirtualNicSpec(string ipAddress,
         string subnetMask, bool useDhcp, string macAddress, int? mtu,
         bool? ipv6ThroughDhcp, bool? automaticIPv6, IEnumerable<string> ipv6,
         bool? ipv6Enabled, Vim.HostVirtualNicSpec oldSpec, string hostId, Vim.ManagedObjectReference networkSystemRef)
      {
         var hostVnicSpec = new Vim.HostVirtualNicSpec();
         Vim.HostIpConfig ipConfig = null;
         // ipConfig stays null unless an address, a mask or DHCP is requested, so the returned
         // spec has no IP section unless the IPv6 block below creates one.
         if (!string.IsNullOrEmpty(ipAddress) || !string.IsNullOrEmpty(subnetMask) || useDhcp)
         {
            ipConfig = new Vim.HostIpConfig();
            if (!string.IsNullOrEmpty(ipAddress) || !string.IsNullOrEmpty(subnetMask))
            {
               // An old DHCP configuration is never reused here, because it carries no static
               // address to fall back on.
               if (!string.IsNullOrEmpty(ipAddress))
               {
                  SharedParameterHelper.TryValidateIpAddress(ipAddress);
                  ipConfig.IpAddress = ipAddress;
               }
               else if (oldSpec != null && oldSpec.Ip != null && !oldSpec.Ip.Dhcp && !string.IsNullOrEmpty(oldSpec.Ip.IpAddress))
               {
                  ipConfig.IpAddress = oldSpec.Ip.IpAddress;
               }
               else
               {
                  throw ExceptionHelper.CreateClientSideException(
                                                "Client20_VirtualNetworkServiceImpl_CreateHostVirtualNicSpec_IpAddressRequired",
                                                ErrorCategory.InvalidArgument,
                                                null,
                                                null,
                                                typeof(VimException),
                                                ResourceHelper.ResourceService,
                                                _client.ConnectionId);
               }

               // The mask follows the same rule as the address: an explicit value is validated,
               // otherwise a static old mask is reused, otherwise the call fails.
               if (!string.IsNullOrEmpty(subnetMask))
               {
                  SharedParameterHelper.TryValidateSubnetMask(subnetMask);
                  ipConfig.SubnetMask = subnetMask;
               }
               else if (oldSpec != null && oldSpec.Ip != null && !oldSpec.Ip.Dhcp && !string.IsNullOrEmpty(oldSpec.Ip.SubnetMask))
               {
                  ipConfig.SubnetMask = oldSpec.Ip.SubnetMask;
               }
               else
               {
                  throw ExceptionHelper.CreateClientSideException(
                                                "Client20_VirtualNetworkServiceImpl_CreateHostVirtualNicSpec_SubnetMaskRequired",
                                                ErrorCategory.InvalidArgument,
                                                null,
                                                null,
                                                typeof(VimException),
                                                ResourceHelper.ResourceService,
                                                _client.ConnectionId);
               }
            }
            else if (useDhcp)
            {
               ipConfig.Dhcp = useDhcp;
            }
         }

         // Any non-null value enters this block, including ipv6Enabled set to false, so even
         // turning IPv6 off requires the host check to pass.
         if (ipv6ThroughDhcp != null || automaticIPv6 != null || ipv6 != null || ipv6Enabled != null)
         {

            if (!IsIPv6EnabledOnHost(hostId, networkSystemRef))
            {
               throw ExceptionHelper.CreateClientSideException(
                                             "Client20_VirtualNetworkServiceImpl_CreateHostVirtualNicSpec_IPv6NotEnabledOnHost",
                                             ErrorCategory.InvalidOperation,
                                             hostId,
                                             null,
                                             typeof(VimException),
                                             ResourceHelper.ResourceService,
                                             _client.ConnectionId);
            }

            Vim.HostIpConfigIpV6AddressConfiguration ipV6AddrCfg = new Vim.HostIpConfigIpV6AddressConfiguration();


            // Keys come from GetIPv6Address in lowercase "address/prefix" form, so duplicates in
            // ipv6 collapse to one entry and old addresses can be matched against new ones.
            Dictionary<string, Vim.HostIpConfigIpV6Address> v6Addresses =
               new Dictionary<string, Vim.HostIpConfigIpV6Address>();
            // When IPv6 is turned off, autoconfiguration and DHCPv6 are both disabled and the ipv6
            // list is ignored; the map stays empty, so every old manual address is marked for
            // removal below.
            if (ipv6Enabled != null && !(bool)ipv6Enabled)
            {
               ipV6AddrCfg.AutoConfigurationEnabled = false;
               ipV6AddrCfg.DhcpV6Enabled = false;
            }
            else
            {

               // When ipv6Enabled is null or true, the nullable flags are copied unchanged, so a
               // null argument passes null through to the spec.
               ipV6AddrCfg.DhcpV6Enabled = ipv6ThroughDhcp;
               ipV6AddrCfg.AutoConfigurationEnabled = automaticIPv6;

               if (ipv6 != null)
               {
                  foreach (string currentAddr in ipv6)
                  {
                     Vim.HostIpConfigIpV6Address currentV6Addr = new Vim.HostIpConfigIpV6Address();

                     // For example, "fe80::1/80" yields address "fe80::1" with prefix 80, while
                     // "2001:db8::5" has no slash and gets prefix 64. A prefix that is not numeric
                     // makes int.Parse throw, and any text after a second slash is ignored.
                     string[] currentV6AddrPair = currentAddr.Split(new char[] { '/' });
                     currentV6Addr.IpAddress = currentV6AddrPair[0];
                     currentV6Addr.PrefixLength = (currentV6AddrPair.Length > 1) ? int.Parse(currentV6AddrPair[1]) : 64;
                     currentV6Addr.Origin = MANUAL_IPv6_ADDRESS_TYPE;
                     currentV6Addr.Operation = "add";

                     v6Addresses[GetIPv6Address(currentV6Addr)] = currentV6Addr;
                  }
               }
            }
            
            // collect removed ipv6 config: no need to check, the server will tell us if something is wrong
            // don't mark as "removed" any IP addresses which are being added because that doesn't work
            if (oldSpec != null && oldSpec.Ip != null && oldSpec.Ip.IpV6Config != null && (oldSpec.Ip.IpV6Config.IpV6Address != null))
            {
               // Only addresses with the manual origin are considered, so addresses from DHCP or
               // autoconfiguration are left alone. An old address that is missing from the new set
               // is sent with operation "remove" and a cleared Lifetime. An old address that is
               // also being added is dropped from the map entirely, so it is neither re-added nor
               // removed.
               foreach (Vim.HostIpConfigIpV6Address currentOldAddress in oldSpec.Ip.IpV6Config.IpV6Address)
               {
                  if (currentOldAddress.Origin == MANUAL_IPv6_ADDRESS_TYPE)
                  {
                     if (!v6Addresses.ContainsKey(GetIPv6Address(currentOldAddress)))
                     {
                        currentOldAddress.Lifetime = null;
                        currentOldAddress.Operation = "remove";
                        v6Addresses[GetIPv6Address(currentOldAddress)] = currentOldAddress;

                     } else
                     {
                        v6Addresses.Remove(GetIPv6Address(currentOldAddress));
                     }
                  }
               }
            }

            {
               List<Vim.HostIpConfigIpV6Address> addressList = new List<Vim.HostIpConfigIpV6Address>(v6Addresses.Values);
               // The comparer puts every "remove" entry before every "add" entry. For x "remove"
               // it returns 0 if y is also "remove", else -1; for any other x it returns 0 if y is
               // "add", else 1. List.Sort is not stable, so order within each group can change.
               addressList.Sort(delegate(Vim.HostIpConfigIpV6Address x, Vim.HostIpConfigIpV6Address y)
               {
                  if (x.Operation == "remove") return (y.Operation == "remove") ? 0 : -1;

                  return (y.Operation == "add") ? 0 : 1;
               });

               // An empty list is sent as null rather than as an empty array.
               ipV6AddrCfg.IpV6Address = addressList.Count > 0 ? addressList.ToArray() : null;

               // An IPv6-only change still needs a HostIpConfig container, created here without
               // any IPv4 fields.
               if (ipConfig == null)
                  ipConfig = new Vim.HostIpConfig();
               ipConfig.IpV6Config = ipV6AddrCfg;
            }
         }

         hostVnicSpec.Ip = ipConfig;
         // Mac and Mtu take the argument if given, else the old spec's value, else null when there
         // is no oldSpec.
         hostVnicSpec.Mac = (macAddress != null) ? macAddress : ((oldSpec != null) ? oldSpec.Mac : null);
         hostVnicSpec.Mtu = (mtu != null) ? mtu : ((oldSpec != null) ? oldSpec.Mtu : null);
         return hostVnicSpec;
      }

      /// <summary>
      /// Normalises an address into the map key used above, for example "FE80::A" with prefix 64
      /// becomes "fe80::a/64", so case differences in hex digits do not create separate entries.
      /// </summary>
      private static string GetIPv6Address(Vim.HostIpConfigIpV6Address addr)
      {
         return (addr.IpAddress + '/' + addr.PrefixLength).ToLower();
      }

      /// <summary>
      /// Reads networkInfo.pnic from the network system and wraps the first NIC whose Device equals
      /// vnicDevice, using a case-sensitive comparison; returns null when nothing matches or the
      /// property is null.
      /// </summary>
      private PhysicalNicInterop GetPhysicalNic(string vmHostId, Vim.ManagedObjectReference networkSystemRef,
                                                string vnicDevice)
      {
         PhysicalNicInterop physicalNic = null;
         var pnics = (Vim.PhysicalNic[])_client.MoService.GetMoSingleProperty(networkSystemRef, "networkInfo.pnic");
         if (pnics != null)
         {
            foreach (var nic in pnics)
            {
               if (nic.Device.Equals(vnicDevice))
               {
                  physicalNic = new PhysicalNicImpl(nic, vmHostId, InteropHelper.ConvertToStringId(networkSystemRef), _client);
                  break;
               }
            }
         }
         return physicalNic;
      }

      /// <summary>
      /// Loads the host's full network info, which also yields the
      /// port-group-to-distributed-port-group map the wrappers need. VMkernel NICs are searched
      /// first; console NICs are checked only when no VMkernel NIC matched and the console list
      /// exists. Returns null if neither list contains the device.
      /// </summary>
      private HostVirtualNicInterop GetVirtualNic(string hostId, Vim.ManagedObjectReference networkSystemRef,
                                                  string vnicDevice)
      {
         HostVirtualNicInterop virtualNic = null;
         Dictionary<string, DistributedPortGroupImpl> pgToDvPg;
         var hostNetworkSystem = GetVMHostNetworkInfo(
            InteropHelper.ConvertToMoRef(hostId), out pgToDvPg);

         foreach (var nic in hostNetworkSystem.NetworkInfo.Vnic)
         {
            if (nic.Device == vnicDevice)
            {
               virtualNic = new HostVMKernelVirtualNicImpl(nic, hostId, InteropHelper.ConvertToStringId(networkSystemRef),
                                                           pgToDvPg, _client);
               break;
            }
         }

         if (virtualNic == null && hostNetworkSystem.NetworkInfo.ConsoleVnic != null)
         {
            // Not VMKernel nic, try finding Console nic
            foreach (var nic in hostNetworkSystem.NetworkInfo.ConsoleVnic)
            {
               if (nic.Device == vnicDevice)
               {
                  virtualNic = new HostConsoleVirtualNicImpl(nic, hostId, InteropHelper.ConvertToStringId(networkSystemRef),
                                                             pgToDvPg, _client);
                  break;
               }
            }
         }
         return virtualNic;
      }

      /// <summary>
      /// Returns the first VMkernel NIC bound where nicSpec points. With no distributed port in the
      /// spec, the standard port group name must match; otherwise switch UUID, port group key and
      /// port key must all be equal. The wrapper is built with a null port group map.
      /// </summary>
      private HostVirtualNicInterop GetVirtualNicByNicSpec(string hostId, Vim.ManagedObjectReference networkSystemRef, Vim.HostVirtualNicSpec nicSpec)
      {
         HostVirtualNicInterop virtualNic = null;
         var vnics = (Vim.HostVirtualNic[])_client.MoService.GetMoSingleProperty(networkSystemRef, "networkInfo.vnic");
         Predicate<Vim.HostVirtualNic> predicate = (nic) =>
         {
            if (nicSpec.DistributedVirtualPort == null)
            {
               return nic.Portgroup == nicSpec.Portgroup;
            }

            return nic.Spec.DistributedVirtualPort != null &&
                   nic.Spec.DistributedVirtualPort.SwitchUuid == nicSpec.DistributedVirtualPort.SwitchUuid &&
                   nic.Spec.DistributedVirtualPort.PortgroupKey == nicSpec.DistributedVirtualPort.PortgroupKey &&
                   nic.Spec.DistributedVirtualPort.PortKey == nicSpec.DistributedVirtualPort.PortKey;
         };
         foreach (var nic in vnics)
         {
            if (predicate(nic))
            {
               // We are only interested in VMKernel VirtualNics from  hostNetworkSystem.NetworkInfo.Vnic
               virtualNic = new HostVMKernelVirtualNicImpl(nic, hostId, InteropHelper.ConvertToStringId(networkSystemRef),
                                                           null, _client);
               break;
            }
         }
         return virtualNic;
      }


      /// <summary>
      /// The selected NIC reference is compared by suffix against virtualNic.Key, so a longer
      /// identifier that ends with the key counts as a match; a null or empty selection gives
      /// false.
      /// </summary>
      internal bool IsVirtualNicVMotionEnabled(Vim.HostVirtualNic virtualNic, string hostId)
      {
         bool isSetForVMotion = false;
         string vMotionSelectedNic = GetVMotionSelectedNic(GetVMotionSystemRefByHostId(hostId));
         if (!string.IsNullOrEmpty(vMotionSelectedNic))
         {
            isSetForVMotion = vMotionSelectedNic.EndsWith(virtualNic.Key);
         }
         return isSetForVMotion;
      }

      /// <summary>
      /// Returns a map from each NIC type to whether this NIC is selected for it. The result is
      /// null when the host properties cannot be read (the exception is swallowed) or when
      /// NetConfig is absent; SetVMHostVirtualNicType treats null as not supported. The management
      /// type is listed only when productLineId equals "embeddedEsx".
      /// </summary>
      internal Dictionary<Vim.HostVirtualNicManagerNicType, bool> GetVMHostVirtualNicSupportedTypes(string virtualNicKey, string hostId)
      {
         Vim.HostVirtualNicManagerInfo nicManInfo = null;
         Vim.VimClient client = _client.ConnectivityService.ViNetClient;
         Vim.HostSystem hostSystemView = new Vim.HostSystem(client, InteropHelper.ConvertToMoRef(hostId));
         try
         {
            hostSystemView.UpdateViewData(new string[] { "config.virtualNicManagerInfo", "config.product.productLineId" });
            nicManInfo = hostSystemView.Config.VirtualNicManagerInfo;
         }
         catch (Exception)
         {
         }
         Dictionary<Vim.HostVirtualNicManagerNicType, bool> nicTypeList = null;
         if (nicManInfo != null && nicManInfo.NetConfig != null)
         {
            nicTypeList = new Dictionary<Vim.HostVirtualNicManagerNicType, bool>();
            var isEmbeddedEsx = hostSystemView.Config.Product.ProductLineId == "embeddedEsx";
            // Every enum value starts as false, so types the server does not report stay listed as
            // not selected.
            foreach (Vim.HostVirtualNicManagerNicType nicType in Enum.GetValues(typeof(Vim.HostVirtualNicManagerNicType)))
            {
               // The nicTypeList is used to enable or disable VMKernel nics for the provided vnic(based on virtualNicKey). 
               // Since nicType Fault Tolerance can be enabled on other nics(VMKernel and Service Console), we can not ignore this one when displaying and setting nic types.
               if (isEmbeddedEsx || nicType != Vim.HostVirtualNicManagerNicType.management)
               {
                  nicTypeList.Add(nicType, false);
               }
            }
            // Check which nicTypes are supported by this vnic
            foreach (Vim.VirtualNicManagerNetConfig netConfig in nicManInfo.NetConfig)
            {
               if (netConfig.SelectedVnic != null)
               {
                  foreach (string nicTypeVnic in netConfig.SelectedVnic)
                  {
                     // Matching is by suffix on virtualNicKey, as in IsVirtualNicVMotionEnabled.
                     if (nicTypeVnic.EndsWith(virtualNicKey))
                     {
                        // The server's type string is mapped to the enum by name. Assigning
                        // through the indexer also adds a key that was filtered out above, so a
                        // selected management type still shows up as true.
                        nicTypeList[CommonUtil.ConvertEnumNameBased<Vim.HostVirtualNicManagerNicType>(netConfig.NicType)] = true;
                     }
                  }
               }
            }
         }
         return nicTypeList;
      }
      #endregion
      
      /// <summary>
      /// Applies a requested selection map to one NIC. It first checks that the host has a virtual
      /// NIC manager and reads the current selection, then selects each type marked true and
      /// deselects a type marked false only if it is currently selected. Types absent from
      /// nicTypeList are not changed. A failure on one type is reported through ProcessError and
      /// the loop continues with the remaining types.
      /// </summary>
      private void SetVMHostVirtualNicType(string hostId, string nicDeviceId, Dictionary<Vim.HostVirtualNicManagerNicType, bool> nicTypeList)
      {
         Vim.VimClient client = _client.ConnectivityService.ViNetClient;
         Vim.HostSystem hostSystem = new Vim.HostSystem(client, InteropHelper.ConvertToMoRef(hostId));
         try
         {
            // "name" is fetched only so the error messages can show the host name, with hostId as
            // the fallback.
            hostSystem.UpdateViewData(new string[] { "configManager.virtualNicManager", "name" });
         }
         catch (Exception e)
         {
            throw ExceptionHelper.CreateServerWrapperException(
               "Client20_VirtualNetworkServiceImpl_SetVMHostVirtualNicType_NotSupported",
               ErrorCategory.InvalidOperation,
               null,
               _client.ErrorService.ConvertRawServerException("Client20_VirtualNetworkServiceImpl_SetFaultToleranceLogging", e),
               typeof(NotSupported),
               ResourceHelper.ResourceService, 
               _client.ConnectionId,
               hostSystem.Name ?? hostId);
         }
         if (hostSystem.ConfigManager == null || hostSystem.ConfigManager.VirtualNicManager == null)
         {
            throw ExceptionHelper.CreateClientSideException(
               "Client20_VirtualNetworkServiceImpl_SetVMHostVirtualNicType_NotSupported",
               ErrorCategory.InvalidOperation,
               null,
               null,
               typeof(NotSupported),
               ResourceHelper.ResourceService, 
               _client.ConnectionId,
               hostSystem.Name ?? hostId);            
         }
         var virtualNicManager = new Vim.HostVirtualNicManager(client, hostSystem.ConfigManager.VirtualNicManager);
         // nicDeviceId is passed as the key, so the current selection is matched by suffix against
         // the device name.
         var allowedNicTypes = GetVMHostVirtualNicSupportedTypes(nicDeviceId, hostId);
         if (allowedNicTypes == null)
         {
            throw ExceptionHelper.CreateClientSideException(
               "Client20_VirtualNetworkServiceImpl_SetVMHostVirtualNicType_NotSupported",
               ErrorCategory.InvalidOperation,
               null,
               null,
               typeof(NotSupported),
               ResourceHelper.ResourceService, 
               _client.ConnectionId,
               hostSystem.Name ?? hostId);
         }
         foreach (KeyValuePair<Vim.HostVirtualNicManagerNicType, bool> nicType in nicTypeList)
         {
            try
            {
               if (nicType.Value)
               {
                  virtualNicManager.SelectVnicForNicType(nicType.Key.ToString(), nicDeviceId);
               }               
               else if (allowedNicTypes.ContainsKey(nicType.Key) && allowedNicTypes[nicType.Key])
               { // We can not deselect nicType unless it is selected before
                  virtualNicManager.DeselectVnicForNicType(nicType.Key.ToString(), nicDeviceId);
               }
            }
            catch (Exception e)
            {
               CoreServiceFactory.CoreService.ErrorService.ProcessError(ExceptionHelper.CreateServerWrapperException(
                  "Client20_VirtualNetworkServiceImpl_SetVMHostVirtualNicType_UnableToChangeVnicType",
                  ErrorCategory.InvalidOperation,
                  null,
                  _client.ErrorService.ConvertRawServerException("Client20_VirtualNetworkServiceImpl_SetVMHostVirtualNicType_UnableToChangeVnicType", e),
                  typeof(NotSupported),
                  ResourceHelper.ResourceService, 
                  _client.ConnectionId,
                  nicType.Key, hostSystem.Name ?? hostId));                     
            }
         }         
      }

      #region Interface Implementation

      /// <summary>
      /// Moves an existing virtual NIC onto a distributed port group and returns the NIC as read
      /// back from the host. It resolves the host's network system, reads the switch UUID, sends an
      /// edit spec that sets only DistributedVirtualPort, and applies it in modify mode.
      /// </summary>
      public HostNicInterop MoveVirtualNetworkAdapter(HostVirtualNicInterop virtualNic, VirtualPortGroupBase distributedPortGroup)
      {
         Vim.HostSystem hostView = new Vim.HostSystem(_client.ConnectivityService.ViNetClient,
                                                      InteropHelper.ConvertToMoRef(
											     				virtualNic.VMHostId));
		try
		{
			hostView.UpdateViewData(new string[] { "ConfigManager.NetworkSystem" });
		}
		catch (Exception ex)
		{
			throw _client.ErrorService.ConvertRawServerException("Client20_VirtualNetworkServiceImpl_AddVMHostNetworkAdapter_UpdateViewData", ex);
		}

         
         Vim.HostNetworkSystem hostNetworkSystem = new Vim.HostNetworkSystem(_client.ConnectivityService.ViNetClient,
                                                                             hostView.ConfigManager.NetworkSystem);
         Vim.DistributedVirtualSwitch dvSwitch = new Vim.EvtetoDistributedVirtualSwitch(_client.ConnectivityService.ViNetClient,
                                                                                        InteropHelper.ConvertToMoRef(
												       					distributedPortGroup.VirtualSwitch.Id));
		// The port connection identifies the switch by its UUID rather than by managed object
		// reference, so the UUID must be fetched first.
		dvSwitch.UpdateViewData(new string[] { "Uuid" });

         Vim.DistributedVirtualSwitchPortConnection dvConnection = new Vim.DistributedVirtualSwitchPortConnection();
         dvConnection.SwitchUuid = dvSwitch.Uuid;
         dvConnection.PortgroupKey = distributedPortGroup.Key;

         Vim.HostVirtualNicSpec nicSpec = new Vim.HostVirtualNicSpec();
         nicSpec.DistributedVirtualPort = dvConnection;

         Vim.HostVirtualNicConfig nicConfig = new Vim.HostVirtualNicConfig();
		 nicConfig.ChangeOperation = Vim.HostConfigChangeOperation.edit.ToString();
         nicConfig.Spec = nicSpec;
         nicConfig.Device = virtualNic.DeviceName;
         nicConfig.Portgroup = "";

         Vim.HostNetworkConfig network = new Vim.HostNetworkConfig();
         // The config goes into the console list or the VMkernel list depending on the NIC's
         // concrete type; any other type leaves both lists null, so the update carries no NIC
         // change.
         if (virtualNic is HostConsoleVirtualNicImpl)
         {
            network.ConsoleVnic = new Vim.HostVirtualNicConfig[] { nicConfig };
         }
         else if (virtualNic is HostVMKernelVirtualNicImpl)
         {
            network.Vnic = new Vim.HostVirtualNicConfig[] { nicConfig };
         }

         try
         {
            // Perform the network move changes.                     
			hostNetworkSystem.UpdateNetworkConfig(network, Vim.HostConfigChangeMode.modify.ToString());
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VirtualNetworkServiceImpl_AddVMHostNetworkAdapter_VIError", ex);
         }

         // Return the updated HostVirtualNic object...
         return GetVMHostNetworkAdapter(virtualNic.VMHostId, false, true, true, null, new string[] { virtualNic.Id })[0];
      }

      public VMHostNetworkInfoInterop GetVmHostNetwork(VMHostInterop host)
      {
         return GetVmHostNetwork(host.Id);
      }

      /// <summary>
      /// Casts network to VMHostNetworkInfoImpl to get the network system id. It then applies the
      /// host IPv6 setting, console routes, VMkernel routes and DNS, in that order, and returns a
      /// fresh read of the network. Each helper makes no server call when all of its arguments are
      /// null.
      /// </summary>
      public VMHostNetworkInfoInterop SetVmHostNetwork(VMHostNetworkInfoInterop network, string consoleGatewayDevice, string consoleGateway, string vmKernelGateway, 
         string vmKernelGatewayDevice, string domainName, string hostName, bool? dnsFromDhcp, string dnsDhcpAdapter, 
         string[] dnsAddress, string[] searchDomain, bool? ipv6Enabled, string consoleV6Gateway, string consoleV6GatewayDevice, string vmKernelV6Gateway, string vmKernelV6GatewayDevice)
      {
         Vim.ManagedObjectReference networkSystemRef = InteropHelper.ConvertToMoRef(((VMHostNetworkInfoImpl)network).NetworkSystemId);

         UpdateHostNetworkConfig(networkSystemRef, ipv6Enabled);
         UpdateConsoleIpRouteConfig(network.VMHostId, networkSystemRef, consoleGateway, consoleGatewayDevice, consoleV6Gateway, consoleV6GatewayDevice);
         UpdateIpRouteConfig(network.VMHostId, networkSystemRef, vmKernelGateway, vmKernelGatewayDevice, vmKernelV6Gateway, vmKernelV6GatewayDevice);
         UpdateDnsConfig(networkSystemRef, dnsFromDhcp, dnsDhcpAdapter, hostName, domainName, dnsAddress, searchDomain);

         return GetVmHostNetwork(network.VMHostId);
      }

      #endregion

      #region consolidating methods

      /// <summary>
      /// Returns null when GetVMHostNetworkInfo yields no network system; otherwise wraps its
      /// network info together with the port group map.
      /// </summary>
      private VMHostNetworkInfoInterop GetVmHostNetwork(string hostId)
      {
         Dictionary<string, DistributedPortGroupImpl> pgToDvPg;
         Vim.HostNetworkSystem hostNetworkSystem = GetVMHostNetworkInfo(
            InteropHelper.ConvertToMoRef(hostId), out pgToDvPg);

         VMHostNetworkInfoInterop vmHostNetworkInfo = null;
         if (hostNetworkSystem != null)
         {
            vmHostNetworkInfo = CreateVmHostNetworkInfo(hostId, InteropHelper.ConvertToStringId(hostNetworkSystem.MoRef),
                                                        hostNetworkSystem.NetworkInfo, pgToDvPg);
         }

         return vmHostNetworkInfo;
      }
      #endregion

      #region misc methods

      /// <summary>
      /// Performs a read-modify-write of the VMkernel route configuration. A null argument keeps
      /// the host's current value, while an empty string overwrites it. A missing route config is
      /// replaced by an empty one before the changes are applied.
      /// </summary>
      private void UpdateIpRouteConfig(string vmHostId, Vim.ManagedObjectReference networkSystemRef, string vmKernelGateway, string vmKernelGatewayDevice, string vmKernelV6Gateway, string vmKernelV6GatewayDevice)
      {
         if (vmKernelGateway != null || vmKernelGatewayDevice != null || vmKernelV6Gateway != null || vmKernelV6GatewayDevice != null)
         {
            Vim.VimClient vimClient = _client.ConnectivityService.ViNetClient;
            Vim.HostSystem hostView = new Vim.HostSystem(vimClient, InteropHelper.ConvertToMoRef(vmHostId));
            try
            {
               hostView.UpdateViewData(new string[] {"config.network"});
            }
            catch (Exception ex)
            {
               throw _client.ErrorService.ConvertRawServerException("Client20_VirtualNetworkServiceImpl_UpdateConsoleIpRouteConfig_UpdateViewData_VIError", ex);
            }

            Vim.HostIpRouteConfig hostIpRouteConfig = hostView.Config.Network.IpRouteConfig;
            if (hostIpRouteConfig == null)
            {
               hostIpRouteConfig = new Vim.HostIpRouteConfig();
            }
            
            // check the host version if attempting to update ipv6 gw/gw device
            if (vmKernelV6Gateway != null || vmKernelV6GatewayDevice != null)
            {
               // Asks the connectivity service to validate API version 4.0 before any IPv6 gateway
               // field is changed; IPv4-only updates skip this check.
               _client.ConnectivityService.TryValidateApiVersionSupported(4, 0);
            }

            hostIpRouteConfig.DefaultGateway = vmKernelGateway ?? hostIpRouteConfig.DefaultGateway;
            hostIpRouteConfig.GatewayDevice = vmKernelGatewayDevice ?? hostIpRouteConfig.GatewayDevice;
            hostIpRouteConfig.IpV6DefaultGateway = vmKernelV6Gateway ?? hostIpRouteConfig.IpV6DefaultGateway;
            hostIpRouteConfig.IpV6GatewayDevice = vmKernelV6GatewayDevice ?? hostIpRouteConfig.IpV6GatewayDevice;

            try
            {
               Vim.HostNetworkSystem network = new Vim.HostNetworkSystem(vimClient, networkSystemRef);
               network.UpdateIpRouteConfig(hostIpRouteConfig);
            }
            catch (Exception ex)
            {
               throw _client.ErrorService.ConvertRawServerException("Client20_VirtualNetworkServiceImpl_UpdateIpRouteConfig_ViError", ex);
            }
         }
      }
       
       /// <summary>
       /// Mirrors UpdateIpRouteConfig for the console route configuration, with the same
       /// null-keeps-current rule and the same version check for IPv6 fields.
       /// </summary>
       private void UpdateConsoleIpRouteConfig(string vmHostId, Vim.ManagedObjectReference networkSystemRef, string consoleGateway, string consoleGatewayDevice, string consoleV6Gateway, string consoleV6GatewayDevice)
       {
           if (consoleGateway != null || consoleGatewayDevice != null || consoleV6Gateway != null || consoleV6GatewayDevice != null)
           {
               Vim.VimClient vimClient = _client.ConnectivityService.ViNetClient;
               Vim.HostSystem hostView = new Vim.HostSystem(vimClient, InteropHelper.ConvertToMoRef(vmHostId));
               try
               {
                   hostView.UpdateViewData(new string[] { "config.network" });
               }
               catch (Exception ex)
               {
                   throw _client.ErrorService.ConvertRawServerException(
						"Client20_VirtualNetworkServiceImpl_UpdateConsoleIpRouteConfig_UpdateViewData_VIError", ex);
               }

               Vim.HostIpRouteConfig consoleIpRouteConfig = hostView.Config.Network.ConsoleIpRouteConfig;
               if (consoleIpRouteConfig == null)
               {
                   consoleIpRouteConfig = new Vim.HostIpRouteConfig();
               }

               // check the host version if attempting to update ipv6 gw/gw device
               if (consoleV6Gateway != null || consoleV6GatewayDevice != null)
               {
                  _client.ConnectivityService.TryValidateApiVersionSupported(4, 0);
               }

               consoleIpRouteConfig.DefaultGateway = consoleGateway ?? consoleIpRouteConfig.DefaultGateway;
               consoleIpRouteConfig.GatewayDevice = consoleGatewayDevice ?? consoleIpRouteConfig.GatewayDevice;
               consoleIpRouteConfig.IpV6DefaultGateway = consoleV6Gateway ?? consoleIpRouteConfig.IpV6DefaultGateway;
               consoleIpRouteConfig.IpV6GatewayDevice = consoleV6GatewayDevice ?? consoleIpRouteConfig.IpV6GatewayDevice;

               // serialization bug temporary workaround: serialize as null instead of empty string
               if (consoleIpRouteConfig.IpV6GatewayDevice == "")
                   consoleIpRouteConfig.IpV6GatewayDevice = null;

               try
               {
                   Vim.HostNetworkSystem network = new Vim.HostNetworkSystem(vimClient, networkSystemRef);
                   network.UpdateConsoleIpRouteConfig(consoleIpRouteConfig);
               }
               catch (Exception ex)
               {
                   throw _client.ErrorService.ConvertRawServerException(
                      "Client20_VirtualNetworkServiceImpl_UpdateConsoleIpRouteConfig_UpdateViewData_VIError", ex);
               }
           }
       }

      /// <summary>
      /// Applies only the DNS arguments that are not null onto the current dnsConfig and writes it
      /// back in one UpdateDnsConfig call. The arrays replace the whole address or search list, so
      /// an empty array clears that list.
      /// </summary>
      private void UpdateDnsConfig(Vim.ManagedObjectReference networkSystemRef, bool? dnsFromDhcp, string dnsDhcpAdapter, string hostName, string domainName, string[] dnsAddress, string[] searchDomain)
      {
         if (dnsFromDhcp != null || dnsDhcpAdapter != null || hostName != null || domainName != null || dnsAddress != null || searchDomain != null)
         {
            // retrieve dnsConfig part of systemProperty of virtualNetworkSystem
            Vim.HostDnsConfig hostDnsConfig = _client.MoService.GetMoPropertyList(networkSystemRef, "HostNetworkSystem",
                  new string[] { "dnsConfig" })[0].PropSet[0].Val as Vim.HostDnsConfig;
            if (hostDnsConfig == null)
            {
               hostDnsConfig = new Vim.HostDnsConfig();
            }

            if (dnsFromDhcp != null)
            {
               hostDnsConfig.Dhcp = (bool)dnsFromDhcp;
            }

            if (dnsDhcpAdapter != null)
            {
               hostDnsConfig.VirtualNicDevice = dnsDhcpAdapter;
            }

            if (hostName != null)
            {
               hostDnsConfig.HostName = hostName;
            }

            if (domainName != null)
            {
               hostDnsConfig.DomainName = domainName;
            }

            if (dnsAddress != null)
            {
               hostDnsConfig.Address = dnsAddress;
            }

            if (searchDomain != null)
            {
               hostDnsConfig.SearchDomain = searchDomain;
            }

            try
            {
               Vim.HostNetworkSystem network = new Vim.HostNetworkSystem(_client.ConnectivityService.ViNetClient, networkSystemRef);
               network.UpdateDnsConfig(hostDnsConfig);
            }
            catch (Exception ex)
            {
               throw _client.ErrorService.ConvertRawServerException("Client20_VirtualNetworkServiceImpl_UpdateDnsConfig_ViError", ex);
            }
         }
      }
      #endregion
   }
}
