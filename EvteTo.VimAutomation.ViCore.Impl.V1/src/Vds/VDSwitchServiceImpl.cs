/*
 * Manages the distributed switches of one connection by building server specs and running the
 * switch's, its folder's and the switch manager's operations. A switch is looked up by the value
 * of its server reference through VDHelper, and each lookup reads the switch anew. Creating,
 * copying, importing, reconfiguring and removing a switch return a task whose result, where one is
 * given, is turned back into the switch by that lookup. Uplink, private VLAN and export changes
 * instead block until the server task ends. A copy or backup restore goes through export, which
 * produces backup entries, and import, which sends them to the switch manager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using EvteTo.VimAutomation.Vds.Types.V1;
using EvteTo.VimAutomation.ViCore.Impl.Resources;
using EvteTo.VimAutomation.ViCore.Impl.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking.Nic;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using PhysicalNic = EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking.Nic.PhysicalNic;
using TaskInterop = EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Vds
{
   /// <summary>
   /// Distributed switches of one connection, changed through the switch's and the switch
   /// manager's server operations.
   /// </summary>
   internal class VDSwitchServiceImpl : VDSwitchService
   {
      /// <summary>
      /// The connection every lookup, view and task of this service goes through.
      /// </summary>
      private readonly VimClient _client;

      public VDSwitchServiceImpl(VimClient client)
      {
         _client = client;
      }

      /// <summary>
      /// Derived from the connection on each read; used to build the server object views.
      /// </summary>
      private Vim.VimClient ViNet
      {
         get { return VDHelper.ViNet(_client); }
      }

      internal VDSwitchImpl GetSwitch(Vim.ManagedObjectReference moRef)
      {
         // Matches on the reference value alone, not its type; gives null when no switch of the
         // connection matches.
         return VDHelper.GetSwitches(_client, s => s.MoRef.Value == moRef.Value).FirstOrDefault();
      }

      public IEnumerable<VDSwitchInterop> GetVDSwitchById(IEnumerable<string> ids)
      {
         // The ids become reference values in a set, so duplicate ids collapse and each switch is
         // tested by one set lookup.
         var values = new HashSet<string>(ids.Select(id => InteropHelper.ConvertToMoRef(id).Value));
         return VDHelper.GetSwitches(_client, s => values.Contains(s.MoRef.Value));
      }

      public VDSwitchInterop GetSmartLazyVDSwitch(string uid, string name)
      {
         // Only the value part of the uid is passed on as an id; the error names the switch by its
         // name, or by the uid when the name is null.
         return GetVDSwitchById(new[] { DistinguishedName.GetRdnValue(uid) }).FirstOrDefault()
            ?? throw new ArgumentException(string.Format("The distributed switch {0} was not found.", name ?? uid));
      }

      /// <summary>The network folder of a datacenter, or the folder itself.</summary>
      private Vim.ManagedObjectReference NetworkFolder(VIContainerInterop location)
      {
         Vim.ManagedObjectReference moRef = InteropHelper.ConvertToMoRef(location.Id);
         // Any container that is not a datacenter, such as a folder, is used as the parent
         // unchanged.
         if (moRef.Type != "Datacenter")
         {
            return moRef;
         }
         var datacenter = new Vim.Datacenter(ViNet, moRef);
         // Loads only the networkFolder property before it is read.
         datacenter.UpdateViewData("networkFolder");
         return datacenter.NetworkFolder;
      }

      private TaskInterop CreateTask(string name, Func<Vim.ManagedObjectReference> start)
      {
         // A create task yields the switch reference itself, an import task an import result whose
         // first switch is taken; either is turned into the switch object.
         return VDHelper.Task(_client, "VdsImpl_VDSwitchServiceImpl_NewVDSwitch_ViError", name, start,
            result => GetSwitch(result as Vim.ManagedObjectReference ?? ((Vim.DistributedVirtualSwitchManagerImportResult)result).DistributedVirtualSwitch[0]));
      }

      public TaskInterop NewVDSwitch(VIContainerInterop location, string name, string contactDetails, string contactName,
         LinkDiscoveryProtocol? linkDiscoveryProtocol, LinkDiscoveryOperation? linkDiscoveryProtocolOperation,
         int? maxPorts, int? mtu, string notes, int? numUplinkPorts, string version)
      {
         // Contact info is sent only when a name or details are given. Uplinks are named from one
         // upward: 3 gives dvUplink1, dvUplink2, dvUplink3, and 0 an empty list. Link discovery
         // defaults missing parts to CDP and Listen, and Disabled is sent as "none", so giving
         // only Disabled sends protocol "cdp" with operation "none".
         var spec = new Vim.EvteToDVSConfigSpec
         {
            Name = name, Description = notes, MaxPorts = maxPorts, MaxMtu = mtu,
            Contact = contactName == null && contactDetails == null ? null : new Vim.DVSContactInfo { Name = contactName, Contact = contactDetails },
            UplinkPortPolicy = numUplinkPorts == null ? null : new Vim.DVSNameArrayUplinkPortPolicy { UplinkPortName = Enumerable.Range(1, numUplinkPorts.Value).Select(i => "dvUplink" + i).ToArray() },
            LinkDiscoveryProtocolConfig = linkDiscoveryProtocol == null && linkDiscoveryProtocolOperation == null ? null : new Vim.LinkDiscoveryProtocolConfig
            {
               Protocol = (linkDiscoveryProtocol ?? LinkDiscoveryProtocol.CDP).ToString().ToLowerInvariant(),
               Operation = linkDiscoveryProtocolOperation == LinkDiscoveryOperation.Disabled ? "none" : (linkDiscoveryProtocolOperation ?? LinkDiscoveryOperation.Listen).ToString().ToLowerInvariant()
            }
         };
         // The parent folder is resolved now, outside the start delegate, so a datacenter lookup
         // failure surfaces from this call.
         var folder = new Vim.Folder(ViNet, NetworkFolder(location));
         return CreateTask("NewVDSwitch", () => folder.CreateDVS_Task(new Vim.DVSCreateSpec
         {
            ConfigSpec = spec, ProductInfo = version == null ? null : new Vim.DistributedVirtualSwitchProductSpec { Version = version }
         }));
      }

      /// <summary>A copy is the import of the reference switch's export, with new identifiers.</summary>
      public TaskInterop NewVDSwitch(VIContainerInterop location, string name, VDSwitchInterop referenceVDSwitch, bool withoutPortGroups)
      {
         // Port groups are exported unless withoutPortGroups is set, and the import always asks
         // for new identifiers so the copy does not clash with its source.
         return Import(location, Export((VDSwitchImpl)referenceVDSwitch, !withoutPortGroups), name, false);
      }

      public TaskInterop NewVDSwitchFromBackup(VIContainerInterop location, string backupPath, string name, bool keepIdentifiers, bool withoutPortGroups)
      {
         // With withoutPortGroups only switch entries survive the filter; the check then needs at
         // least one switch entry either way.
         var backups = VDHelper.ReadBackup(backupPath).Where(b => !withoutPortGroups || b.EntityType == "distributedVirtualSwitch").ToArray();
         if (!backups.Any(b => b.EntityType == "distributedVirtualSwitch"))
         {
            throw new ArgumentException(string.Format("The file '{0}' holds no distributed switch.", backupPath));
         }
         return Import(location, backups, name, keepIdentifiers);
      }

      private TaskInterop Import(VIContainerInterop location, Vim.EntityBackupConfig[] backups, string name, bool keepIdentifiers)
      {
         // Only the first switch entry gets the new parent folder and, when name is not null, the
         // new name; other entries are sent as read.
         Vim.EntityBackupConfig dvs = backups.First(b => b.EntityType == "distributedVirtualSwitch");
         dvs.Container = NetworkFolder(location);
         dvs.Name = name ?? dvs.Name;
         var manager = new Vim.DistributedVirtualSwitchManager(ViNet, ViNet.ServiceContent.DvSwitchManager);
         // The identifier mode string chosen here decides whether the server keeps the backup's
         // identifiers or makes new ones.
         return CreateTask("NewVDSwitch", () => manager.DVSManagerImportEntity_Task(backups,
            keepIdentifiers ? "createEntityWithOriginalIdentifier" : "createEntityWithNewIdentifier"));
      }

      public TaskInterop RemoveVDSwitch(VDSwitchInterop vdSwitch)
      {
         var view = new Vim.DistributedVirtualSwitch(ViNet, ((VDSwitchImpl)vdSwitch).MoRef);
         // No result converter is given, as the switch no longer exists when the task ends.
         return VDHelper.Task(_client, "VdsImpl_VDSwitchServiceImpl_RemoveVDSwitch_ViError", "RemoveVDSwitch", view.Destroy_Task, null);
      }

      private TaskInterop Reconfigure(VDSwitchInterop vdSwitch, string name, Vim.DVSConfigSpec spec)
      {
         var impl = (VDSwitchImpl)vdSwitch;
         // The config version of the switch as last read goes with the spec, so the server can
         // refuse the change if the switch changed since; the name also forms the error id, such
         // as VdsImpl_VDSwitchServiceImpl_AddVDSwitchVMHost_ViError.
         spec.ConfigVersion = impl.Config.ConfigVersion;
         var view = new Vim.DistributedVirtualSwitch(ViNet, impl.MoRef);
         return VDHelper.Task(_client, "VdsImpl_VDSwitchServiceImpl_" + name + "_ViError", name, () => view.ReconfigureDvs_Task(spec), result => GetSwitch(impl.MoRef));
      }

      public TaskInterop AddVDSwitchVMHost(VDSwitchInterop vdSwitch, List<VMHostInterop> vmHosts)
      {
         return Reconfigure(vdSwitch, "AddVDSwitchVMHost", new Vim.DVSConfigSpec { Host = HostSpecs("add", vmHosts) });
      }

      public TaskInterop RemoveVDSwtichVMHost(VDSwitchInterop vdSwitch, List<VMHostInterop> vmHosts)
      {
         return Reconfigure(vdSwitch, "RemoveVDSwitchVMHost", new Vim.DVSConfigSpec { Host = HostSpecs("remove", vmHosts) });
      }

      private static Vim.DistributedVirtualSwitchHostMemberConfigSpec[] HostSpecs(string operation, List<VMHostInterop> vmHosts)
      {
         // One member spec per host, all with the same operation.
         return vmHosts.Select(h => new Vim.DistributedVirtualSwitchHostMemberConfigSpec { Operation = operation, Host = InteropHelper.ConvertToMoRef(h.Id) }).ToArray();
      }

      /// <summary>The proxy switches of the host, read from its network configuration.</summary>
      private Vim.HostProxySwitch[] ProxySwitches(string hostId)
      {
         var host = new Vim.HostSystem(ViNet, InteropHelper.ConvertToMoRef(hostId));
         host.UpdateViewData("config.network.proxySwitch");
         // An empty array when the host has no config, network or proxy switches, so callers can
         // search it without null checks.
         return host.Config?.Network?.ProxySwitch ?? new Vim.HostProxySwitch[0];
      }

      private static Vim.DistributedVirtualSwitchHostMemberPnicSpec[] PnicSpecs(Vim.HostProxySwitch proxySwitch)
      {
         // A null proxy switch or a backing of another kind gives an empty list.
         return (proxySwitch?.Spec?.Backing as Vim.DistributedVirtualSwitchHostMemberPnicBacking)?.PnicSpec ?? new Vim.DistributedVirtualSwitchHostMemberPnicSpec[0];
      }

      private static Vim.DistributedVirtualSwitchHostMemberConfigSpec UplinkSpec(string hostId, bool isMember, IEnumerable<Vim.DistributedVirtualSwitchHostMemberPnicSpec> pnics)
      {
         // A host that already has a proxy switch for the switch is edited, any other is added;
         // the pnic list replaces the host's whole backing, so it must hold every NIC to keep.
         return new Vim.DistributedVirtualSwitchHostMemberConfigSpec
         {
            Operation = isMember ? "edit" : "add", Host = InteropHelper.ConvertToMoRef(hostId),
            Backing = new Vim.DistributedVirtualSwitchHostMemberPnicBacking { PnicSpec = pnics.ToArray() }
         };
      }

      private void SetUplinks(Vim.ManagedObjectReference dvs, params Vim.DistributedVirtualSwitchHostMemberConfigSpec[] hosts)
      {
         var spec = new Vim.DVSConfigSpec { Host = hosts };
         // Blocks until the reconfigure task ends; no config version is sent with this spec.
         VDHelper.Wait(_client, "VdsImpl_VDSwitchServiceImpl_SetUplinks_ViError", () => new Vim.DistributedVirtualSwitch(ViNet, dvs).ReconfigureDvs_Task(spec));
      }

      public void AddVDSwitchPhysicalNetworkAdapter(IList<PhysicalNicInterop> physicalNics, IList<HostVirtualNicInterop> virtualNics,
         IList<VDPortgroupInterop> virtualNicPortgroups, DistributedSwitchInterop distributedSwitch)
      {
         VDSwitchImpl vdSwitch = GetSwitch(InteropHelper.ConvertToMoRef(distributedSwitch.Id));
         // Each NIC goes to its own host: one host member spec per host.
         SetUplinks(vdSwitch.MoRef, physicalNics.GroupBy(n => n.VMHostId).Select(hostNics =>
         {
            // The proxy switch's DvsUuid is compared with the switch Key; none found means the
            // host is not yet a member.
            Vim.HostProxySwitch proxySwitch = ProxySwitches(hostNics.Key).FirstOrDefault(p => p.DvsUuid == vdSwitch.Key);
            var pnics = PnicSpecs(proxySwitch).ToList();
            // Existing uplinks are kept and new devices appended once: with vmnic0 present, adding
            // vmnic0 and vmnic1 gives vmnic0, vmnic1.
            pnics.AddRange(hostNics.Where(n => !pnics.Any(p => p.PnicDevice == n.DeviceName))
               .Select(n => new Vim.DistributedVirtualSwitchHostMemberPnicSpec { PnicDevice = n.DeviceName }));
            return UplinkSpec(hostNics.Key, proxySwitch != null, pnics);
         }).ToArray());
         var networkService = (VirtualNetworkServiceImpl)_client.VirtualNetworkService;
         // Virtual NICs move only after the uplinks are set; a single port group serves every NIC,
         // otherwise NIC i goes to port group i, and a null list skips the loop.
         for (int i = 0; virtualNics != null && i < virtualNics.Count; i++)
         {
            networkService.MoveVirtualNetworkAdapter(virtualNics[i], virtualNicPortgroups[virtualNicPortgroups.Count == 1 ? 0 : i]);
         }
      }

      public void RemoveVDSwitchPhysicalNetworkAdapter(PhysicalNic physicalNic)
      {
         // The proxy switch is the one whose uplinks hold this device name; none means the adapter
         // is on no distributed switch of the host.
         Vim.HostProxySwitch proxySwitch = ProxySwitches(physicalNic.VMHostId).FirstOrDefault(p => PnicSpecs(p).Any(s => s.PnicDevice == physicalNic.DeviceName));
         if (proxySwitch == null)
         {
            throw new ArgumentException(string.Format(Strings.ViCore_VirtualNetworkServiceImpl_RemoveVirtualSwitchPhysicalNetworkAdapter_AdapterNotAdded, physicalNic.Name));
         }
         // The switch is matched by its config uuid; First throws when no switch of the connection
         // has it.
         VDSwitchImpl vdSwitch = VDHelper.GetSwitches(_client, s => s.Config.Uuid == proxySwitch.DvsUuid).First();
         // The host is edited to keep every uplink but this one: vmnic0, vmnic1 less vmnic1 leaves
         // vmnic0.
         SetUplinks(vdSwitch.MoRef, UplinkSpec(physicalNic.VMHostId, true, PnicSpecs(proxySwitch).Where(s => s.PnicDevice != physicalNic.DeviceName)));
      }

      public void RemoveVDSwitchPrivateVlan(VDSwitchPrivateVlanInterop privateVlan)
      {
         // The switch is read again so the spec carries its current config version.
         var vdSwitch = GetSwitch(((VDSwitchImpl)privateVlan.VdSwitch).MoRef);
         var spec = new Vim.EvteToDVSConfigSpec
         {
            ConfigVersion = vdSwitch.Config.ConfigVersion,
            PvlanConfigSpec = new[]
            {
               new Vim.EvteToDVSPvlanConfigSpec
               {
                  // The entry to remove is identified by both VLAN ids and the lower-cased type
                  // name.
                  Operation = "remove",
                  PvlanEntry = new Vim.EvteToDVSPvlanMapEntry { PrimaryVlanId = privateVlan.PrimaryVlanId, SecondaryVlanId = privateVlan.SecondaryVlanId, PvlanType = privateVlan.PrivateVlanType.ToString().ToLowerInvariant() }
               }
            }
         };
         VDHelper.Wait(_client, "VdsImpl_VDSwitchServiceImpl_RemoveVDSwitchPrivateVlan_ViError", () => new Vim.DistributedVirtualSwitch(ViNet, vdSwitch.MoRef).ReconfigureDvs_Task(spec));
      }

      /// <summary>The backups of the switch and, when asked, of its port groups that are not uplinks.</summary>
      internal Vim.EntityBackupConfig[] Export(VDSwitchImpl vdSwitch, bool includePortGroups)
      {
         // The switch itself is always selected; its port groups join only when asked.
         var selection = new List<Vim.SelectionSet> { new Vim.DVSSelection { DvsUuid = vdSwitch.Key } };
         if (includePortGroups)
         {
            selection.Add(new Vim.DVPortgroupSelection
            {
               DvsUuid = vdSwitch.Key,
               PortgroupKey = VDHelper.GetPortgroups(_client, p => p.Config.DistributedVirtualSwitch.Value == vdSwitch.MoRef.Value).Where(p => !p.IsUplink).Select(p => p.Key).ToArray()
            });
         }
         return ExportEntities(selection.ToArray());
      }

      internal Vim.EntityBackupConfig[] ExportEntities(Vim.SelectionSet[] selection)
      {
         var manager = new Vim.DistributedVirtualSwitchManager(ViNet, ViNet.ServiceContent.DvSwitchManager);
         // The finished task's result is the array of backup entries.
         return (Vim.EntityBackupConfig[])VDHelper.Wait(_client, "VdsImpl_VDSwitchServiceImpl_Export_ViError", () => manager.DVSManagerExportEntity_Task(selection));
      }

      public FileInfo ExportVDSwitch(VDSwitchInterop vdSwitch, string destination, bool force, string description, bool includePortGroups)
      {
         // The destination, force flag and description go straight to the backup writer.
         return VDHelper.WriteBackup(destination, Export((VDSwitchImpl)vdSwitch, includePortGroups), force, description);
      }

      public FileInfo ExportVDPortGroup(VDPortgroupInterop portgroup, string destination, bool force, string description)
      {
         var impl = (VDPortgroupImpl)portgroup;
         // Exports only this port group, selected under its switch's key.
         return VDHelper.WriteBackup(destination, ExportEntities(new Vim.SelectionSet[]
         {
            new Vim.DVPortgroupSelection { DvsUuid = impl.VDSwitchImpl.Key, PortgroupKey = new[] { impl.Key } }
         }), force, description);
      }
   }
}
