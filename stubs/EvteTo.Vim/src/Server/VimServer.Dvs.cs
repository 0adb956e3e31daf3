// Stand-in for the VI server (EvteTo.Vim): distributed switch operations (create and reconfigure
// switches and port groups, host members and their uplinks, private VLANs, port settings with
// inheritance and override rules, backup export and import, rollback).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;

namespace EvteTo.Vim.Server
{
   internal sealed partial class VimServer
   {
      // The configurations of the ports ("dvs id/port key") and each port group's configuration
      // before its last change.
      private readonly Dictionary<string, DVPortConfigInfo> _dvPortConfigs = new Dictionary<string, DVPortConfigInfo>(StringComparer.Ordinal);
      private readonly Dictionary<string, DVPortgroupConfigInfo> _dvPortgroupPrevious = new Dictionary<string, DVPortgroupConfigInfo>(StringComparer.Ordinal);

      private static DVPortSetting DefaultPortSetting(string[] uplinks)
      {
         Func<DVSTrafficShapingPolicy> shaping = () => new DVSTrafficShapingPolicy
         {
            Enabled = new BoolPolicy { Value = false }, AverageBandwidth = new LongPolicy { Value = 100000000 },
            PeakBandwidth = new LongPolicy { Value = 100000000 }, BurstSize = new LongPolicy { Value = 104857600 }
         };
         return new DVPortSetting
         {
            Blocked = new BoolPolicy { Value = false },
            InShapingPolicy = shaping(),
            OutShapingPolicy = shaping(),
            Vlan = new EvteToDVSVlanIdSpec { VlanId = 0 },
            SecurityPolicy = new DVSSecurityPolicy { AllowPromiscuous = new BoolPolicy { Value = false }, MacChanges = new BoolPolicy { Value = false }, ForgedTransmits = new BoolPolicy { Value = false } },
            LacpPolicy = new EvteToUplinkLacpPolicy { Enable = new BoolPolicy { Value = false }, Mode = new StringPolicy { Value = "passive" } },
            UplinkTeamingPolicy = new EvteToUplinkPortTeamingPolicy
            {
               Policy = new StringPolicy { Value = "loadbalance_srcid" }, NotifySwitches = new BoolPolicy { Value = true },
               RollingOrder = new BoolPolicy { Value = false }, FailureCriteria = new DVSFailureCriteria { CheckBeacon = new BoolPolicy { Value = false } },
               UplinkPortOrder = new EvteToUplinkPortOrderPolicy { ActiveUplinkPort = uplinks, StandbyUplinkPort = new string[0] }
            }
         };
      }

      /// <summary>
      /// Copies the set members of the spec onto the target: a policy that is not inherited is
      /// merged member by member, anything else replaces what the target has.
      /// </summary>
      private static void MergeSetting(object target, object spec)
      {
         foreach (PropertyInfo p in spec.GetType().GetProperties().Where(p => p.CanWrite && p.GetIndexParameters().Length == 0))
         {
            object value = p.GetValue(spec);
            object current = p.GetValue(target);
            if (value == null)
            {
               continue;
            }
            if (current != null && value is InheritablePolicy policy && !policy.Inherited && current.GetType() == value.GetType())
            {
               MergeSetting(current, value);
            }
            else
            {
               p.SetValue(target, Reflect.Clone(value));
            }
         }
      }

      private EvteToDVSConfigInfo DvsConfig(MoObject dvs)
      {
         return dvs.Get<EvteToDVSConfigInfo>("config") ?? throw Fault(new NotSupported(), "The switch " + dvs.Name + " has no configuration.");
      }

      /// <summary>Refuses a network name that another network of the folder already has.</summary>
      private void CheckUniqueNetworkName(ManagedObjectReference folder, string name)
      {
         MoObject same = OfType("Network").FirstOrDefault(n => n.Parent?.Value == folder?.Value && string.Equals(n.Name, name, StringComparison.OrdinalIgnoreCase));
         if (same != null)
         {
            throw Fault(new DuplicateName { Name = name, Object = same.Ref }, "The name '" + name + "' already exists.");
         }
      }

      private IEnumerable<MoObject> PortgroupsOf(MoObject dvs)
      {
         return OfType("DistributedVirtualPortgroup").Where(p => p.Get<DVPortgroupConfigInfo>("config")?.DistributedVirtualSwitch?.Value == dvs.Value).ToList();
      }

      private void CountPorts(MoObject dvs)
      {
         DvsConfig(dvs).NumPorts = PortgroupsOf(dvs).Sum(p => p.Get<DVPortgroupConfigInfo>("config").NumPorts);
      }

      private static string NextVersion(string version)
      {
         return (int.TryParse(version, out int v) ? v + 1 : 1).ToString(CultureInfo.InvariantCulture);
      }

      private HostNetworkInfo HostNetwork(ManagedObjectReference host)
      {
         HostNetworkInfo info = Find(host).Get<HostConfigInfo>("config")?.Network ?? throw Fault(new HostConfigFault(), "The host has no network configuration.");
         info.ProxySwitch = info.ProxySwitch ?? new HostProxySwitch[0];
         return info;
      }

      private object Folder_CreateDVS_Task(MoObject self, DVSCreateSpec spec)
      {
         return RunTask(self, "Folder.createDistributedVirtualSwitch", () => CreateDvs(self, spec).Ref);
      }

      private MoObject CreateDvs(MoObject self, DVSCreateSpec spec)
      {
         DVSConfigSpec s = spec?.ConfigSpec;
         if (s == null || string.IsNullOrEmpty(s.Name))
         {
            throw Fault(new InvalidName { Name = s?.Name, Entity = self.Ref }, "The name is empty.");
         }
         if (!(self.Get<string[]>("childType") ?? new string[0]).Contains("DistributedVirtualSwitch"))
         {
            throw Fault(new NotSupported(), "Distributed switches cannot be created in the folder " + self.Name + ".");
         }
         CheckUniqueName(self, s.Name);
         MoObject dvs = Add("EvtetoDistributedVirtualSwitch", null, "dvs");
         dvs.Name = s.Name;
         dvs.Parent = self.Ref;
         string uuid = string.Join(" ", Guid.NewGuid().ToByteArray().Select(b => b.ToString("x2"))).Remove(23, 1).Insert(23, "-");
         dvs.Props["uuid"] = uuid;
         string[] uplinks = s.UplinkPortPolicy?.UplinkPortName ?? new[] { "dvUplink1", "dvUplink2", "dvUplink3", "dvUplink4" };
         dvs.Props["config"] = new EvteToDVSConfigInfo
         {
            Name = s.Name, Uuid = uuid, Description = s.Description, MaxPorts = s.MaxPorts ?? int.MaxValue, MaxMtu = 1500, ConfigVersion = "0",
            ProductInfo = spec.ProductInfo ?? new DistributedVirtualSwitchProductSpec { Name = "DVS", Vendor = _content.About?.Vendor, Version = _content.About?.Version },
            Contact = new DVSContactInfo(), UplinkPortPolicy = new DVSNameArrayUplinkPortPolicy { UplinkPortName = uplinks },
            LinkDiscoveryProtocolConfig = new LinkDiscoveryProtocolConfig { Protocol = "cdp", Operation = "listen" },
            PvlanConfig = new EvteToDVSPvlanMapEntry[0], Host = new DistributedVirtualSwitchHostMember[0], DefaultPortConfig = DefaultPortSetting(uplinks)
         };
         MoObject uplink = AddPortgroup(dvs, new DVPortgroupConfigSpec { Name = s.Name + "-DVUplinks-" + dvs.Value.Substring(4), NumPorts = uplinks.Length, Type = "earlyBinding" });
         uplink.Props["uplink"] = true;
         DvsConfig(dvs).UplinkPortgroup = new[] { uplink.Ref };
         s.Name = null;
         ApplyDvsSpec(dvs, s);
         LogEvent("Created distributed switch " + dvs.Name);
         return dvs;
      }

      private object DistributedVirtualSwitch_ReconfigureDvs_Task(MoObject self, DVSConfigSpec spec)
      {
         return RunTask(self, "DistributedVirtualSwitch.reconfigure", () =>
         {
            ApplyDvsSpec(self, spec);
            return null;
         });
      }

      private void ApplyDvsSpec(MoObject dvs, DVSConfigSpec spec)
      {
         EvteToDVSConfigInfo config = DvsConfig(dvs);
         if (!string.IsNullOrEmpty(spec.Name) && spec.Name != dvs.Name)
         {
            CheckUniqueName(Find(dvs.Parent), spec.Name, dvs);
            dvs.Name = config.Name = spec.Name;
         }
         config.Description = spec.Description ?? config.Description;
         config.MaxPorts = spec.MaxPorts ?? config.MaxPorts;
         config.Contact = spec.Contact ?? config.Contact;
         if (spec.UplinkPortPolicy?.UplinkPortName != null)
         {
            config.UplinkPortPolicy = spec.UplinkPortPolicy;
            foreach (MoObject uplink in PortgroupsOf(dvs).Where(IsUplink))
            {
               uplink.Get<DVPortgroupConfigInfo>("config").NumPorts = spec.UplinkPortPolicy.UplinkPortName.Length;
            }
         }
         if (spec.DefaultPortConfig != null)
         {
            MergeSetting(config.DefaultPortConfig, spec.DefaultPortConfig);
         }
         if (spec is EvteToDVSConfigSpec evteTo)
         {
            config.MaxMtu = evteTo.MaxMtu ?? config.MaxMtu;
            config.LinkDiscoveryProtocolConfig = evteTo.LinkDiscoveryProtocolConfig ?? config.LinkDiscoveryProtocolConfig;
            foreach (EvteToDVSPvlanConfigSpec pvlan in evteTo.PvlanConfigSpec ?? new EvteToDVSPvlanConfigSpec[0])
            {
               EvteToDVSPvlanMapEntry entry = pvlan.PvlanEntry;
               EvteToDVSPvlanMapEntry found = (config.PvlanConfig ?? new EvteToDVSPvlanMapEntry[0]).FirstOrDefault(e => e.PrimaryVlanId == entry.PrimaryVlanId && e.SecondaryVlanId == entry.SecondaryVlanId);
               if ((found == null) == (pvlan.Operation != "add"))
               {
                  throw Fault(found == null ? (MethodFault)new NotFound() : new AlreadyExists(), "The private VLAN " + entry.PrimaryVlanId + "/" + entry.SecondaryVlanId + (found == null ? " was not found." : " already exists."));
               }
               config.PvlanConfig = (config.PvlanConfig ?? new EvteToDVSPvlanMapEntry[0]).Where(e => e != found).ToArray();
               if (pvlan.Operation != "remove")
               {
                  config.PvlanConfig = Append(config.PvlanConfig, entry);
               }
            }
         }
         foreach (DistributedVirtualSwitchHostMemberConfigSpec member in spec.Host ?? new DistributedVirtualSwitchHostMemberConfigSpec[0])
         {
            ApplyHostMember(dvs, config, member);
         }
         CountPorts(dvs);
         config.ConfigVersion = NextVersion(config.ConfigVersion);
      }

      /// <summary>Adds, edits (the uplinks) or removes a host member and its proxy switch.</summary>
      private void ApplyHostMember(MoObject dvs, EvteToDVSConfigInfo config, DistributedVirtualSwitchHostMemberConfigSpec member)
      {
         MoObject host = Find(member.Host);
         HostNetworkInfo info = HostNetwork(member.Host);
         DistributedVirtualSwitchHostMember found = (config.Host ?? new DistributedVirtualSwitchHostMember[0]).FirstOrDefault(h => h.Host.Value == host.Value);
         if ((found == null) == (member.Operation != "add"))
         {
            throw Fault(found == null ? (MethodFault)new NotFound() : new AlreadyExists(), "The host " + host.Name + (found == null ? " is not a member of " : " is already a member of ") + dvs.Name + ".");
         }
         if (member.Operation == "remove")
         {
            if ((info.Vnic ?? new HostVirtualNic[0]).Any(v => v.Spec?.DistributedVirtualPort?.SwitchUuid == config.Uuid))
            {
               throw Fault(new ResourceInUse { Type = "HostVirtualNic", Name = host.Name }, "A virtual NIC of " + host.Name + " is connected to " + dvs.Name + ".");
            }
            config.Host = config.Host.Where(h => h != found).ToArray();
            info.ProxySwitch = info.ProxySwitch.Where(p => p.DvsUuid != config.Uuid).ToArray();
            return;
         }
         if (found == null)
         {
            found = new DistributedVirtualSwitchHostMember { Host = host.Ref };
            config.Host = Append(config.Host, found);
            info.ProxySwitch = Append(info.ProxySwitch, new HostProxySwitch { DvsUuid = config.Uuid, DvsName = dvs.Name, Key = config.Uuid, NumPorts = 512, Mtu = config.MaxMtu, Pnic = new string[0], Spec = new HostProxySwitchSpec() });
         }
         var backing = member.Backing as DistributedVirtualSwitchHostMemberPnicBacking;
         if (backing == null)
         {
            return;
         }
         string uplinkKey = PortgroupsOf(dvs).Where(IsUplink).Select(p => p.Value).FirstOrDefault();
         foreach (DistributedVirtualSwitchHostMemberPnicSpec pnic in backing.PnicSpec ?? new DistributedVirtualSwitchHostMemberPnicSpec[0])
         {
            if (!(info.Pnic ?? new PhysicalNic[0]).Any(p => p.Device == pnic.PnicDevice))
            {
               throw Fault(new NotFound(), "The physical NIC " + pnic.PnicDevice + " was not found on " + host.Name + ".");
            }
            if ((info.Vswitch ?? new HostVirtualSwitch[0]).Any(s => SwitchNics(s).Contains(pnic.PnicDevice))
               || info.ProxySwitch.Any(p => p.DvsUuid != config.Uuid && (p.Pnic ?? new string[0]).Contains("key-vim.host.PhysicalNic-" + pnic.PnicDevice)))
            {
               throw Fault(new ResourceInUse { Type = "PhysicalNic", Name = pnic.PnicDevice }, "The physical NIC " + pnic.PnicDevice + " is in use.");
            }
            pnic.UplinkPortgroupKey = pnic.UplinkPortgroupKey ?? uplinkKey;
         }
         found.Backing = backing;
         HostProxySwitch proxy = info.ProxySwitch.First(p => p.DvsUuid == config.Uuid);
         proxy.Spec = new HostProxySwitchSpec { Backing = Reflect.Clone(backing) as DistributedVirtualSwitchHostMemberBacking };
         proxy.Pnic = (backing.PnicSpec ?? new DistributedVirtualSwitchHostMemberPnicSpec[0]).Select(p => "key-vim.host.PhysicalNic-" + p.PnicDevice).ToArray();
      }

      private object DistributedVirtualSwitch_AddDVPortgroup_Task(MoObject self, DVPortgroupConfigSpec[] spec)
      {
         return RunTask(self, "DistributedVirtualSwitch.addPortgroups", () =>
         {
            foreach (DVPortgroupConfigSpec s in spec ?? new DVPortgroupConfigSpec[0])
            {
               AddPortgroup(self, s);
            }
            CountPorts(self);
            return null;
         });
      }

      private MoObject AddPortgroup(MoObject dvs, DVPortgroupConfigSpec spec)
      {
         if (string.IsNullOrEmpty(spec.Name))
         {
            throw Fault(new InvalidName { Name = spec.Name, Entity = dvs.Ref }, "The name is empty.");
         }
         CheckUniqueNetworkName(dvs.Parent, spec.Name);
         MoObject pg = Add("DistributedVirtualPortgroup", null, "dvportgroup");
         pg.Name = spec.Name;
         pg.Parent = dvs.Parent;
         var config = new DVPortgroupConfigInfo
         {
            Key = pg.Value, Name = spec.Name, NumPorts = spec.NumPorts ?? 8, Type = spec.Type ?? "earlyBinding", Description = spec.Description,
            DistributedVirtualSwitch = dvs.Ref, ConfigVersion = "1", DefaultPortConfig = new DVPortSetting(),
            Policy = new DVPortgroupPolicy { BlockOverrideAllowed = true, ShapingOverrideAllowed = false, SecurityPolicyOverrideAllowed = false, UplinkTeamingOverrideAllowed = false, VlanOverrideAllowed = false, PortConfigResetAtDisconnect = true }
         };
         MergeSetting(config.DefaultPortConfig, spec.DefaultPortConfig ?? new DVPortSetting());
         MergeSetting(config.Policy, spec.Policy ?? new DVPortgroupPolicy());
         pg.Props["config"] = config;
         LogEvent("Created port group " + spec.Name + " on " + dvs.Name);
         return pg;
      }

      private object DistributedVirtualPortgroup_ReconfigureDVPortgroup_Task(MoObject self, DVPortgroupConfigSpec spec)
      {
         return RunTask(self, "dvpg.reconfigure", () =>
         {
            var config = self.Get<DVPortgroupConfigInfo>("config");
            _dvPortgroupPrevious[self.Value] = (DVPortgroupConfigInfo)Reflect.Clone(config);
            ApplyPortgroupConfig(self, config, spec.Name, spec.NumPorts, spec.Type, spec.Description);
            MergeSetting(config.DefaultPortConfig = config.DefaultPortConfig ?? new DVPortSetting(), spec.DefaultPortConfig ?? new DVPortSetting());
            MergeSetting(config.Policy = config.Policy ?? new DVPortgroupPolicy(), spec.Policy ?? new DVPortgroupPolicy());
            return null;
         });
      }

      private void ApplyPortgroupConfig(MoObject pg, DVPortgroupConfigInfo config, string name, int? numPorts, string type, string description)
      {
         if (!string.IsNullOrEmpty(name) && name != pg.Name)
         {
            CheckUniqueName(Find(pg.Parent), name, pg);
            pg.Name = config.Name = name;
         }
         config.NumPorts = numPorts ?? config.NumPorts;
         config.Type = type ?? config.Type;
         config.Description = description ?? config.Description;
         config.ConfigVersion = NextVersion(config.ConfigVersion);
         CountPorts(Find(config.DistributedVirtualSwitch));
      }

      private object DistributedVirtualPortgroup_DVPortgroupRollback_Task(MoObject self, EntityBackupConfig entityBackup)
      {
         return RunTask(self, "dvpg.rollback", () =>
         {
            var config = self.Get<DVPortgroupConfigInfo>("config");
            DVPortgroupConfigInfo restored;
            if (entityBackup == null)
            {
               if (!_dvPortgroupPrevious.TryGetValue(self.Value, out restored))
               {
                  throw Fault(new NotFound(), "The port group " + self.Name + " has no earlier configuration.");
               }
            }
            else
            {
               restored = (DVPortgroupConfigInfo)ReadBlob(entityBackup.ConfigBlob, typeof(DVPortgroupConfigInfo));
            }
            _dvPortgroupPrevious[self.Value] = (DVPortgroupConfigInfo)Reflect.Clone(config);
            ApplyPortgroupConfig(self, config, entityBackup?.Name ?? restored.Name, restored.NumPorts, restored.Type, restored.Description);
            config.DefaultPortConfig = restored.DefaultPortConfig;
            config.Policy = restored.Policy;
            return null;
         });
      }

      private object DistributedVirtualPortgroup_Destroy_Task(MoObject self)
      {
         return RunTask(self, "ManagedEntity.destroy", () =>
         {
            MoObject dvs = Find(self.Get<DVPortgroupConfigInfo>("config").DistributedVirtualSwitch);
            if (IsUplink(self) || Ports(dvs).Any(p => p.PortgroupKey == self.Value && p.Connectee != null))
            {
               throw Fault(new ResourceInUse { Type = "DistributedVirtualPortgroup", Name = self.Name }, "The port group " + self.Name + " is in use.");
            }
            Remove(self);
            CountPorts(dvs);
            LogEvent("Removed " + self.Name);
            return null;
         });
      }

      private object DistributedVirtualSwitch_Destroy_Task(MoObject self)
      {
         return RunTask(self, "ManagedEntity.destroy", () =>
         {
            if (Ports(self).Any(p => p.Connectee != null))
            {
               throw Fault(new ResourceInUse { Type = "DistributedVirtualSwitch", Name = self.Name }, "The switch " + self.Name + " has connected ports.");
            }
            foreach (DistributedVirtualSwitchHostMember member in DvsConfig(self).Host ?? new DistributedVirtualSwitchHostMember[0])
            {
               HostNetworkInfo info = HostNetwork(member.Host);
               info.ProxySwitch = info.ProxySwitch.Where(p => p.DvsUuid != DvsConfig(self).Uuid).ToArray();
            }
            foreach (MoObject pg in PortgroupsOf(self))
            {
               Remove(pg);
            }
            foreach (string key in _dvPortConfigs.Keys.Where(k => k.StartsWith(self.Value + "/", StringComparison.Ordinal)).ToList())
            {
               _dvPortConfigs.Remove(key);
            }
            Remove(self);
            LogEvent("Removed " + self.Name);
            return null;
         });
      }

      /// <summary>
      /// Changes the name, description and setting of ports; a setting the port group does not
      /// allow ports to override is refused.
      /// </summary>
      private object DistributedVirtualSwitch_ReconfigureDVPort_Task(MoObject self, DVPortConfigSpec[] port)
      {
         return RunTask(self, "dvs.port.reconfigure", () =>
         {
            List<DistributedVirtualPort> ports = Ports(self);
            foreach (DVPortConfigSpec spec in port ?? new DVPortConfigSpec[0])
            {
               DistributedVirtualPort found = ports.FirstOrDefault(p => p.Key == spec.Key) ?? throw Fault(new NotFound(), "The port " + spec.Key + " was not found.");
               DVPortgroupPolicy policy = PortgroupsOf(self).First(p => p.Value == found.PortgroupKey).Get<DVPortgroupConfigInfo>("config").Policy ?? new DVPortgroupPolicy();
               DVPortSetting s = spec.Setting;
               if (s != null && (s.Blocked != null && policy.BlockOverrideAllowed != true || (s.InShapingPolicy ?? s.OutShapingPolicy) != null && policy.ShapingOverrideAllowed != true
                  || s.SecurityPolicy != null && policy.SecurityPolicyOverrideAllowed != true || (s.UplinkTeamingPolicy ?? (object)s.LacpPolicy) != null && policy.UplinkTeamingOverrideAllowed != true
                  || s.Vlan != null && policy.VlanOverrideAllowed != true))
               {
                  throw Fault(new InvalidArgument { InvalidProperty = "setting" }, "The port group of port " + spec.Key + " does not allow ports to override this policy.");
               }
               string key = self.Value + "/" + spec.Key;
               if (!_dvPortConfigs.TryGetValue(key, out DVPortConfigInfo config))
               {
                  _dvPortConfigs[key] = config = new DVPortConfigInfo { Setting = new DVPortSetting() };
               }
               config.Name = spec.Name ?? config.Name;
               config.Description = spec.Description ?? config.Description;
               MergeSetting(config.Setting, s ?? new DVPortSetting());
            }
            return null;
         });
      }

      /// <summary>A port with its configuration, proxy host and state filled in.</summary>
      private DistributedVirtualPort WithPortState(MoObject dvs, DistributedVirtualPort port)
      {
         port.Config = _dvPortConfigs.TryGetValue(dvs.Value + "/" + port.Key, out DVPortConfigInfo config)
            ? (DVPortConfigInfo)Reflect.Clone(config) : new DVPortConfigInfo { Setting = new DVPortSetting() };
         MoObject entity = TryFind(port.Connectee?.ConnectedEntity);
         port.ProxyHost = entity == null ? null : entity.IsA("HostSystem") ? entity.Ref : entity.Get<VirtualMachineRuntimeInfo>("runtime")?.Host;
         DVPortSetting pgSetting = PortgroupsOf(dvs).FirstOrDefault(p => p.Value == port.PortgroupKey)?.Get<DVPortgroupConfigInfo>("config").DefaultPortConfig;
         BoolPolicy blocked = new[] { port.Config.Setting?.Blocked, pgSetting?.Blocked }.FirstOrDefault(b => b != null && !b.Inherited) ?? DvsConfig(dvs).DefaultPortConfig?.Blocked;
         // LinkUp here is true whenever the port's connected entity can be found in the inventory,
         // unlike the real server, which reports the port's live link state rather than only
         // whether something is attached.
         port.State = new DVPortStatus { LinkUp = entity != null, Blocked = blocked?.Value == true };
         return port;
      }

      private object DistributedVirtualSwitchManager_DVSManagerExportEntity_Task(MoObject self, SelectionSet[] selectionSet)
      {
         return RunTask(null, "dvs.DistributedVirtualSwitchManager.exportEntity", () =>
         {
            var result = new List<EntityBackupConfig>();
            foreach (SelectionSet selection in selectionSet ?? new SelectionSet[0])
            {
               string uuid = (selection as DVSSelection)?.DvsUuid ?? (selection as DVPortgroupSelection)?.DvsUuid;
               MoObject dvs = OfType("DistributedVirtualSwitch").FirstOrDefault(d => d.Get<string>("uuid") == uuid) ?? throw Fault(new NotFound(), "The switch " + uuid + " was not found.");
               if (selection is DVSSelection)
               {
                  result.Add(new EntityBackupConfig { EntityType = "distributedVirtualSwitch", Key = uuid, Name = dvs.Name, Container = dvs.Parent, ConfigBlob = WriteBlob(DvsConfig(dvs)) });
               }
               foreach (string key in (selection as DVPortgroupSelection)?.PortgroupKey ?? new string[0])
               {
                  MoObject pg = PortgroupsOf(dvs).FirstOrDefault(p => p.Value == key) ?? throw Fault(new NotFound(), "The port group " + key + " was not found.");
                  result.Add(new EntityBackupConfig { EntityType = "distributedVirtualPortgroup", Key = key, Name = pg.Name, Container = dvs.Ref, ConfigBlob = WriteBlob(pg.Get<DVPortgroupConfigInfo>("config")) });
               }
            }
            return result.ToArray();
         });
      }

      /// <summary>
      /// Creates the switches (in their container folders) and then the port groups (on their
      /// container switches) of the backups, with new or the original identifiers.
      /// </summary>
      private object DistributedVirtualSwitchManager_DVSManagerImportEntity_Task(MoObject self, EntityBackupConfig[] entityBackup, string importType)
      {
         return RunTask(null, "dvs.DistributedVirtualSwitchManager.importEntity", () =>
         {
            bool original = importType == "createEntityWithOriginalIdentifier";
            var result = new DistributedVirtualSwitchManagerImportResult { DistributedVirtualSwitch = new ManagedObjectReference[0], DistributedVirtualPortgroup = new ManagedObjectReference[0] };
            var switches = new Dictionary<string, MoObject>(StringComparer.Ordinal);
            // The port group names are checked first, so a failed import leaves nothing behind.
            EntityBackupConfig dvsBackup = (entityBackup ?? new EntityBackupConfig[0]).FirstOrDefault(b => b.EntityType == "distributedVirtualSwitch");
            foreach (EntityBackupConfig pg in (entityBackup ?? new EntityBackupConfig[0]).Where(b => b != dvsBackup))
            {
               ManagedObjectReference folder = dvsBackup?.Container ?? Find(pg.Container).Parent;
               CheckUniqueNetworkName(folder, pg.Name);
            }
            foreach (EntityBackupConfig backup in (entityBackup ?? new EntityBackupConfig[0]).OrderBy(b => b.EntityType == "distributedVirtualSwitch" ? 0 : 1))
            {
               if (backup.EntityType == "distributedVirtualSwitch")
               {
                  var config = (EvteToDVSConfigInfo)ReadBlob(backup.ConfigBlob, typeof(EvteToDVSConfigInfo));
                  if (original && OfType("DistributedVirtualSwitch").Any(d => d.Get<string>("uuid") == config.Uuid))
                  {
                     throw Fault(new AlreadyExists { Name = config.Uuid }, "A switch with the identifier " + config.Uuid + " already exists.");
                  }
                  MoObject created = CreateDvs(Find(backup.Container), new DVSCreateSpec
                  {
                     ProductInfo = config.ProductInfo,
                     ConfigSpec = new EvteToDVSConfigSpec
                     {
                        Name = backup.Name ?? config.Name, Description = config.Description, MaxPorts = config.MaxPorts, Contact = config.Contact, UplinkPortPolicy = config.UplinkPortPolicy,
                        DefaultPortConfig = config.DefaultPortConfig, MaxMtu = config.MaxMtu, LinkDiscoveryProtocolConfig = config.LinkDiscoveryProtocolConfig,
                        PvlanConfigSpec = (config.PvlanConfig ?? new EvteToDVSPvlanMapEntry[0]).Select(e => new EvteToDVSPvlanConfigSpec { Operation = "add", PvlanEntry = e }).ToArray()
                     }
                  });
                  if (original)
                  {
                     created.Props["uuid"] = DvsConfig(created).Uuid = config.Uuid;
                  }
                  switches[backup.Key] = created;
                  result.DistributedVirtualSwitch = Append(result.DistributedVirtualSwitch, created.Ref);
               }
               else
               {
                  var config = (DVPortgroupConfigInfo)ReadBlob(backup.ConfigBlob, typeof(DVPortgroupConfigInfo));
                  MoObject dvs = switches.Count > 0 ? switches.Values.First() : Find(backup.Container);
                  MoObject pg = AddPortgroup(dvs, new DVPortgroupConfigSpec { Name = backup.Name ?? config.Name, NumPorts = config.NumPorts, Type = config.Type, Description = config.Description, DefaultPortConfig = config.DefaultPortConfig, Policy = config.Policy });
                  CountPorts(dvs);
                  result.DistributedVirtualPortgroup = Append(result.DistributedVirtualPortgroup, pg.Ref);
               }
            }
            return result;
         });
      }

      /// <summary>A configuration as the XML of the inventory file ("class" names derived types).</summary>
      private static byte[] WriteBlob(object config)
      {
         // The blob is the UTF-8 text of an XML element built by WriteValue, unlike the real
         // server, whose export blob is opaque. A blob exported by the real server therefore fails
         // to parse in ReadBlob and comes back as an InvalidArgument fault on configBlob.
         return Encoding.UTF8.GetBytes(WriteValue("config", config, config.GetType()).ToString());
      }

      private static object ReadBlob(byte[] blob, Type type)
      {
         try
         {
            return InventoryLoader.ReadValue(XElement.Parse(Encoding.UTF8.GetString(blob ?? new byte[0])), type);
         }
         catch (Exception e) when (!(e is VimFaultException))
         {
            throw Fault(new InvalidArgument { InvalidProperty = "configBlob" }, "The backup cannot be read: " + e.Message);
         }
      }

      private static XElement WriteValue(string name, object value, Type declared)
      {
         var element = new XElement(name);
         Type type = value.GetType();
         if (type != (Nullable.GetUnderlyingType(declared) ?? declared) && DataTypes.Find(type.Name) != null)
         {
            element.Add(new XAttribute("class", type.Name));
         }
         if (value is ManagedObjectReference || value is string || type.IsPrimitive || type.IsEnum)
         {
            element.Value = value is bool flag ? (flag ? "true" : "false") : Convert.ToString(value, CultureInfo.InvariantCulture);
         }
         else if (value is Array items)
         {
            foreach (object item in items)
            {
               Type itemType = type.GetElementType();
               element.Add(WriteValue(item is string || item is ManagedObjectReference || item.GetType().IsPrimitive ? "item" : item.GetType().Name, item, itemType));
            }
         }
         else
         {
            foreach (PropertyInfo p in type.GetProperties().Where(p => p.CanWrite && p.GetIndexParameters().Length == 0))
            {
               object member = p.GetValue(value);
               if (member != null)
               {
                  element.Add(WriteValue(char.ToLowerInvariant(p.Name[0]) + p.Name.Substring(1), member, p.PropertyType));
               }
            }
         }
         return element;
      }
   }
}
