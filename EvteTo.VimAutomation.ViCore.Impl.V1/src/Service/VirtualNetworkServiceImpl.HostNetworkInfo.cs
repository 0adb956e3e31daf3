/*
 * Reads a host's network configuration and turns it into the module's own objects, looks up a
 * host's network and vMotion system references, and edits standard virtual switches.
 * CreateVmHostNetworkInfo passes one HostNetworkInfo snapshot through the per-collection list
 * builders and packs the results, plus gateway and DNS values, into a single
 * VMHostNetworkInfoImpl. The lookup helpers query managed-object properties through _client and
 * turn references into string ids and back. AddVirtualSwitchPhysicalNetworkAdapter loads fresh
 * network info, gathers proxy-switch, virtual-switch and host-virtual-nic edits into one
 * HostNetworkConfig, and sends it to the host network system in a single update. All server access
 * goes through the shared _client connection.
 */
namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   using System;
   using System.Linq;
   using System.Collections;
   using System.Collections.Generic;
   using EvteTo.VimAutomation.ViCore.Interop.V1;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
   using EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking;
   using EvteTo.VimAutomation.ViCore.Impl.Resources;
   using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking.Nic;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
   using Impl;
   using EvteTo.VimAutomation.Sdk.Util10;
   using EvteTo.VimAutomation.Sdk.Types.V1;
   using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
   using EvteTo.VimAutomation.Sdk.Interop.V1;
   using ViCore.Impl.V1.Inventory;
   using EvteTo.Vim;
   using VimAutomation.Sdk.Util10.ErrorHandling;
   using ViCore.Util10;
   using MoHelper = ViCore.Util10.MoHelper;
   using ExceptionHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper;
   using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException;

   public partial class VirtualNetworkServiceImpl : VirtualNetworkService
   {
      #region Private methods

      /// <summary>
      /// Extracts the policy settings from a HostNicTeamingPolicy object.
      /// </summary>
      /// <param name="virtualSwitch">The virtual switch on which policy to be applied.</param>
      /// <param name="nicTeamingPolicy">The HostNicTeamingPolicy object.</param>
      /// <param name="loadBalancingPolicy">The extracted <see cref="LoadBalancingPolicy"/>.</param>
      /// <param name="failoverDetectionPolicy">The extracted <see cref="NetworkFailoverDetectionPolicy"/>.</param>
      /// <param name="unused">The extracted unused adapters.</param>
      /// <exception cref="ArgumentException">
      /// If an invalid load balancing policy is detected in the HostNicTeamingPolicy object.
      /// </exception>
      private static void ExtractPolicySettings(
         VirtualSwitchInterop virtualSwitch,
         HostNicTeamingPolicy nicTeamingPolicy,
         out LoadBalancingPolicy loadBalancingPolicy,
         out NetworkFailoverDetectionPolicy failoverDetectionPolicy,
         out string[] unused)
      {
         // Extract load balancing policy
         switch (nicTeamingPolicy.Policy.ToLower())
         {
            // The policy string is lowercased before matching, so a value such as "LoadBalance_IP"
            // reaches this case just as "loadbalance_ip" does.
            case "loadbalance_ip":
               loadBalancingPolicy = LoadBalancingPolicy.LoadBalanceIP;
               break;

            case "loadbalance_srcmac":
               loadBalancingPolicy = LoadBalancingPolicy.LoadBalanceSourceMac;
               break;

            case "loadbalance_srcid":
               loadBalancingPolicy = LoadBalancingPolicy.LoadBalanceSourcePort;
               break;

            case "failover_explicit":
               loadBalancingPolicy = LoadBalancingPolicy.ExplicitFailover;
               break;

            // Any policy string outside the four known names stops extraction here, before the
            // failover and unused-adapter outputs are set; callers get the exception and no
            // partial result.
            default:
               throw new ArgumentException("Unknown LoadBalancingPolicy: " + nicTeamingPolicy.Policy);
         }

         // Extract network failover detection policy
         if (nicTeamingPolicy.FailureCriteria.CheckBeacon != null && (bool)nicTeamingPolicy.FailureCriteria.CheckBeacon)
            failoverDetectionPolicy = NetworkFailoverDetectionPolicy.BeaconProbing;
         else
            failoverDetectionPolicy = NetworkFailoverDetectionPolicy.LinkStatusOnly;

         // Extract unused adapters
         List<string> unusedNics = new List<string>();

         // A switch with no uplinks skips the subtraction, and the method reports no unused
         // adapters at all.
         if (virtualSwitch.Nic != null)
         {
            // All VMNics of the virtual switch are unused at this stage.
            unusedNics.AddRange(virtualSwitch.Nic);

            // Remove the nics that are fed to the active and stanby fields - they are used.
            if (nicTeamingPolicy.NicOrder.ActiveNic != null)
            {
               // List.Remove drops only the first matching name and ignores names that are not in
               // the list, so an active nic that is not on the switch does nothing.
               foreach (string activenicname in nicTeamingPolicy.NicOrder.ActiveNic)
                  unusedNics.Remove(activenicname);
            }

            // Standby nics count as used too; only adapters in neither the active nor the standby
            // order stay in the list.
            if (nicTeamingPolicy.NicOrder.StandbyNic != null)
            {
               foreach (string standbynicname in nicTeamingPolicy.NicOrder.StandbyNic)
                  unusedNics.Remove(standbynicname);
            }
         }

         // Example: switch nics vmnic0, vmnic1, vmnic2 with active vmnic0 and standby vmnic1
         // leaves ["vmnic2"]; if every nic is active or standby, the output is null rather than an
         // empty array.
         unused = unusedNics.Count > 0 ? unusedNics.ToArray() : null;
      }

      /// <summary>
      /// Reports whether IPv6 is turned on for the host, using the given network system reference,
      /// and rejects hosts below version 4.0 before making any server call.
      /// </summary>
      private bool IsIPv6EnabledOnHost(string hostId, ManagedObjectReference networkSystemRef)
      {
         bool ipv6Enabled = false;

         // The version check throws a client-side InvalidOperation error, so older hosts never
         // reach the property read below.
         if (!_client.ComputeResourceService.IsVMHostVersionSupported(hostId, 4, 0))
         {
            throw ExceptionHelper.CreateClientSideException("Client20_VirtualNetworkServiceImpl_IsIPv6EnabledOnHost_OldApiVersion",
                                                            ErrorCategory.InvalidOperation, null, null, typeof(VimException),
                                                            ResourceHelper.ResourceService, _client.ConnectionId);
         }

         var connectivityVimClient = _client.ConnectivityService.ViNetClient;
         // A new HostNetworkSystem view is bound to the given reference on the shared connection;
         // it holds no data until UpdateViewData fills the requested property.
         var hostNetworkSystem = new HostNetworkSystem(connectivityVimClient, networkSystemRef);

         try
         {
            // Only the "networkInfo" property is fetched, which is all the IpV6Enabled read needs.
            hostNetworkSystem.UpdateViewData("networkInfo");
            bool? v6Enabled = hostNetworkSystem.NetworkInfo.IpV6Enabled;
            // A null IpV6Enabled counts as false, so the result is true only when the server
            // reports the flag as set.
            ipv6Enabled = v6Enabled.GetValueOrDefault() && v6Enabled.HasValue;
         }
         catch (Exception)
         {
            // Any failure while reading the property, such as a server or connection error, is
            // reported as IPv6 disabled instead of thrown.
            ipv6Enabled = false;
         }

         return ipv6Enabled;
      }

      #endregion

      #region Private methods

      /// <summary>
      /// Creates VMHostNetworkInfo object using the data in the input parameters.
      /// </summary>
      /// <param name="hostId">Parent host id.</param>
      /// <param name="hostNetworkSystemId">Host network system id.</param>
      /// <param name="hostNetworkInfo">HostNetworkInfo object containing the host's network info.</param>
      /// <param name="dvPortgroupList">List of distributed portgroups to which the host is connected.</param>
      /// <returns>VMHostNetworkInfo object.</returns>
      internal VMHostNetworkInfoInterop CreateVmHostNetworkInfo(string hostId, string hostNetworkSystemId,
                                                                HostNetworkInfo hostNetworkInfo,
                                                                Dictionary<string, DistributedPortGroupImpl> dvPortgroupList)
      {
         // Null as the id filter makes GetHostPhysicalNicList keep every physical nic on the host.
         List<PhysicalNicInterop> physicalNicList = GetHostPhysicalNicList(hostId, hostNetworkSystemId, hostNetworkInfo,
                                                                           null);
         // Console and VMkernel nics get the distributed portgroup dictionary so their wrappers
         // can resolve distributed portgroups; physical nics and switches are built without it.
         List<HostVirtualNicInterop> consolenicList = GetHostConsoleNicList(hostId, hostNetworkSystemId,
                                                                            hostNetworkInfo, dvPortgroupList);
         List<HostVirtualNicInterop> vmkernelNicList = GetHostVmKernelNicList(hostId, hostNetworkSystemId,
                                                                              hostNetworkInfo, dvPortgroupList);
         List<VirtualSwitchInterop> vSwitchList = GetHostVirtualSwitchList(hostId, hostNetworkSystemId, hostNetworkInfo);

         // The uid is built by appending the host's relative name to the connection id, so the
         // same host seen through two connections gets two distinct uids.
         string uid = DistinguishedName.AppendRdn(_client.ConnectionId, VMHostImpl.ClassInfo.TypeName, hostId);

         // ConsoleIpRouteConfig may be null, and then every console gateway value, IPv4 and IPv6
         // alike, becomes null instead of failing.
         string consoleDefaultGateway = hostNetworkInfo.ConsoleIpRouteConfig == null ? null :
                                        hostNetworkInfo.ConsoleIpRouteConfig.DefaultGateway;
         // IpRouteConfig and DnsConfig are read directly, with no null check, unlike the console
         // route config.
         string vmKernelDefaultGateway = hostNetworkInfo.IpRouteConfig.DefaultGateway;

         string vmKernelGatewayDevice = hostNetworkInfo.IpRouteConfig.GatewayDevice;
         string consoleGatewayDevice = hostNetworkInfo.ConsoleIpRouteConfig == null ? null :
                                       hostNetworkInfo.ConsoleIpRouteConfig.GatewayDevice;
         string[] addresses = hostNetworkInfo.DnsConfig.Address;
         bool dhcp = hostNetworkInfo.DnsConfig.Dhcp;
         string vNicDevice = hostNetworkInfo.DnsConfig.VirtualNicDevice;
         string domainName = hostNetworkInfo.DnsConfig.DomainName;
         string hostName = hostNetworkInfo.DnsConfig.HostName;
         string[] searchDomains = hostNetworkInfo.DnsConfig.SearchDomain;
         // The lists are turned into arrays because the constructor takes arrays; an empty list
         // gives an empty array, not null.
         VirtualSwitchInterop[] vswitches = vSwitchList.ToArray();
         PhysicalNicInterop[] physicalNic = physicalNicList.ToArray();
         HostVirtualNicInterop[] consoleNics = consolenicList.ToArray();
         HostVirtualNicInterop[] vmKernelNics = vmkernelNicList.ToArray();
         // The IPv6 flag stays nullable here, so the result can tell "not reported" apart from
         // false, unlike IsIPv6EnabledOnHost.
         bool? ipV6Enabled = hostNetworkInfo.IpV6Enabled;
         string v6ConsoleDefaultGateway = hostNetworkInfo.ConsoleIpRouteConfig == null ? null :
                                          hostNetworkInfo.ConsoleIpRouteConfig.IpV6DefaultGateway;
         string v6ConsoleGatewayDevice = hostNetworkInfo.ConsoleIpRouteConfig == null ? null :
                                         hostNetworkInfo.ConsoleIpRouteConfig.IpV6GatewayDevice;
         string v6VmKernelDefaultGateway = hostNetworkInfo.IpRouteConfig.IpV6DefaultGateway;
         string v6VmKernelGatewayDevice = hostNetworkInfo.IpRouteConfig.IpV6GatewayDevice;

         // The raw hostNetworkInfo and _client are handed over together with the extracted values,
         // so the result object keeps both the flattened fields and the source snapshot.
         return new VMHostNetworkInfoImpl(hostId, uid,
                                          consoleDefaultGateway, vmKernelDefaultGateway,
                                          vmKernelGatewayDevice, consoleGatewayDevice,
                                          addresses, dhcp, vNicDevice, domainName,
                                          hostName, searchDomains, vswitches,
                                          physicalNic, consoleNics, vmKernelNics,
                                          hostNetworkSystemId, ipV6Enabled, v6ConsoleDefaultGateway,
                                          v6ConsoleGatewayDevice, v6VmKernelDefaultGateway, v6VmKernelGatewayDevice,
                                          _client, hostNetworkInfo);
      }

      /// <summary>
      /// Returns the list of virtual switches based on the virtualSwitchInfo.
      /// </summary>
      /// <param name="hostId">Parent host id.</param>
      /// <param name="networkSystemId">Parent host network system id.</param>
      /// <param name="hostNetworkInfo">HostNetworkInfo object containing the host's network info.</param>
      /// <returns>The list of virtual switches.</returns>
      private List<VirtualSwitchInterop> GetHostVirtualSwitchList(string hostId, string networkSystemId, HostNetworkInfo hostNetworkInfo)
      {
         List<VirtualSwitchInterop> virtualSwitchList = new List<VirtualSwitchInterop>();

         // A null Vswitch array gives an empty list, so callers can always iterate the result.
         if (hostNetworkInfo.Vswitch != null)
         {
            foreach (HostVirtualSwitch singleVirtualSwitch in hostNetworkInfo.Vswitch)
            {
               // Each switch is wrapped by InitVirtualSwitch with the network system and host ids,
               // keeping the host's order.
               virtualSwitchList.Add(InitVirtualSwitch(singleVirtualSwitch, networkSystemId, hostId));
            }
         }

         return virtualSwitchList;
      }

      /// <summary>
      /// Returns the list of the host physical nics.
      /// </summary>
      /// <param name="hostId">Parent host id.</param>
      /// <param name="hostNetworkSystemId">Host network system id.</param>
      /// <param name="hostNetworkInfo">HostNetworkInfo object containing the host's network info.</param>
      /// <param name="idFilter">Array of ids filter.</param>
      /// <returns></returns>
      private List<PhysicalNicInterop> GetHostPhysicalNicList(string hostId, string hostNetworkSystemId,
                                                              HostNetworkInfo hostNetworkInfo, string[] idFilter)
      {
         List<PhysicalNicInterop> physicalNicList = new List<PhysicalNicInterop>();

         if (hostNetworkInfo.Pnic != null)
         {
            foreach (PhysicalNic singlePhysicalNic in hostNetworkInfo.Pnic)
            {
               // A null filter accepts all nics; otherwise a nic is kept only when its Key appears
               // in idFilter, checked by exact string equality.
               if (idFilter == null || Array.IndexOf(idFilter, singlePhysicalNic.Key) != -1)
               {
                  // Every wrapper gets the host id, network system id and client so later
                  // operations on the nic can find their way back to the host.
                  physicalNicList.Add(new PhysicalNicImpl(singlePhysicalNic, hostId, hostNetworkSystemId, _client));
               }
            }
         }

         return physicalNicList;
      }

      /// <summary>
      /// Returns the list of host console nics.
      /// </summary>
      /// <param name="hostId">Parent host id.</param>
      /// <param name="hostNetworkSystemId">Host network system id.</param>
      /// <param name="hostNetworkInfo">HostNetworkInfo object containing the host's network info.</param>
      /// <param name="dvPortgroupList">List of distributed portgroups to which the host is connected.</param>
      /// <returns></returns>
      private List<HostVirtualNicInterop> GetHostConsoleNicList(string hostId, string hostNetworkSystemId,
                                                                HostNetworkInfo hostNetworkInfo,
                                                                Dictionary<string, DistributedPortGroupImpl> dvPortgroupList)
      {
         List<HostVirtualNicInterop> consoleNicList = new List<HostVirtualNicInterop>();

         // Hosts that report no console nics leave ConsoleVnic null, and the method then returns
         // an empty list.
         if (hostNetworkInfo.ConsoleVnic != null)
         {
            foreach (HostVirtualNic singleHostVirtualNic in hostNetworkInfo.ConsoleVnic)
            {
               // Console nics use the console wrapper type; later code, such as
               // GetNicConfigsForVNicMigration, tells the two nic kinds apart by this type.
               consoleNicList.Add(new HostConsoleVirtualNicImpl(singleHostVirtualNic, hostId, hostNetworkSystemId, dvPortgroupList, _client));
            }
         }
         return consoleNicList;
      }

      /// <summary>
      /// Returns the list of host vmkernel nics.
      /// </summary>
      /// <param name="hostId">Parent host id.</param>
      /// <param name="hostNetworkSystemId">Host network system id.</param>
      /// <param name="hostNetworkInfo">HostNetworkInfo object containing the host's network info.</param>
      /// <param name="dvPortgroupList">List of distributed portgroups to which the host is connected.</param>
      /// <returns></returns>
      private List<HostVirtualNicInterop> GetHostVmKernelNicList(string hostId, string hostNetworkSystemId,
                                                                 HostNetworkInfo hostNetworkInfo,
                                                                 Dictionary<string, DistributedPortGroupImpl> dvPortgroupList)
      {
         List<HostVirtualNicInterop> vmKernelNicList = new List<HostVirtualNicInterop>();

         // Vnic holds the VMkernel nics; a null array gives an empty list.
         if (hostNetworkInfo.Vnic != null)
         {
            foreach (HostVirtualNic singleHostVirtualNic in hostNetworkInfo.Vnic)
            {
               // Each VMkernel nic gets the distributed portgroup dictionary so its wrapper can
               // resolve a distributed portgroup.
               vmKernelNicList.Add(new HostVMKernelVirtualNicImpl(singleHostVirtualNic, hostId, hostNetworkSystemId, dvPortgroupList, _client));
            }
         }
         return vmKernelNicList;
      }

      /// <summary>
      /// Gets the network system reference for the given host.
      /// </summary>
      /// <param name="hostId">The host identificator.</param>
      /// <returns>The network system reference or exception if not found.</returns>
      private ManagedObjectReference GetNetworkSystemRefByHostId(string hostId)
      {
         ManagedObjectReference networkSystemRef = null;
         // The id comes from the host's configManager.networkSystem property; null means the
         // server returned no such property.
         string networkSystemId = GetNetworkSystemIdByHostId(hostId);
         if (networkSystemId != null)
            networkSystemRef = InteropHelper.ConvertToMoRef(networkSystemId);
         else
         {
            // A host without a resolvable network system gives an ObjectNotFound error naming the
            // host id, so callers never get a null reference from this method.
            throw ExceptionHelper.CreateClientSideException("ViCore_VirtualNetworkServiceImpl_GetNetworkSystemRefByHostId_NetworkSystemNotFound",
                                                            ErrorCategory.ObjectNotFound, hostId, null,
                                                            typeof(VimException), ResourceHelper.ResourceService,
                                                            _client.ConnectionId, new object[] { hostId });
         }
         return networkSystemRef;
      }

      /// <summary>
      /// Gets the host network system id for the given host.
      /// </summary>
      /// <param name="hostId">The host identificator.</param>
      /// <returns>The the host network system id</returns>
      private string GetNetworkSystemIdByHostId(string hostId)
      {
         // Only one property is requested, so a non-empty result carries the network system
         // reference as the first value of the first object.
         ObjectContent[] retval = _client.MoService.GetMoPropertyList(InteropHelper.ConvertToMoRef(hostId), VMHostImpl.ClassInfo.TypeName, new string[] { "configManager.networkSystem" });

         string stringId = null;
         // Every level is checked before indexing, so an empty or missing answer gives null
         // instead of an index error.
         if (retval != null && retval.Length > 0 && retval[0].PropSet != null && retval[0].PropSet.Length > 0)
            stringId = InteropHelper.ConvertToStringId((ManagedObjectReference)retval[0].PropSet[0].Val);

         return stringId;
      }

      private string GetVMotionSelectedNic(ManagedObjectReference vMotionSystemRef)
      {
         string selectedNic = null;
         // The vMotion system is queried for netConfig.selectedVnic, the device name of the nic
         // currently chosen for vMotion, read with the same first-object, first-property pattern
         // as above.
         ObjectContent[] retval = _client.MoService.GetMoPropertyList(vMotionSystemRef, "HostVMotionSystem", new string[] { "netConfig.selectedVnic" });
         if (retval != null && retval.Length > 0 && retval[0].PropSet != null && retval[0].PropSet.Length > 0)
            selectedNic = (string)retval[0].PropSet[0].Val;
         return selectedNic;
      }

      private ManagedObjectReference GetVMotionSystemRefByHostId(string hostId)
      {
         // The host's configManager.vmotionSystem property is cast straight to a reference, with
         // no null handling.
         return (ManagedObjectReference)_client.MoService.GetMoSingleProperty(InteropHelper.ConvertToMoRef(hostId), "configManager.vmotionSystem");
      }

      /// <summary>
      /// Selects the nic for VMotion by the specified device id.
      /// </summary>
      private void SelectVMotionNic(string hostId, string nicDeviceId, bool selected)
      {
         // The vMotion system view is bound to the reference found for the host on the shared
         // connection.
         var vMotionSys = new HostVMotionSystem(_client.ConnectivityService.ViNetClient, GetVMotionSystemRefByHostId(hostId));

         if (selected)
         {
            // The nic is selected first; the advanced-setting check below runs only afterwards, so
            // a disabled-migration warning never undoes the selection.
            vMotionSys.SelectVnic(nicDeviceId);

            // Only Migrate.Enabled is requested, so the returned table holds at most that one key.
            Hashtable advancedSettings = _client.SystemManagementService.GetVmHostAdvancedConfiguration(hostId, new[] { "Migrate.Enabled" });

            // Convert.ToInt64 turns a missing (null) entry into 0 as well, so an absent setting is
            // treated like migration being off.
            if (Convert.ToInt64(advancedSettings["Migrate.Enabled"]) == 0)
            {
               // The problem is passed to the shared error service as a full-message VimException
               // rather than thrown from this method.
               CoreServiceFactory.CoreService.ErrorService.ProcessError(new VimException("Client20_SystemManagementServiceImpl_SelectVMotionNic_NotEnabledOnHost", ErrorCategory.NotSpecified, Strings.Client20_SystemManagementServiceImpl_SelectVMotionNic_NotEnabledOnHost, VimExceptionSeverity.FullMessage, null, null, null, _client.ConnectionId));
            }
         }
         else
         {
            // Deselecting takes no device id, so passing false clears whatever nic is selected,
            // whatever nicDeviceId holds.
            vMotionSys.DeselectVnic();
         }
      }

      internal string GetHostIdByNetworkSystemId(string networkSystemId)
      {
         string hostId = null;

         // Get a list of VMHost Ids with their network systems.
         Dictionary<string, ApiVersion> filter = new Dictionary<string, ApiVersion>();
         // The filter asks only for configManager.networkSystem, tied to API version VI40, so each
         // returned host carries just that one property.
         filter.Add("configManager.networkSystem", ApiVersion.VI40);
         // All host objects on the connection are fetched in one query and matched on the client
         // side, rather than one lookup per host.
         IEnumerable<ObjectContent> hostObjectContents = _client.QueryService.RetrieveContent(VMHostImpl.ClassInfo.TypeName, filter, null);
         ManagedObjectReference networkSystemMoRef = InteropHelper.ConvertToMoRef(networkSystemId);

         if (hostObjectContents != null)
         {
            // Match the host Id with the network system Id
            foreach (ObjectContent hostObjectContent in hostObjectContents)
            {
               if (hostObjectContent.PropSet != null)
               {
                  foreach (DynamicProperty dynamicPropety in hostObjectContent.PropSet)
                  {
                     ManagedObjectReference networkSystem = (ManagedObjectReference)dynamicPropety.Val;
                     // References are matched by their Value string alone; the reference type is
                     // not compared.
                     if (networkSystem.Value == networkSystemMoRef.Value)
                     {
                        hostId = InteropHelper.ConvertToStringId(hostObjectContent.Obj);
                        // The break ends only the property loop; the outer loop keeps scanning
                        // hosts, so when two hosts match, the last one found sets hostId.
                        break;
                     }
                  }
               }
            }
         }

         if (hostId == null)
         {
            // When no host matches, a ResourceUnavailable error is thrown, so the method never
            // returns null.
            throw ExceptionHelper.CreateClientSideException("Client20_VirtualNetworkServiceImpl_GetVmHostByNetworkSystemRef_HostNotFound",
                                                            ErrorCategory.ResourceUnavailable,
                                                            null, null, typeof(ViError), ResourceHelper.ResourceService,
                                                            _client.ConnectionId);
         }

         return hostId;
      }
      #endregion

      #region Virtual switch physical adapters

      /// <summary>
      /// Adds physical network adapters to a standard virtual switch and optionally migrates host virtual nics to it.
      /// </summary>
      /// <param name="physicalNics">The physical adapters to add.</param>
      /// <param name="virtualNics">The host virtual nics to migrate.</param>
      /// <param name="virtualPortgroups">The port groups to which the virtual nics are attached.</param>
      /// <param name="virtualSwitch">The target virtual switch.</param>
      public void AddVirtualSwitchPhysicalNetworkAdapter(IList<PhysicalNicInterop> physicalNics,
                                                         IList<HostVirtualNicInterop> virtualNics,
                                                         IList<VirtualPortGroupInterop> virtualPortgroups,
                                                         VirtualSwitchInterop virtualSwitch)
      {
         // A HostSystem view is bound to the switch's host so network info and the network system
         // can be reached through its linked views.
         var vimHost = new HostSystem(_client.ConnectivityService.ViNetClient, MoHelper.ConvertToViNetMoRef(virtualSwitch.VMHostId));

         try
         {
            // Loading the NetworkInfo path fills the linked NetworkSystem view that is read below
            // and later updated; server errors are turned into the module's own exception type.
            vimHost.UpdateViewData("ConfigManager.NetworkSystem.NetworkInfo");
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException("Core_VirtualNetworkServiceImpl_RemoveVDSwitchPhysicalNetworkAdapter_UpdateViewData", ex);
         }

         HostNetworkInfo hostNetworkInfo = vimHost.ConfigManager.LinkedView.NetworkSystem.NetworkInfo;
         HostNetworkConfig networkConfig = new HostNetworkConfig();
         // The physical nics are copied into a list for the helper methods below.
         List<PhysicalNicInterop> physicalNicList = new List<PhysicalNicInterop>(physicalNics);

         List<HostProxySwitchConfig> proxySwitchConfigs = null;
         // Proxy switch edits are computed only when the host reports proxy switches; a null or
         // empty result leaves networkConfig.ProxySwitch unset.
         if (hostNetworkInfo.ProxySwitch != null)
            proxySwitchConfigs = GetProxySwitchConfigsForPNicRemoval(hostNetworkInfo, physicalNicList);

         if (CommonUtil.HasValue(proxySwitchConfigs))
            networkConfig.ProxySwitch = proxySwitchConfigs.ToArray();

         // This list holds edits for other virtual switches on the host; the target switch's own
         // edit is appended to it afterwards.
         List<HostVirtualSwitchConfig> virtualSwitchConfigs = GetVirtualSwitchConfigsForPNicRemoval(hostNetworkInfo, physicalNicList, virtualSwitch);

         // Keep the adapters already on the switch and append the new ones.
         List<string> switchNicNames = GetCurrentlyConnectedPNics(virtualSwitch, hostNetworkInfo);
         // Contains keeps names unique. Example: the switch has vmnic0 and the request is vmnic0
         // and vmnic1; the bridge list becomes [vmnic0, vmnic1].
         foreach (PhysicalNicInterop physicalNic in physicalNicList)
         {
            if (!switchNicNames.Contains(physicalNic.Name))
               switchNicNames.Add(physicalNic.Name);
         }

         HostVirtualSwitchConfig switchConfig = new HostVirtualSwitchConfig();
         // An "edit" change for the existing switch keeps its name and port count; only the
         // bridge's uplink list changes.
         switchConfig.ChangeOperation = "edit";
         switchConfig.Name = virtualSwitch.Name;
         switchConfig.Spec = new HostVirtualSwitchSpec();
         switchConfig.Spec.NumPorts = virtualSwitch.NumPorts;
         // The bond bridge's NicDevice is the whole uplink set, which is why the adapters already
         // on the switch were gathered first.
         switchConfig.Spec.Bridge = new HostVirtualSwitchBondBridge { NicDevice = switchNicNames.ToArray() };
         virtualSwitchConfigs.Add(switchConfig);
         // Every switch edit goes into one array, so all switch changes travel in the same update
         // call.
         networkConfig.Vswitch = virtualSwitchConfigs.ToArray();

         // Virtual nic migration is optional; with no virtual nics, the update only changes switch
         // uplinks and any proxy switch edits.
         if (!CommonUtil.IsEmpty(virtualNics))
         {
            List<HostVirtualNicConfig> vmKernelNicConfigs;
            List<HostVirtualNicConfig> consoleNicConfigs;
            GetNicConfigsForVNicMigration(virtualNics, virtualPortgroups, virtualSwitch, vimHost,
                                          out vmKernelNicConfigs, out consoleNicConfigs);

            // Console and VMkernel nic edits go into separate arrays, and each is set only when it
            // has entries.
            if (CommonUtil.HasValue(consoleNicConfigs))
               networkConfig.ConsoleVnic = consoleNicConfigs.ToArray();

            if (CommonUtil.HasValue(vmKernelNicConfigs))
               networkConfig.Vnic = vmKernelNicConfigs.ToArray();
         }

         try
         {
            HostNetworkSystem networkSystem = vimHost.ConfigManager.LinkedView.NetworkSystem;
            // The switch, proxy switch and nic edits are sent in one UpdateNetworkConfig call in
            // "modify" mode; a server error is turned into the module's exception type.
            networkSystem.UpdateNetworkConfig(networkConfig, "modify");
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException("Core_VirtualNetworkServiceImpl_AddVirtualSwitchPhysicalNetworkAdapter", ex);
         }
      }

      /// <summary>
      /// Builds the nic configurations that move the given host virtual nics to the virtual switch.
      /// </summary>
      private void GetNicConfigsForVNicMigration(IList<HostVirtualNicInterop> virtualNics,
                                                 IList<VirtualPortGroupInterop> virtualPortgroups,
                                                 VirtualSwitchInterop virtualSwitch, HostSystem vimHost,
                                                 out List<HostVirtualNicConfig> virtualNicConfigs,
                                                 out List<HostVirtualNicConfig> consolevNicConfigs)
      {
         virtualNicConfigs = new List<HostVirtualNicConfig>();
         consolevNicConfigs = new List<HostVirtualNicConfig>();

         // nicIndex follows the position in virtualNics so a portgroup list of the same length can
         // be matched by index.
         int nicIndex = 0;
         foreach (HostVirtualNicInterop virtualNic in virtualNics)
         {
            // The interop type decides the nic kind; console nics and VMkernel nics are collected
            // into separate output lists.
            bool isConsoleNic = virtualNic is HostConsoleVirtualNicInterop;

            HostVirtualNicConfig nicConfig = new HostVirtualNicConfig();
            nicConfig.ChangeOperation = "edit";
            nicConfig.Device = virtualNic.DeviceName;

            // With no portgroups given, each nic keeps its current portgroup if that portgroup is
            // on the target switch, or gets a new one otherwise. With as many portgroups as nics,
            // they pair by position; with exactly one, all nics share it. Any other count leaves
            // Portgroup null.
            if (CommonUtil.IsEmpty(virtualPortgroups))
            {
               string portGroupName;
               // The host's network info is read from vimHost's linked view, so the caller must
               // have loaded it first.
               if (!ValidateCurrentPortGroupBelongsToSwitch(virtualNic, vimHost.ConfigManager.LinkedView.NetworkSystem.NetworkInfo,
                                                            virtualSwitch, out portGroupName))
               {
                  // A new portgroup is created on the target switch, as a console or VMkernel
                  // portgroup depending on the nic kind, when the current one is not on the
                  // switch.
                  portGroupName = CreateNewVNicPortGroup(virtualSwitch, vimHost.ConfigManager.LinkedView.NetworkSystem, isConsoleNic);
               }
               nicConfig.Portgroup = portGroupName;
            }
            else if (virtualPortgroups.Count == virtualNics.Count)
               nicConfig.Portgroup = virtualPortgroups[nicIndex].Name;
            else if (virtualPortgroups.Count == 1)
               nicConfig.Portgroup = virtualPortgroups[0].Name;

            // The portgroup is set both on the config and in its spec; the spec copy is what
            // carries the new portgroup in the nic edit.
            nicConfig.Spec = new HostVirtualNicSpec();
            nicConfig.Spec.Portgroup = nicConfig.Portgroup;

            if (isConsoleNic)
               consolevNicConfigs.Add(nicConfig);
            else
               virtualNicConfigs.Add(nicConfig);

            nicIndex++;
         }
      }

      /// <summary>
      /// Checks whether the port group the virtual nic is currently attached to is on the given virtual switch.
      /// </summary>
      private bool ValidateCurrentPortGroupBelongsToSwitch(HostVirtualNicInterop vNic, HostNetworkInfo hostNetworkInfo,
                                                           VirtualSwitchInterop vSwitch, out string portGroupName)
      {
         bool belongsToSwitch = false;
         portGroupName = null;

         // The nic is looked up in the console or VMkernel array to match its kind, since the two
         // kinds are kept in separate arrays.
         HostVirtualNic[] hostVirtualNics = vNic is HostConsoleVirtualNicInterop ? hostNetworkInfo.ConsoleVnic : hostNetworkInfo.Vnic;
         // A null array, or a device name not found, gives null, and the method then returns
         // false.
         HostVirtualNic currentNic = hostVirtualNics == null ? null :
                                     Array.Find(hostVirtualNics, nic => nic.Device == vNic.DeviceName);

         // A portgroup counts as belonging to the switch when GetVirtualPortGroup finds it by name
         // on vSwitch; an empty portgroup name returns false without that lookup.
         if (currentNic != null && !string.IsNullOrEmpty(currentNic.Portgroup) && GetVirtualPortGroup(vSwitch, currentNic.Portgroup) != null)
         {
            belongsToSwitch = true;
            portGroupName = currentNic.Portgroup;
         }

         return belongsToSwitch;
      }

      #endregion
   }
}
