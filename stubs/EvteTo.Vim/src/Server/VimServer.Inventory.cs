// Stand-in for the VI server (EvteTo.Vim): the service content and the building blocks of new
// inventory objects (datacenters, hosts, virtual machines).
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvteTo.Vim.Server
{
   internal sealed partial class VimServer
   {
      private int _nextMac = 1;

      /// <summary>
      /// Creates the service managers the file does not hold and fills the service content.
      /// </summary>
      public void CompleteInventory()
      {
         MoObject rootFolder = _order.FirstOrDefault(o => o.Type == "Folder" && o.Parent == null);
         if (rootFolder == null)
         {
            rootFolder = Add("Folder", "group-d1");
            rootFolder.Name = "Datacenters";
            rootFolder.Props["childType"] = new[] { "Folder", "Datacenter" };
         }
         _content.RootFolder = rootFolder.Ref;
         _content.PropertyCollector = Service("PropertyCollector", "propertyCollector");
         _content.SessionManager = Service("SessionManager", "SessionManager");
         _content.CustomFieldsManager = Service("CustomFieldsManager", "CustomFieldsManager");
         _content.CustomizationSpecManager = Service("CustomizationSpecManager", "CustomizationSpecManager");
         _content.AuthorizationManager = Service("AuthorizationManager", "AuthorizationManager");
         _content.EventManager = Service("EventManager", "EventManager");
         _content.TaskManager = Service("TaskManager", "TaskManager");
         _content.ExtensionManager = Service("ExtensionManager", "ExtensionManager");
         _content.LicenseManager = Service("LicenseManager", "LicenseManager");
         _content.StorageResourceManager = Service("StorageResourceManager", "StorageResourceManager");
         _content.HostProfileManager = Service("HostProfileManager", "HostProfileManager");
         _content.Setting = Service("OptionManager", "VpxSettings");
         _content.DvSwitchManager = Service("DistributedVirtualSwitchManager", "DVSManager");
         _content.VirtualDiskManager = Service("VirtualDiskManager", "virtualDiskManager");
         _content.FileManager = Service("FileManager", "FileManager");
         _content.GuestOperationsManager = Service("GuestOperationsManager", "guestOperationsManager");
         Service("ServiceInstance", "ServiceInstance");

         MoObject guest = Find(_content.GuestOperationsManager);
         if (!guest.Props.ContainsKey("authManager"))
         {
            guest.Props["authManager"] = Service("GuestAuthManager", "guestOperationsAuthManager");
            guest.Props["fileManager"] = Service("GuestFileManager", "guestOperationsFileManager");
            guest.Props["processManager"] = Service("GuestProcessManager", "guestOperationsProcessManager");
         }
         MoObject license = Find(_content.LicenseManager);
         if (!license.Props.ContainsKey("licenseAssignmentManager"))
         {
            license.Props["licenseAssignmentManager"] = Service("LicenseAssignmentManager", "LicenseAssignmentManager");
         }
         foreach (MoObject host in OfType("HostSystem").ToList())
         {
            CompleteHost(host);
         }
         foreach (MoObject datastore in OfType("Datastore"))
         {
            var summary = datastore.Get<DatastoreSummary>("summary");
            if (summary == null)
            {
               datastore.Props["summary"] = summary = new DatastoreSummary { Accessible = true, Type = "VMFS" };
            }
            summary.Datastore = datastore.Ref;
            summary.Name = datastore.Name;
         }
         foreach (MoObject vm in OfType("VirtualMachine").ToList())
         {
            LabelDevices(vm.Get<VirtualMachineConfigInfo>("config")?.Hardware?.Device);
            foreach (VirtualDisk disk in vm.Get<VirtualMachineConfigInfo>("config")?.Hardware?.Device?.OfType<VirtualDisk>() ?? Enumerable.Empty<VirtualDisk>())
            {
               if (disk.Backing is VirtualDeviceFileBackingInfo file && file.FileName != null)
               {
                  _diskFiles[file.FileName] = disk.CapacityInKB;
               }
            }
            if (!vm.Props.ContainsKey("network") || !vm.Props.ContainsKey("datastore"))
            {
               UpdateVmReferences(vm);
            }
            var host = TryFind(vm.Get<VirtualMachineRuntimeInfo>("runtime")?.Host);
            if (host != null && !vm.Props.ContainsKey("environmentBrowser"))
            {
               vm.Props["environmentBrowser"] = EnvironmentBrowserOf(host).Ref;
            }
         }
      }

      private ManagedObjectReference Service(string type, string id)
      {
         return (TryFind(new ManagedObjectReference { Type = type, Value = id }) ?? Add(type, id)).Ref;
      }

      /// <summary>
      /// Gives a host the managers its config manager names (creating those the file lacks) and
      /// the network configuration the network system serves.
      /// </summary>
      private void CompleteHost(MoObject host)
      {
         var configManager = host.Get<HostConfigManager>("configManager");
         if (configManager == null)
         {
            host.Props["configManager"] = configManager = new HostConfigManager();
         }
         configManager.NetworkSystem = HostManager(configManager.NetworkSystem, "HostNetworkSystem", "networkSystem", host);
         configManager.FirewallSystem = HostManager(configManager.FirewallSystem, "HostFirewallSystem", "firewallSystem", host);
         configManager.VirtualNicManager = HostManager(configManager.VirtualNicManager, "HostVirtualNicManager", "virtualNicManager", host);
         configManager.VmotionSystem = HostManager(configManager.VmotionSystem, "HostVMotionSystem", "vmotionSystem", host);
         configManager.VsanSystem = HostManager(configManager.VsanSystem, "HostVsanSystem", "vsanSystem", host);
         configManager.PatchManager = HostManager(configManager.PatchManager, "HostPatchManager", "patchManager", host);
         configManager.AuthenticationManager = HostManager(configManager.AuthenticationManager, "HostAuthenticationManager", "authenticationManager", host);
         configManager.AutoStartManager = HostManager(configManager.AutoStartManager, "HostAutoStartManager", "autoStartManager", host);
         configManager.DatastoreSystem = HostManager(configManager.DatastoreSystem, "HostDatastoreSystem", "datastoreSystem", host);
         configManager.StorageSystem = HostManager(configManager.StorageSystem, "HostStorageSystem", "storageSystem", host);
         configManager.AdvancedOption = HostManager(configManager.AdvancedOption, "OptionManager", "advancedOption", host);

         var config = host.Get<HostConfigInfo>("config");
         if (config == null)
         {
            host.Props["config"] = config = new HostConfigInfo();
         }
         config.Host = host.Ref;
         if (config.Network == null)
         {
            config.Network = new HostNetworkInfo();
         }
         foreach (HostPortGroup portGroup in config.Network.Portgroup ?? new HostPortGroup[0])
         {
            HostVirtualSwitch vswitch = config.Network.Vswitch?.FirstOrDefault(s => s.Key == portGroup.Vswitch);
            portGroup.ComputedPolicy = portGroup.ComputedPolicy ?? ComputePolicy(vswitch?.Spec?.Policy, portGroup.Spec?.Policy);
         }
         if (config.VirtualNicManagerInfo == null)
         {
            config.VirtualNicManagerInfo = new HostVirtualNicManagerInfo();
         }
         if (config.VirtualNicManagerInfo.NetConfig == null)
         {
            config.VirtualNicManagerInfo.NetConfig = new[] { "vmotion", "faultToleranceLogging", "management", "vsan" }
               .Select(t => new VirtualNicManagerNetConfig { NicType = t, MultiSelectAllowed = t != "vmotion", SelectedVnic = new string[0] })
               .ToArray();
         }
         if (host.Get<HostRuntimeInfo>("runtime") == null)
         {
            host.Props["runtime"] = new HostRuntimeInfo
            {
               ConnectionState = HostSystemConnectionState.connected,
               PowerState = HostSystemPowerState.poweredOn
            };
         }
         MoObject firewall = Find(configManager.FirewallSystem);
         if (!firewall.Props.ContainsKey("firewallInfo"))
         {
            firewall.Props["firewallInfo"] = new HostFirewallInfo { Ruleset = new HostFirewallRuleset[0] };
         }
         MoObject vsan = Find(configManager.VsanSystem);
         if (!vsan.Props.ContainsKey("config"))
         {
            vsan.Props["config"] = new VsanHostConfigInfo { Enabled = false, HostSystem = host.Ref, NetworkInfo = new VsanHostConfigInfoNetworkInfo { Port = new VsanHostConfigInfoNetworkInfoPortConfig[0] } };
         }
      }

      private ManagedObjectReference HostManager(ManagedObjectReference reference, string type, string prefix, MoObject host)
      {
         if (reference != null && TryFind(reference) != null)
         {
            return reference;
         }
         string id = prefix + "-" + host.Value;
         return (TryFind(new ManagedObjectReference { Value = id }) ?? Add(type, id)).Ref;
      }

      /// <summary>
      /// Creates a host named as the connect spec says, connected, with one standard switch on
      /// its first physical NIC and a management port group with one VMkernel NIC.
      /// </summary>
      private MoObject CreateHost(HostConnectSpec spec, MoObject parent)
      {
         if (spec == null || string.IsNullOrEmpty(spec.HostName))
         {
            throw Fault(new InvalidArgument { InvalidProperty = "spec.hostName" }, "A host name is required.");
         }
         if (OfType("HostSystem").Any(h => string.Equals(h.Name, spec.HostName, StringComparison.OrdinalIgnoreCase)))
         {
            throw Fault(new DuplicateName { Name = spec.HostName }, "The host " + spec.HostName + " is already in the inventory.");
         }
         // Only a missing password fails the login here: any user name and password are accepted
         // and no machine of that name is contacted. The real server logs in to the host and
         // raises InvalidLogin when the credentials are wrong.
         if (!string.IsNullOrEmpty(spec.UserName) && spec.Password == null)
         {
            throw Fault(new InvalidLogin(), "Cannot log in to the host " + spec.HostName + ": no password.");
         }
         MoObject host = Add("HostSystem", null, "host");
         host.Name = spec.HostName;
         host.Parent = parent.Ref;
         // The new host's hardware and network are fixed values here: two 1000 Mb NICs, 64 GB of
         // memory, 2 CPU packages with 8 cores and a 2400 MHz CPU. The real server reads these
         // from the host once it has connected to it.
         var pnics = new[] { "vmnic0", "vmnic1" }.Select(d => new PhysicalNic
         {
            Device = d,
            Key = "key-vim.host.PhysicalNic-" + d,
            Driver = "e1000",
            Mac = NewMac(),
            LinkSpeed = new PhysicalNicLinkInfo { SpeedMb = 1000, Duplex = true },
            ValidLinkSpecification = new[] { new PhysicalNicLinkInfo { SpeedMb = 100, Duplex = true }, new PhysicalNicLinkInfo { SpeedMb = 1000, Duplex = true } },
            Spec = new PhysicalNicSpec { LinkSpeed = new PhysicalNicLinkInfo { SpeedMb = 1000, Duplex = true } }
         }).ToArray();
         var network = new HostNetworkInfo
         {
            Pnic = pnics,
            Vswitch = new HostVirtualSwitch[0],
            Portgroup = new HostPortGroup[0],
            Vnic = new HostVirtualNic[0],
            ConsoleVnic = new HostVirtualNic[0],
            ProxySwitch = new HostProxySwitch[0],
            DnsConfig = new HostDnsConfig { HostName = spec.HostName.Split('.')[0], DomainName = spec.HostName.Contains('.') ? spec.HostName.Substring(spec.HostName.IndexOf('.') + 1) : string.Empty, Address = new string[0], SearchDomain = new string[0] },
            IpRouteConfig = new HostIpRouteConfig(),
            IpV6Enabled = false
         };
         // The host's product info is a copy of the server's own About info. On the real server, a
         // host's config reports the product the host itself runs.
         host.Props["config"] = new HostConfigInfo { Network = network, Product = Reflect.Clone(_content.About) as AboutInfo };
         host.Props["summary"] = new HostListSummary
         {
            Host = host.Ref,
            Hardware = new HostHardwareSummary { Vendor = "Stand-in", Model = "Virtual host", CpuModel = "Virtual CPU", CpuMhz = 2400, NumCpuPkgs = 2, NumCpuCores = 8, NumCpuThreads = 16, MemorySize = 64L << 30, NumNics = pnics.Length, NumHBAs = 1, Uuid = Guid.NewGuid().ToString(), OtherIdentifyingInfo = new HostSystemIdentificationInfo[0] }
         };
         host.Props["hardware"] = new HostHardwareInfo { MemorySize = 64L << 30, BiosInfo = new HostBIOSInfo { BiosVersion = "1.0" }, PciDevice = new HostPciDevice[0] };
         host.Props["network"] = new ManagedObjectReference[0];
         host.Props["datastore"] = new ManagedObjectReference[0];
         CompleteHost(host);

         MoObject networkSystem = Find(host.Get<HostConfigManager>("configManager").NetworkSystem);
         HostNetworkSystem_AddVirtualSwitch(networkSystem, "vSwitch0", new HostVirtualSwitchSpec
         {
            NumPorts = 128,
            Bridge = new HostVirtualSwitchBondBridge { NicDevice = new[] { "vmnic0" } },
            Policy = DefaultPolicy(new[] { "vmnic0" })
         });
         HostNetworkSystem_AddPortGroup(networkSystem, new HostPortGroupSpec { Name = "Management Network", VswitchName = "vSwitch0", Policy = new HostNetworkPolicy() });
         HostNetworkSystem_AddVirtualNic(networkSystem, "Management Network", new HostVirtualNicSpec { Ip = new HostIpConfig { Dhcp = true } });
         return host;
      }

      private static HostNetworkPolicy DefaultPolicy(string[] activeNics)
      {
         return new HostNetworkPolicy
         {
            Security = new HostNetworkSecurityPolicy { AllowPromiscuous = false, MacChanges = true, ForgedTransmits = true },
            NicTeaming = new HostNicTeamingPolicy
            {
               Policy = "loadbalance_srcid",
               NotifySwitches = true,
               RollingOrder = false,
               ReversePolicy = true,
               FailureCriteria = new HostNicFailureCriteria { CheckBeacon = false, CheckSpeed = "minimum", Speed = 10, CheckDuplex = false, FullDuplex = false, CheckErrorPercent = false, Percentage = 0 },
               NicOrder = new HostNicOrderPolicy { ActiveNic = activeNics, StandbyNic = new string[0] }
            },
            ShapingPolicy = new HostNetworkTrafficShapingPolicy { Enabled = false }
         };
      }

      /// <summary>A new MAC address in the range kept for generated addresses.</summary>
      private string NewMac()
      {
         int n = _nextMac++;
         return string.Format("00:50:56:{0:x2}:{1:x2}:{2:x2}", 0x40 | ((n >> 16) & 0x3f), (n >> 8) & 0xff, n & 0xff);
      }

      /// <summary>Creates a datacenter with its four folders.</summary>
      private MoObject CreateDatacenter(string name, MoObject parent)
      {
         MoObject datacenter = Add("Datacenter", null, "datacenter");
         datacenter.Name = name;
         datacenter.Parent = parent.Ref;
         datacenter.Props["vmFolder"] = ChildFolder(datacenter, "vm", "group-v", "Folder", "VirtualMachine", "VirtualApp").Ref;
         datacenter.Props["hostFolder"] = ChildFolder(datacenter, "host", "group-h", "Folder", "ComputeResource").Ref;
         datacenter.Props["datastoreFolder"] = ChildFolder(datacenter, "datastore", "group-s", "Folder", "Datastore", "StoragePod").Ref;
         datacenter.Props["networkFolder"] = ChildFolder(datacenter, "network", "group-n", "Folder", "Network", "DistributedVirtualSwitch").Ref;
         return datacenter;
      }

      private MoObject ChildFolder(MoObject parent, string name, string prefix, params string[] childType)
      {
         MoObject folder = Add("Folder", null, prefix.TrimEnd('-'));
         folder.Name = name;
         folder.Parent = parent.Ref;
         folder.Props["childType"] = childType;
         return folder;
      }

      /// <summary>Raises DuplicateName when the parent already has a child of that name.</summary>
      private void CheckUniqueName(MoObject parent, string name, MoObject except = null)
      {
         MoObject same = _order.FirstOrDefault(o => o != except && o.Parent != null && o.Parent.Value == parent.Value
            && string.Equals(o.Name, name, StringComparison.OrdinalIgnoreCase));
         if (same != null)
         {
            throw Fault(new DuplicateName { Name = name, Object = same.Ref }, "The name '" + name + "' already exists.");
         }
      }

      private MoObject DatacenterOf(MoObject entity)
      {
         return Ancestor(entity, "Datacenter");
      }

      /// <summary>The datastore a "[name] path" file path names, or null.</summary>
      private MoObject DatastoreOfPath(string path, MoObject datacenter = null)
      {
         if (string.IsNullOrEmpty(path) || !path.StartsWith("[", StringComparison.Ordinal) || path.IndexOf(']') < 0)
         {
            return null;
         }
         string name = path.Substring(1, path.IndexOf(']') - 1);
         IEnumerable<MoObject> candidates = datacenter != null ? InFolder(datacenter, "datastoreFolder", "Datastore") : OfType("Datastore");
         return candidates.FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));
      }
   }
}
