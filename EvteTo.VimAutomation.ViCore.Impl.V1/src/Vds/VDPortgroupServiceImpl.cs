/*
 * Finds, creates, copies, reconfigures, rolls back and removes distributed port groups, and lists
 * and edits distributed ports. Lookups filter VDHelper.GetPortgroups with a predicate, most often
 * on the MoRef value through ByValue. Changes go through Task, which pairs the start of a vSphere
 * task with a converter that looks up the affected port group again after the task. Copies and
 * restores share Import, which retargets a backup entry at the chosen switch before the import
 * task starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using EvteTo.VimAutomation.Vds.Types.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking.Nic;
using EvteTo.VimAutomation.ViCore.Interop.V1.Tagging;
using EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using TaskInterop = EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Vds
{
   /// <summary>
   /// Distributed port groups and ports of one connection.
   /// </summary>
   internal class VDPortgroupServiceImpl : VDPortgroupService
   {
      private readonly VimClient _client;

      public VDPortgroupServiceImpl(VimClient client)
      {
         _client = client;
      }

      private Vim.VimClient ViNet
      {
         get { return VDHelper.ViNet(_client); }
      }

      private IEnumerable<VDPortgroupImpl> ByValue(IEnumerable<string> ids)
      {
         // Ids are reduced to MoRef values and put in a set, so duplicates collapse and ids that
         // match nothing are absent from the result. The result follows the order
         // VDHelper.GetPortgroups yields, not the order of the ids.
         var values = new HashSet<string>(ids.Select(id => InteropHelper.ConvertToMoRef(id).Value));
         return VDHelper.GetPortgroups(_client, p => values.Contains(p.MoRef.Value));
      }

      public IEnumerable<VDPortgroupInterop> GetVDPortgroup(string[] ids)
      {
         return ByValue(ids);
      }

      public IEnumerable<VDPortgroupInterop> GetVDPortgroupByNetworkId(string[] networkIds)
      {
         // Network ids are looked up exactly like port group ids, by MoRef value.
         return ByValue(networkIds);
      }

      public VDPortgroupInterop GetSmartLazyVDPortGroup(string uid, string name)
      {
         // The uid's RDN value serves as the id. When nothing matches, the error names the port
         // group by its name, or by its uid when no name is given.
         return ByValue(new[] { DistinguishedName.GetRdnValue(uid) }).FirstOrDefault()
            ?? throw new ArgumentException(string.Format("The distributed port group {0} was not found.", name ?? uid));
      }

      public IEnumerable<VDPortgroupInterop> GetVDPortgroup(string[] names, NetworkAdapterInterop[] networkAdapters, VDSwitchInterop[] vdSwitches,
         HostVirtualNicInterop[] hostVirtualNics, IList<TagInterop> tags)
      {
         var patterns = names?.Length > 0 ? names.CreateMatcher() : null;
         var switchIds = new HashSet<string>((vdSwitches ?? new VDSwitchInterop[0]).Select(s => InteropHelper.ConvertToMoRef(s.Id).Value));
         // Port group keys come from VM adapters backed by a distributed port and from host
         // virtual NICs on a distributed port. Adapters of other kinds give null and are dropped.
         var keys = new HashSet<string>((networkAdapters ?? new NetworkAdapterInterop[0])
            .Select(a => ((a.ExtensionData as Vim.VirtualDevice)?.Backing as Vim.VirtualEthernetCardDistributedVirtualPortBackingInfo)?.Port?.PortgroupKey)
            .Concat((hostVirtualNics ?? new HostVirtualNicInterop[0]).Select(n => (n.ExtensionData as Vim.HostVirtualNic)?.Spec?.DistributedVirtualPort?.PortgroupKey))
            .Where(k => k != null));
         // Filtering by key happens only when NICs were passed. If NICs were passed but none sits
         // on a distributed port, keys is empty and no port group matches.
         bool byNic = (networkAdapters?.Length ?? 0) + (hostVirtualNics?.Length ?? 0) > 0;
         // An empty switch set means any switch. A port group with no config key is compared by
         // its MoRef value instead.
         IEnumerable<VDPortgroupInterop> result = VDHelper.GetPortgroups(_client, p =>
            patterns.MatchAny(p.Name)
            && (switchIds.Count == 0 || switchIds.Contains(p.Config.DistributedVirtualSwitch.Value))
            && (!byNic || keys.Contains(p.Config.Key ?? p.MoRef.Value)));
         // Tag filtering is applied only when at least one tag is given.
         return tags == null || tags.Count == 0 ? result : _client.InventoryService.TaggingService.FilterStreamByTag(result, tags);
      }

      private TaskInterop Task(string name, Func<Vim.ManagedObjectReference> start, Func<object, object> convert)
      {
         // The error message key is built from the operation name. For example, "NewVDPortgroup"
         // gives "VdsImpl_VDPortgroupServiceImpl_NewVDPortgroup_ViError".
         return VDHelper.Task(_client, "VdsImpl_VDPortgroupServiceImpl_" + name + "_ViError", name, start, convert);
      }

      private VDPortgroupImpl Find(VDSwitchInterop vdSwitch, string name)
      {
         string switchId = InteropHelper.ConvertToMoRef(vdSwitch.Id).Value;
         // Matches both name and switch, so port groups with the same name on other switches are
         // not returned. Returns null when none matches.
         return VDHelper.GetPortgroups(_client, p => p.Name == name && p.Config.DistributedVirtualSwitch.Value == switchId).FirstOrDefault();
      }

      public TaskInterop NewVDPortgroup(VDSwitchInterop vdSwitch, string name, string notes, int numPorts, int? vlanId,
         VlanRangeList vlanTrunkRange, DistributedPortGroupPortBinding portBinding)
      {
         // A new port group always starts with VLAN enabled and no private VLAN.
         var spec = new Vim.DVPortgroupConfigSpec
         {
            Name = name, Description = notes, NumPorts = numPorts, Type = VDHelper.PortgroupType(portBinding),
            DefaultPortConfig = new Vim.DVPortSetting { Vlan = VDHelper.VlanSpec(false, vlanId, vlanTrunkRange, null, (VDSwitchImpl)vdSwitch) }
         };
         var view = new Vim.DistributedVirtualSwitch(ViNet, ((VDSwitchImpl)vdSwitch).MoRef);
         // The task result is ignored; the new port group is found by name on the switch once the
         // task ends.
         return Task("NewVDPortgroup", () => view.AddDVPortgroup_Task(new[] { spec }), result => Find(vdSwitch, name));
      }

      /// <summary>A copy is the import of the reference port group's export onto the switch.</summary>
      public TaskInterop NewVDPortgroup(VDSwitchInterop vdSwitch, VDPortgroupInterop referencePortgroup, string name)
      {
         var reference = (VDPortgroupImpl)referencePortgroup;
         var switchService = new VDSwitchServiceImpl(_client);
         // The export selects only the reference port group, by its switch's key and its own key.
         // The import always creates new identifiers.
         return Import(vdSwitch, switchService.ExportEntities(new Vim.SelectionSet[]
         {
            new Vim.DVPortgroupSelection { DvsUuid = reference.VDSwitchImpl.Key, PortgroupKey = new[] { reference.Key } }
         }), name, false);
      }

      public TaskInterop NewVDPortgroupFromBackup(VDSwitchInterop vdSwitch, string backupPath, string name, bool keepIdentifiers)
      {
         return Import(vdSwitch, Backup(backupPath), name, keepIdentifiers);
      }

      private static Vim.EntityBackupConfig[] Backup(string backupPath)
      {
         // Only the first port group entry in the file is used and other entries are skipped. A
         // file with no such entry throws ArgumentException.
         var backup = VDHelper.ReadBackup(backupPath).FirstOrDefault(b => b.EntityType == "distributedVirtualPortgroup");
         return backup != null ? new[] { backup } : throw new ArgumentException(string.Format("The file '{0}' holds no distributed port group.", backupPath));
      }

      private TaskInterop Import(VDSwitchInterop vdSwitch, Vim.EntityBackupConfig[] backups, string name, bool keepIdentifiers)
      {
         // Only the first backup entry is retargeted. Its container becomes the target switch, and
         // its name is replaced when a name is given.
         backups[0].Container = ((VDSwitchImpl)vdSwitch).MoRef;
         backups[0].Name = name ?? backups[0].Name;
         var manager = new Vim.DistributedVirtualSwitchManager(ViNet, ViNet.ServiceContent.DvSwitchManager);
         // After the task, the first port group reference in the import result is turned back into
         // an id and reloaded.
         return Task("NewVDPortgroup", () => manager.DVSManagerImportEntity_Task(backups,
            keepIdentifiers ? "createEntityWithOriginalIdentifier" : "createEntityWithNewIdentifier"),
            result => ByValue(new[] { InteropHelper.ConvertToStringId(((Vim.DistributedVirtualSwitchManagerImportResult)result).DistributedVirtualPortgroup[0]) }).First());
      }

      public TaskInterop SetVDPortgroup(VDPortgroupInterop portgroup, string name, string notes, int? numPorts, int? vlanId,
         VlanRangeList vlanTrunkRange, int? privateVlanId, bool disableVlan, DistributedPortGroupPortBinding? portBinding)
      {
         var impl = (VDPortgroupImpl)portgroup;
         Vim.EvteToDVSVlanSpec vlan = VDHelper.VlanSpec(disableVlan, vlanId, vlanTrunkRange, privateVlanId, impl.VDSwitchImpl);
         // Name, notes, port count and binding type stay null in the spec when not given.
         // DefaultPortConfig is also null when VlanSpec returns null.
         var spec = new Vim.DVPortgroupConfigSpec
         {
            ConfigVersion = impl.Config.ConfigVersion, Name = name, Description = notes, NumPorts = numPorts,
            Type = portBinding == null ? null : VDHelper.PortgroupType(portBinding.Value),
            DefaultPortConfig = vlan == null ? null : new Vim.DVPortSetting { Vlan = vlan }
         };
         var view = new Vim.DistributedVirtualPortgroup(ViNet, impl.MoRef);
         return Task("SetVDPortgroup", () => view.ReconfigureDVPortgroup_Task(spec), result => ByValue(new[] { impl.Id }).First());
      }

      public TaskInterop RollbackVDPortgroup(VDPortgroupInterop portgroup, string backupPath)
      {
         var impl = (VDPortgroupImpl)portgroup;
         // A null path passes a null backup to the rollback call. The task reuses the
         // SetVDPortgroup name, so its errors use that message key.
         Vim.EntityBackupConfig backup = backupPath == null ? null : Backup(backupPath)[0];
         var view = new Vim.DistributedVirtualPortgroup(ViNet, impl.MoRef);
         return Task("SetVDPortgroup", () => view.DVPortgroupRollback_Task(backup), result => ByValue(new[] { impl.Id }).First());
      }

      public TaskInterop RemoveVDPortGroup(VDPortgroupInterop portgroup)
      {
         var view = new Vim.DistributedVirtualPortgroup(ViNet, ((VDPortgroupImpl)portgroup).MoRef);
         // No converter is passed, so no port group is looked up after removal.
         return Task("RemoveVDPortGroup", view.Destroy_Task, null);
      }

      public IEnumerable<VDPortInterop> GetVDPort(VDSwitchInterop[] vdSwitches, VDPortgroupInterop[] portgroups, string[] keys,
         bool? active, bool? connected, bool? uplink)
      {
         var groups = (portgroups ?? new VDPortgroupInterop[0]).Cast<VDPortgroupImpl>().ToList();
         // Switches come from the argument when given, otherwise from the given port groups with
         // duplicates removed by Id, otherwise all switches.
         IEnumerable<VDSwitchImpl> switches = vdSwitches != null && vdSwitches.Length > 0 ? vdSwitches.Cast<VDSwitchImpl>()
            : groups.Count > 0 ? groups.Select(g => g.VDSwitchImpl).GroupBy(s => s.Id).Select(g => g.First())
            : VDHelper.GetSwitches(_client, s => true);
         var result = new List<VDPortInterop>();
         foreach (VDSwitchImpl vdSwitch in switches)
         {
            var groupKeys = groups.Where(g => g.VDSwitchImpl.Id == vdSwitch.Id).Select(g => g.Key).ToArray();
            // When port groups were given, a switch holding none of them is skipped. Passing both
            // switches and port groups therefore keeps only their overlap.
            if (groups.Count > 0 && groupKeys.Length == 0)
            {
               continue;
            }
            // Inside is set only when filtering by port group keys. The active filter is not part
            // of the criteria and goes to GetPorts separately.
            var criteria = new Vim.DistributedVirtualSwitchPortCriteria
            {
               PortKey = keys != null && keys.Length > 0 ? keys : null, PortgroupKey = groupKeys.Length > 0 ? groupKeys : null,
               Inside = groupKeys.Length > 0 ? true : (bool?)null, Connected = connected, UplinkPort = uplink
            };
            result.AddRange(VDHelper.GetPorts(_client, vdSwitch, criteria, active));
         }
         return result;
      }

      public VDPortInterop SetVDPort(VDPortInterop port, string name, string description)
      {
         var impl = (VDPortImpl)port;
         VDSwitchImpl vdSwitch = impl.PortgroupImpl.VDSwitchImpl;
         VDHelper.Wait(_client, "VdsImpl_VDPortgroupServiceImpl_SetVDPort_ViError", () => new Vim.DistributedVirtualSwitch(ViNet, vdSwitch.MoRef)
            .ReconfigureDVPort_Task(new[] { new Vim.DVPortConfigSpec { Operation = "edit", Key = impl.Key, Name = name, Description = description } }));
         // The port is read again by its key after the edit. First throws
         // InvalidOperationException if the port does not come back.
         return VDHelper.GetPorts(_client, vdSwitch, new Vim.DistributedVirtualSwitchPortCriteria { PortKey = new[] { impl.Key } }, null).First();
      }
   }
}
