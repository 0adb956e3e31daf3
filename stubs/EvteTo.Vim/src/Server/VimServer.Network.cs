// Stand-in for the VI server (EvteTo.Vim): host networking operations (standard switches, port
// groups, VMkernel and service console NICs, DNS and routing, physical NICs, proxy switches).
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvteTo.Vim.Server
{
   internal sealed partial class VimServer
   {
      private HostNetworkInfo NetworkInfo(MoObject networkSystem, out MoObject host)
      {
         host = OwnerHost(networkSystem, "networkSystem");
         HostNetworkInfo info = host?.Get<HostConfigInfo>("config")?.Network;
         if (info == null)
         {
            throw Fault(new HostConfigFault(), "The network system has no host.");
         }
         info.Vswitch = info.Vswitch ?? new HostVirtualSwitch[0];
         info.Portgroup = info.Portgroup ?? new HostPortGroup[0];
         info.Vnic = info.Vnic ?? new HostVirtualNic[0];
         info.ConsoleVnic = info.ConsoleVnic ?? new HostVirtualNic[0];
         info.Pnic = info.Pnic ?? new PhysicalNic[0];
         info.ProxySwitch = info.ProxySwitch ?? new HostProxySwitch[0];
         return info;
      }

      private static T[] Append<T>(T[] items, T item)
      {
         return (items ?? new T[0]).Concat(new[] { item }).ToArray();
      }

      private static HostVirtualSwitch FindSwitch(HostNetworkInfo info, string name)
      {
         HostVirtualSwitch found = info.Vswitch.FirstOrDefault(s => s.Name == name);
         if (found == null)
         {
            throw Fault(new NotFound(), "The virtual switch " + name + " was not found.");
         }
         return found;
      }

      private static HostPortGroup FindPortGroup(HostNetworkInfo info, string name)
      {
         HostPortGroup found = info.Portgroup.FirstOrDefault(p => p.Spec != null && p.Spec.Name == name);
         if (found == null)
         {
            throw Fault(new NotFound(), "The port group " + name + " was not found.");
         }
         return found;
      }

      /// <summary>Sets the switch's spec and the values the server derives from it.</summary>
      private static void ApplySwitchSpec(HostNetworkInfo info, HostVirtualSwitch vswitch, HostVirtualSwitchSpec spec)
      {
         string[] nics = spec.Bridge is HostVirtualSwitchBondBridge bond ? bond.NicDevice ?? new string[0]
            : spec.Bridge is HostVirtualSwitchSimpleBridge simple && simple.NicDevice != null ? new[] { simple.NicDevice }
            : new string[0];
         foreach (string nic in nics)
         {
            if (!info.Pnic.Any(p => p.Device == nic))
            {
               throw Fault(new NotFound(), "The physical NIC " + nic + " was not found.");
            }
            HostVirtualSwitch other = info.Vswitch.FirstOrDefault(s => s != vswitch && s.Spec?.Bridge != null && SwitchNics(s).Contains(nic));
            if (other != null || info.ProxySwitch.Any(p => p.Pnic != null && p.Pnic.Any(k => k.EndsWith("-" + nic, StringComparison.Ordinal))))
            {
               throw Fault(new ResourceInUse { Type = "PhysicalNic", Name = nic }, "The physical NIC " + nic + " is in use.");
            }
         }
         if (spec.Policy == null)
         {
            spec.Policy = vswitch.Spec?.Policy ?? DefaultPolicy(nics);
         }
         vswitch.Spec = spec;
         vswitch.NumPorts = spec.NumPorts;
         vswitch.Mtu = spec.Mtu ?? vswitch.Mtu ?? 1500;
         vswitch.Pnic = nics.Select(n => "key-vim.host.PhysicalNic-" + n).ToArray();
         vswitch.NumPortsAvailable = spec.NumPorts - UsedPorts(info, vswitch);
         foreach (HostPortGroup portGroup in info.Portgroup.Where(p => p.Vswitch == vswitch.Key))
         {
            portGroup.ComputedPolicy = ComputePolicy(vswitch.Spec.Policy, portGroup.Spec.Policy);
         }
      }

      private static string[] SwitchNics(HostVirtualSwitch vswitch)
      {
         return vswitch.Spec.Bridge is HostVirtualSwitchBondBridge bond ? bond.NicDevice ?? new string[0]
            : vswitch.Spec.Bridge is HostVirtualSwitchSimpleBridge simple && simple.NicDevice != null ? new[] { simple.NicDevice }
            : new string[0];
      }

      private static int UsedPorts(HostNetworkInfo info, HostVirtualSwitch vswitch)
      {
         return info.Portgroup.Where(p => p.Vswitch == vswitch.Key).Sum(p => p.Port == null ? 0 : p.Port.Length);
      }

      /// <summary>The port group's policy with what it leaves unset taken from the switch.</summary>
      private static HostNetworkPolicy ComputePolicy(HostNetworkPolicy switchPolicy, HostNetworkPolicy portGroupPolicy)
      {
         var computed = (HostNetworkPolicy)Reflect.Clone(switchPolicy) ?? new HostNetworkPolicy();
         Merge(computed, portGroupPolicy);
         return computed;
      }

      /// <summary>Copies the set properties of the source onto the target, nested data objects merged.</summary>
      private static void Merge(object target, object source)
      {
         if (target == null || source == null)
         {
            return;
         }
         foreach (var p in Reflect.DataProperties(source.GetType()))
         {
            object value = p.GetValue(source);
            if (value == null)
            {
               continue;
            }
            var targetProperty = Reflect.FindProperty(target.GetType(), p.Name);
            if (targetProperty == null || !targetProperty.CanWrite)
            {
               continue;
            }
            object current = targetProperty.GetValue(target);
            Type type = value.GetType();
            bool nested = current != null && !type.IsValueType && !(value is string) && !type.IsArray && !(value is HostNicOrderPolicy)
               && !(value is ManagedObjectReference) && current.GetType() == type;
            if (nested)
            {
               Merge(current, value);
            }
            else
            {
               targetProperty.SetValue(target, Reflect.Clone(value));
            }
         }
      }

      private object HostNetworkSystem_AddVirtualSwitch(MoObject self, string vswitchName, HostVirtualSwitchSpec spec)
      {
         HostNetworkInfo info = NetworkInfo(self, out MoObject host);
         if (string.IsNullOrEmpty(vswitchName) || spec == null)
         {
            throw Fault(new InvalidArgument { InvalidProperty = "vswitchName" }, "A switch name and spec are required.");
         }
         if (info.Vswitch.Any(s => s.Name == vswitchName))
         {
            throw Fault(new AlreadyExists { Name = vswitchName }, "The virtual switch " + vswitchName + " already exists.");
         }
         var vswitch = new HostVirtualSwitch { Name = vswitchName, Key = "key-vim.host.VirtualSwitch-" + vswitchName, Portgroup = new string[0] };
         info.Vswitch = Append(info.Vswitch, vswitch);
         try
         {
            ApplySwitchSpec(info, vswitch, spec);
         }
         catch (VimFaultException)
         {
            info.Vswitch = info.Vswitch.Where(s => s != vswitch).ToArray();
            throw;
         }
         LogEvent("Added virtual switch " + vswitchName + " on " + host.Name);
         return null;
      }

      private object HostNetworkSystem_UpdateVirtualSwitch(MoObject self, string vswitchName, HostVirtualSwitchSpec spec)
      {
         HostNetworkInfo info = NetworkInfo(self, out MoObject host);
         HostVirtualSwitch vswitch = FindSwitch(info, vswitchName);
         if (spec == null)
         {
            throw Fault(new InvalidArgument { InvalidProperty = "spec" }, "A switch spec is required.");
         }
         ApplySwitchSpec(info, vswitch, spec);
         LogEvent("Updated virtual switch " + vswitchName + " on " + host.Name);
         return null;
      }

      private object HostNetworkSystem_RemoveVirtualSwitch(MoObject self, string vswitchName)
      {
         HostNetworkInfo info = NetworkInfo(self, out MoObject host);
         HostVirtualSwitch vswitch = FindSwitch(info, vswitchName);
         List<HostPortGroup> portGroups = info.Portgroup.Where(p => p.Vswitch == vswitch.Key).ToList();
         foreach (HostPortGroup portGroup in portGroups)
         {
            if (info.Vnic.Concat(info.ConsoleVnic).Any(v => v.Portgroup == portGroup.Spec.Name))
            {
               throw Fault(new ResourceInUse { Type = "HostPortGroup", Name = portGroup.Spec.Name }, "The port group " + portGroup.Spec.Name + " has virtual NICs.");
            }
         }
         foreach (HostPortGroup portGroup in portGroups)
         {
            RemovePortGroup(info, host, portGroup);
         }
         info.Vswitch = info.Vswitch.Where(s => s != vswitch).ToArray();
         LogEvent("Removed virtual switch " + vswitchName + " from " + host.Name);
         return null;
      }

      private object HostNetworkSystem_AddPortGroup(MoObject self, HostPortGroupSpec portgrp)
      {
         HostNetworkInfo info = NetworkInfo(self, out MoObject host);
         if (portgrp == null || string.IsNullOrEmpty(portgrp.Name))
         {
            throw Fault(new InvalidArgument { InvalidProperty = "portgrp.name" }, "A port group name is required.");
         }
         HostVirtualSwitch vswitch = FindSwitch(info, portgrp.VswitchName);
         if (info.Portgroup.Any(p => p.Spec.Name == portgrp.Name))
         {
            throw Fault(new AlreadyExists { Name = portgrp.Name }, "The port group " + portgrp.Name + " already exists.");
         }
         portgrp.Policy = portgrp.Policy ?? new HostNetworkPolicy();
         var portGroup = new HostPortGroup
         {
            Key = "key-vim.host.PortGroup-" + portgrp.Name,
            Spec = portgrp,
            Vswitch = vswitch.Key,
            Port = new HostPortGroupPort[0],
            ComputedPolicy = ComputePolicy(vswitch.Spec?.Policy, portgrp.Policy)
         };
         info.Portgroup = Append(info.Portgroup, portGroup);
         vswitch.Portgroup = Append(vswitch.Portgroup, portGroup.Key);
         AttachNetwork(host, portgrp.Name);
         LogEvent("Added port group " + portgrp.Name + " on " + host.Name);
         return null;
      }

      private object HostNetworkSystem_UpdatePortGroup(MoObject self, string pgName, HostPortGroupSpec portgrp)
      {
         HostNetworkInfo info = NetworkInfo(self, out MoObject host);
         HostPortGroup portGroup = FindPortGroup(info, pgName);
         if (portgrp == null)
         {
            throw Fault(new InvalidArgument { InvalidProperty = "portgrp" }, "A port group spec is required.");
         }
         string newName = string.IsNullOrEmpty(portgrp.Name) ? pgName : portgrp.Name;
         if (newName != pgName && info.Portgroup.Any(p => p.Spec.Name == newName))
         {
            throw Fault(new AlreadyExists { Name = newName }, "The port group " + newName + " already exists.");
         }
         HostVirtualSwitch vswitch = FindSwitch(info, string.IsNullOrEmpty(portgrp.VswitchName) ? portGroup.Spec.VswitchName : portgrp.VswitchName);
         if (vswitch.Key != portGroup.Vswitch)
         {
            HostVirtualSwitch old = info.Vswitch.FirstOrDefault(s => s.Key == portGroup.Vswitch);
            if (old != null)
            {
               old.Portgroup = (old.Portgroup ?? new string[0]).Where(k => k != portGroup.Key).ToArray();
            }
         }
         portgrp.Name = newName;
         portgrp.VswitchName = vswitch.Name;
         portgrp.Policy = portgrp.Policy ?? new HostNetworkPolicy();
         string oldKey = portGroup.Key;
         portGroup.Spec = portgrp;
         portGroup.Key = "key-vim.host.PortGroup-" + newName;
         portGroup.Vswitch = vswitch.Key;
         portGroup.ComputedPolicy = ComputePolicy(vswitch.Spec?.Policy, portgrp.Policy);
         vswitch.Portgroup = (vswitch.Portgroup ?? new string[0]).Where(k => k != oldKey).Concat(new[] { portGroup.Key }).ToArray();
         if (newName != pgName)
         {
            foreach (HostVirtualNic nic in info.Vnic.Concat(info.ConsoleVnic).Where(v => v.Portgroup == pgName))
            {
               nic.Portgroup = newName;
               if (nic.Spec != null)
               {
                  nic.Spec.Portgroup = newName;
               }
            }
            DetachNetwork(host, pgName);
            AttachNetwork(host, newName);
         }
         LogEvent("Updated port group " + newName + " on " + host.Name);
         return null;
      }

      private object HostNetworkSystem_RemovePortGroup(MoObject self, string pgName)
      {
         HostNetworkInfo info = NetworkInfo(self, out MoObject host);
         HostPortGroup portGroup = FindPortGroup(info, pgName);
         if (info.Vnic.Concat(info.ConsoleVnic).Any(v => v.Portgroup == pgName))
         {
            throw Fault(new ResourceInUse { Type = "HostPortGroup", Name = pgName }, "The port group " + pgName + " has virtual NICs.");
         }
         RemovePortGroup(info, host, portGroup);
         LogEvent("Removed port group " + pgName + " from " + host.Name);
         return null;
      }

      private void RemovePortGroup(HostNetworkInfo info, MoObject host, HostPortGroup portGroup)
      {
         info.Portgroup = info.Portgroup.Where(p => p != portGroup).ToArray();
         foreach (HostVirtualSwitch vswitch in info.Vswitch.Where(s => s.Key == portGroup.Vswitch))
         {
            vswitch.Portgroup = (vswitch.Portgroup ?? new string[0]).Where(k => k != portGroup.Key).ToArray();
         }
         DetachNetwork(host, portGroup.Spec.Name);
      }

      /// <summary>
      /// Makes the host a member of the standard network of that name in its datacenter, creating
      /// the network when the datacenter has none.
      /// </summary>
      private void AttachNetwork(MoObject host, string name)
      {
         MoObject datacenter = DatacenterOf(host);
         if (datacenter == null)
         {
            return;
         }
         MoObject network = InFolder(datacenter, "networkFolder", "Network").FirstOrDefault(n => n.Type == "Network" && n.Name == name);
         if (network == null)
         {
            network = Add("Network", null, "network");
            network.Name = name;
            network.Parent = datacenter.Get<ManagedObjectReference>("networkFolder");
            network.Props["summary"] = new NetworkSummary { Network = network.Ref, Name = name, Accessible = true };
         }
         var networks = host.Get<ManagedObjectReference[]>("network") ?? new ManagedObjectReference[0];
         if (!networks.Any(n => n.Value == network.Value))
         {
            host.Props["network"] = Append(networks, network.Ref);
         }
      }

      /// <summary>
      /// Takes the host out of the standard network of that name; a network no host and no
      /// virtual machine uses any more is removed.
      /// </summary>
      private void DetachNetwork(MoObject host, string name)
      {
         var networks = host.Get<ManagedObjectReference[]>("network") ?? new ManagedObjectReference[0];
         MoObject network = networks.Select(TryFind).FirstOrDefault(n => n != null && n.Type == "Network" && n.Name == name);
         if (network == null)
         {
            return;
         }
         host.Props["network"] = networks.Where(n => n.Value != network.Value).ToArray();
         if (!Referring("HostSystem", "network", network).Any() && !Referring("VirtualMachine", "network", network).Any())
         {
            Remove(network);
         }
      }

      private HostVirtualNic AddNic(MoObject self, bool console, string portgroup, HostVirtualNicSpec nic, out MoObject host)
      {
         HostNetworkInfo info = NetworkInfo(self, out host);
         if (nic == null)
         {
            throw Fault(new InvalidArgument { InvalidProperty = "nic" }, "A NIC spec is required.");
         }
         HostPortGroup portGroup = null;
         if (nic.DistributedVirtualPort == null)
         {
            portGroup = FindPortGroup(info, portgroup);
         }
         HostVirtualNic[] existing = console ? info.ConsoleVnic : info.Vnic;
         string prefix = console ? "vswif" : "vmk";
         int index = 0;
         while (info.Vnic.Concat(info.ConsoleVnic).Any(v => v.Device == prefix + index))
         {
            index++;
         }
         string device = prefix + index;
         nic.Mac = nic.Mac ?? NewMac();
         nic.Mtu = nic.Mtu ?? 1500;
         nic.Portgroup = portGroup != null ? portgroup : null;
         var created = new HostVirtualNic
         {
            Device = device,
            Key = "key-vim.host.VirtualNic-" + device,
            Portgroup = portGroup != null ? portgroup : string.Empty,
            Port = portGroup != null ? "key-vim.host.PortGroup.Port-" + (_nextId++) : null,
            Spec = nic
         };
         if (portGroup != null)
         {
            portGroup.Port = Append(portGroup.Port, new HostPortGroupPort { Key = created.Port, Mac = new[] { nic.Mac }, Type = console ? "host" : "host" });
         }
         if (console)
         {
            info.ConsoleVnic = Append(existing, created);
         }
         else
         {
            info.Vnic = Append(existing, created);
         }
         return created;
      }

      private object HostNetworkSystem_AddVirtualNic(MoObject self, string portgroup, HostVirtualNicSpec nic)
      {
         HostVirtualNic created = AddNic(self, false, portgroup, nic, out MoObject host);
         LogEvent("Added virtual NIC " + created.Device + " on " + host.Name);
         return created.Device;
      }

      private object HostNetworkSystem_AddServiceConsoleVirtualNic(MoObject self, string portgroup, HostVirtualNicSpec nic)
      {
         HostVirtualNic created = AddNic(self, true, portgroup, nic, out MoObject host);
         LogEvent("Added service console NIC " + created.Device + " on " + host.Name);
         return created.Device;
      }

      private void UpdateNic(MoObject self, bool console, string device, HostVirtualNicSpec nic)
      {
         HostNetworkInfo info = NetworkInfo(self, out MoObject host);
         HostVirtualNic found = (console ? info.ConsoleVnic : info.Vnic).FirstOrDefault(v => v.Device == device);
         if (found == null)
         {
            throw Fault(new NotFound(), "The virtual NIC " + device + " was not found.");
         }
         if (nic == null)
         {
            throw Fault(new InvalidArgument { InvalidProperty = "nic" }, "A NIC spec is required.");
         }
         if (!string.IsNullOrEmpty(nic.Portgroup) && nic.Portgroup != found.Portgroup)
         {
            HostPortGroup target = FindPortGroup(info, nic.Portgroup);
            foreach (HostPortGroup old in info.Portgroup.Where(p => p.Spec.Name == found.Portgroup))
            {
               old.Port = (old.Port ?? new HostPortGroupPort[0]).Where(p => p.Key != found.Port).ToArray();
            }
            target.Port = Append(target.Port, new HostPortGroupPort { Key = found.Port, Mac = new[] { found.Spec?.Mac }, Type = "host" });
            found.Portgroup = nic.Portgroup;
         }
         if (nic.DistributedVirtualPort != null)
         {
            foreach (HostPortGroup old in info.Portgroup.Where(p => p.Spec.Name == found.Portgroup))
            {
               old.Port = (old.Port ?? new HostPortGroupPort[0]).Where(p => p.Key != found.Port).ToArray();
            }
            found.Portgroup = string.Empty;
            if (found.Spec != null)
            {
               found.Spec.Portgroup = null;
            }
         }
         if (found.Spec == null)
         {
            found.Spec = new HostVirtualNicSpec();
         }
         Merge(found.Spec, nic);
         if (nic.Ip != null)
         {
            found.Spec.Ip = (HostIpConfig)Reflect.Clone(nic.Ip);
         }
         LogEvent("Updated virtual NIC " + device + " on " + host.Name);
      }

      private object HostNetworkSystem_UpdateVirtualNic(MoObject self, string device, HostVirtualNicSpec nic)
      {
         UpdateNic(self, false, device, nic);
         return null;
      }

      private object HostNetworkSystem_UpdateServiceConsoleVirtualNic(MoObject self, string device, HostVirtualNicSpec nic)
      {
         UpdateNic(self, true, device, nic);
         return null;
      }

      private void RemoveNic(MoObject self, bool console, string device)
      {
         HostNetworkInfo info = NetworkInfo(self, out MoObject host);
         HostVirtualNic found = (console ? info.ConsoleVnic : info.Vnic).FirstOrDefault(v => v.Device == device);
         if (found == null)
         {
            throw Fault(new NotFound(), "The virtual NIC " + device + " was not found.");
         }
         foreach (HostPortGroup portGroup in info.Portgroup.Where(p => p.Spec.Name == found.Portgroup))
         {
            portGroup.Port = (portGroup.Port ?? new HostPortGroupPort[0]).Where(p => p.Key != found.Port).ToArray();
         }
         if (console)
         {
            info.ConsoleVnic = info.ConsoleVnic.Where(v => v != found).ToArray();
         }
         else
         {
            info.Vnic = info.Vnic.Where(v => v != found).ToArray();
            HostVirtualNicManagerInfo nicManager = host.Get<HostConfigInfo>("config")?.VirtualNicManagerInfo;
            foreach (VirtualNicManagerNetConfig netConfig in nicManager?.NetConfig ?? new VirtualNicManagerNetConfig[0])
            {
               netConfig.SelectedVnic = (netConfig.SelectedVnic ?? new string[0]).Where(k => !k.EndsWith(found.Key, StringComparison.Ordinal)).ToArray();
            }
         }
         LogEvent("Removed virtual NIC " + device + " from " + host.Name);
      }

      private object HostNetworkSystem_RemoveVirtualNic(MoObject self, string device)
      {
         RemoveNic(self, false, device);
         return null;
      }

      private object HostNetworkSystem_RemoveServiceConsoleVirtualNic(MoObject self, string device)
      {
         RemoveNic(self, true, device);
         return null;
      }

      private object HostNetworkSystem_UpdateDnsConfig(MoObject self, HostDnsConfig config)
      {
         HostNetworkInfo info = NetworkInfo(self, out MoObject host);
         info.DnsConfig = config ?? throw Fault(new InvalidArgument { InvalidProperty = "config" }, "A DNS config is required.");
         LogEvent("Updated the DNS configuration of " + host.Name);
         return null;
      }

      private object HostNetworkSystem_UpdateIpRouteConfig(MoObject self, HostIpRouteConfig config)
      {
         HostNetworkInfo info = NetworkInfo(self, out MoObject host);
         info.IpRouteConfig = config ?? throw Fault(new InvalidArgument { InvalidProperty = "config" }, "A route config is required.");
         LogEvent("Updated the IP route configuration of " + host.Name);
         return null;
      }

      private object HostNetworkSystem_UpdateConsoleIpRouteConfig(MoObject self, HostIpRouteConfig config)
      {
         HostNetworkInfo info = NetworkInfo(self, out MoObject host);
         info.ConsoleIpRouteConfig = config ?? throw Fault(new InvalidArgument { InvalidProperty = "config" }, "A route config is required.");
         LogEvent("Updated the console IP route configuration of " + host.Name);
         return null;
      }

      private object HostNetworkSystem_UpdatePhysicalNicLinkSpeed(MoObject self, string device, PhysicalNicLinkInfo linkSpeed)
      {
         HostNetworkInfo info = NetworkInfo(self, out MoObject host);
         PhysicalNic pnic = info.Pnic.FirstOrDefault(p => p.Device == device);
         if (pnic == null)
         {
            throw Fault(new NotFound(), "The physical NIC " + device + " was not found.");
         }
         if (linkSpeed != null && pnic.ValidLinkSpecification != null && pnic.ValidLinkSpecification.Length > 0
            && !pnic.ValidLinkSpecification.Any(v => v.SpeedMb == linkSpeed.SpeedMb && v.Duplex == linkSpeed.Duplex))
         {
            throw Fault(new InvalidArgument { InvalidProperty = "linkSpeed" }, "The link speed is not valid for " + device + ".");
         }
         pnic.Spec = pnic.Spec ?? new PhysicalNicSpec();
         pnic.Spec.LinkSpeed = linkSpeed;
         // No speed means auto-negotiation: the NIC links at its fastest valid speed.
         pnic.LinkSpeed = linkSpeed ?? pnic.ValidLinkSpecification?.OrderByDescending(v => v.SpeedMb).FirstOrDefault() ?? pnic.LinkSpeed;
         LogEvent("Updated the link speed of " + device + " on " + host.Name);
         return null;
      }

      /// <summary>
      /// Applies a network configuration: each switch, port group, NIC and proxy switch entry by
      /// its change operation (add, edit, remove), then the DNS and route configurations.
      /// </summary>
      private object HostNetworkSystem_UpdateNetworkConfig(MoObject self, HostNetworkConfig config, string changeMode)
      {
         HostNetworkInfo info = NetworkInfo(self, out MoObject host);
         if (config == null)
         {
            throw Fault(new InvalidArgument { InvalidProperty = "config" }, "A network config is required.");
         }
         var result = new HostNetworkConfigResult { VnicDevice = new string[0], ConsoleVnicDevice = new string[0] };
         foreach (HostVirtualSwitchConfig vswitch in config.Vswitch ?? new HostVirtualSwitchConfig[0])
         {
            switch (vswitch.ChangeOperation ?? "edit")
            {
               case "add": HostNetworkSystem_AddVirtualSwitch(self, vswitch.Name, vswitch.Spec); break;
               case "remove": HostNetworkSystem_RemoveVirtualSwitch(self, vswitch.Name); break;
               default:
                  // Unlike the VI server, where the "replace" change mode makes the given
                  // configuration replace the host's whole current network configuration, this
                  // stub leaves any switch, port group or NIC that the config does not list in
                  // place. Here "replace" only means that an "edit" entry naming a switch the host
                  // lacks adds that switch, where the "modify" mode would fail on it with
                  // NotFound.
                  if (info.Vswitch.Any(s => s.Name == vswitch.Name) || changeMode != "replace")
                  {
                     HostNetworkSystem_UpdateVirtualSwitch(self, vswitch.Name, vswitch.Spec);
                  }
                  else
                  {
                     HostNetworkSystem_AddVirtualSwitch(self, vswitch.Name, vswitch.Spec);
                  }
                  break;
            }
         }
         foreach (HostPortGroupConfig portGroup in config.Portgroup ?? new HostPortGroupConfig[0])
         {
            switch (portGroup.ChangeOperation ?? "edit")
            {
               case "add": HostNetworkSystem_AddPortGroup(self, portGroup.Spec); break;
               case "remove": HostNetworkSystem_RemovePortGroup(self, portGroup.Spec.Name); break;
               default: HostNetworkSystem_UpdatePortGroup(self, portGroup.Spec.Name, portGroup.Spec); break;
            }
         }
         foreach (var pair in new[] { (false, config.Vnic), (true, config.ConsoleVnic) })
         {
            foreach (HostVirtualNicConfig nic in pair.Item2 ?? new HostVirtualNicConfig[0])
            {
               switch (nic.ChangeOperation ?? "edit")
               {
                  case "add":
                     HostVirtualNic created = AddNic(self, pair.Item1, nic.Portgroup, nic.Spec, out MoObject unused);
                     if (pair.Item1)
                     {
                        result.ConsoleVnicDevice = Append(result.ConsoleVnicDevice, created.Device);
                     }
                     else
                     {
                        result.VnicDevice = Append(result.VnicDevice, created.Device);
                     }
                     break;
                  case "remove": RemoveNic(self, pair.Item1, nic.Device); break;
                  default: UpdateNic(self, pair.Item1, nic.Device, nic.Spec); break;
               }
            }
         }
         foreach (HostProxySwitchConfig proxy in config.ProxySwitch ?? new HostProxySwitchConfig[0])
         {
            HostProxySwitch found = info.ProxySwitch.FirstOrDefault(p => p.DvsUuid == proxy.Uuid);
            if (proxy.ChangeOperation == "remove")
            {
               info.ProxySwitch = info.ProxySwitch.Where(p => p != found).ToArray();
               continue;
            }
            if (found == null)
            {
               if (proxy.ChangeOperation != "add")
               {
                  throw Fault(new NotFound(), "The host is not a member of the distributed switch " + proxy.Uuid + ".");
               }
               found = new HostProxySwitch { DvsUuid = proxy.Uuid, Key = proxy.Uuid, NumPorts = 512, Mtu = 1500 };
               MoObject dvs = OfType("DistributedVirtualSwitch").FirstOrDefault(d => d.Get<string>("uuid") == proxy.Uuid);
               found.DvsName = dvs?.Name;
               info.ProxySwitch = Append(info.ProxySwitch, found);
            }
            found.Spec = proxy.Spec;
            var pnicSpecs = (proxy.Spec?.Backing as DistributedVirtualSwitchHostMemberPnicBacking)?.PnicSpec ?? new DistributedVirtualSwitchHostMemberPnicSpec[0];
            foreach (DistributedVirtualSwitchHostMemberPnicSpec pnicSpec in pnicSpecs)
            {
               if (!info.Pnic.Any(p => p.Device == pnicSpec.PnicDevice))
               {
                  throw Fault(new NotFound(), "The physical NIC " + pnicSpec.PnicDevice + " was not found.");
               }
               if (info.Vswitch.Any(s => s.Spec?.Bridge != null && SwitchNics(s).Contains(pnicSpec.PnicDevice)))
               {
                  throw Fault(new ResourceInUse { Type = "PhysicalNic", Name = pnicSpec.PnicDevice }, "The physical NIC " + pnicSpec.PnicDevice + " is in use.");
               }
            }
            found.Pnic = pnicSpecs.Select(p => "key-vim.host.PhysicalNic-" + p.PnicDevice).ToArray();
         }
         if (config.DnsConfig != null)
         {
            info.DnsConfig = config.DnsConfig;
         }
         if (config.IpRouteConfig != null)
         {
            info.IpRouteConfig = config.IpRouteConfig;
         }
         if (config.ConsoleIpRouteConfig != null)
         {
            info.ConsoleIpRouteConfig = config.ConsoleIpRouteConfig;
         }
         if (config.IpV6Enabled.HasValue)
         {
            info.IpV6Enabled = config.IpV6Enabled;
         }
         LogEvent("Updated the network configuration of " + host.Name);
         return result;
      }

      private object HostVirtualNicManager_SelectVnicForNicType(MoObject self, string nicType, string device)
      {
         SelectVnic(OwnerHost(self, "virtualNicManager"), nicType, device, true);
         return null;
      }

      private object HostVirtualNicManager_DeselectVnicForNicType(MoObject self, string nicType, string device)
      {
         SelectVnic(OwnerHost(self, "virtualNicManager"), nicType, device, false);
         return null;
      }

      private object HostVMotionSystem_SelectVnic(MoObject self, string device)
      {
         SelectVnic(OwnerHost(self, "vmotionSystem"), "vmotion", device, true);
         return null;
      }

      private object HostVMotionSystem_DeselectVnic(MoObject self)
      {
         SelectVnic(OwnerHost(self, "vmotionSystem"), "vmotion", null, false);
         return null;
      }

      /// <summary>
      /// Selects or deselects a VMkernel NIC for a traffic type; a null device deselects all.
      /// Selected NICs are named "type.key".
      /// </summary>
      private void SelectVnic(MoObject host, string nicType, string device, bool select)
      {
         HostConfigInfo config = host?.Get<HostConfigInfo>("config");
         if (config == null)
         {
            throw Fault(new HostConfigFault(), "The manager has no host.");
         }
         VirtualNicManagerNetConfig netConfig = config.VirtualNicManagerInfo?.NetConfig?.FirstOrDefault(n => n.NicType == nicType);
         if (netConfig == null)
         {
            throw Fault(new InvalidArgument { InvalidProperty = "nicType" }, "The NIC type " + nicType + " is not supported.");
         }
         string selected = null;
         if (device != null)
         {
            HostVirtualNic nic = (config.Network?.Vnic ?? new HostVirtualNic[0]).FirstOrDefault(v => v.Device == device);
            if (nic == null)
            {
               throw Fault(new InvalidArgument { InvalidProperty = "device" }, "The virtual NIC " + device + " was not found.");
            }
            selected = nicType + "." + nic.Key;
         }
         string[] current = netConfig.SelectedVnic ?? new string[0];
         if (select)
         {
            netConfig.SelectedVnic = (netConfig.MultiSelectAllowed ? current : new string[0]).Where(s => s != selected).Concat(new[] { selected }).ToArray();
         }
         else
         {
            netConfig.SelectedVnic = selected == null ? new string[0] : current.Where(s => s != selected).ToArray();
         }
         LogEvent((select ? "Selected " : "Deselected ") + (device ?? "all NICs") + " for " + nicType + " on " + host.Name);
      }

      private object HostFirewallSystem_EnableRuleset(MoObject self, string id)
      {
         SetRuleset(self, id, true);
         return null;
      }

      private object HostFirewallSystem_DisableRuleset(MoObject self, string id)
      {
         SetRuleset(self, id, false);
         return null;
      }

      private void SetRuleset(MoObject self, string id, bool enabled)
      {
         HostFirewallRuleset ruleset = self.Get<HostFirewallInfo>("firewallInfo")?.Ruleset?.FirstOrDefault(r => r.Key == id);
         if (ruleset == null)
         {
            throw Fault(new NotFound(), "The firewall ruleset " + id + " was not found.");
         }
         ruleset.Enabled = enabled;
         LogEvent((enabled ? "Enabled" : "Disabled") + " the firewall ruleset " + id);
      }

      private object HostVsanSystem_UpdateVsan_Task(MoObject self, VsanHostConfigInfo config)
      {
         return RunTask(self, "host.VsanSystem.update", () =>
         {
            var current = self.Get<VsanHostConfigInfo>("config");
            if (current == null)
            {
               self.Props["config"] = config;
            }
            else
            {
               Merge(current, config);
            }
            return null;
         });
      }

      private object HostSystem_AcquireCimServicesTicket(MoObject self)
      {
         return new HostServiceTicket { SessionId = Guid.NewGuid().ToString(), Host = self.Name, Service = "cim" };
      }
   }
}
