/*
 * Static helpers shared by the switch, port group and port objects and by the VD name lookup.
 * Reads fetch every view of a type through the connection's binding client and filter it on the
 * client side. Raw server errors are rethrown through the client's error service under a message
 * id. The task helpers either block on a server task or return a tracked task whose result can be
 * converted. The settings helpers walk a port, port group and switch chain of default port
 * settings to find the value in effect, and they build the policy leaves and VLAN specs to send
 * back. Backups go to a zip that holds an XML-serialized array and a description entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Serialization;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Util10.Task;
using EvteTo.VimAutomation.Vds.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using TaskInterop = EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Vds
{
   /// <summary>
   /// Reading switches, port groups and ports through the binding, running their tasks, the
   /// settings that ports inherit from their port group and switch, and the backup files.
   /// </summary>
   internal static class VDHelper
   {
      /// <summary>
      /// ReadBackup needs only this entry. The description entry is written but never read back.
      /// </summary>
      private const string BackupEntryName = "backup.xml";
      private const string DescriptionEntryName = "description.txt";

      /// <summary>
      /// The binding client under the connectivity service; every server call in this class goes
      /// through it.
      /// </summary>
      internal static Vim.VimClient ViNet(VimClient client)
      {
         return client.ConnectivityService.ViNetClient;
      }

      /// <summary>
      /// Matching ignores case. Null text, or text that matches no member, gives the fallback.
      /// </summary>
      internal static T ParseEnum<T>(string text, T fallback) where T : struct
      {
         return Enum.TryParse(text, true, out T value) ? value : fallback;
      }

      /// <summary>
      /// The match is exact and case-sensitive: "ephemeral" gives Ephemeral and "lateBinding" gives
      /// Dynamic. Anything else, including null, gives Static.
      /// </summary>
      internal static DistributedPortGroupPortBinding PortBinding(string type)
      {
         return type == "ephemeral" ? DistributedPortGroupPortBinding.Ephemeral
            : type == "lateBinding" ? DistributedPortGroupPortBinding.Dynamic : DistributedPortGroupPortBinding.Static;
      }

      /// <summary>
      /// The inverse of PortBinding, with Static written as "earlyBinding", so each of the three
      /// known type strings round-trips.
      /// </summary>
      internal static string PortgroupType(DistributedPortGroupPortBinding binding)
      {
         return binding == DistributedPortGroupPortBinding.Ephemeral ? "ephemeral"
            : binding == DistributedPortGroupPortBinding.Dynamic ? "lateBinding" : "earlyBinding";
      }

      #region Reading

      /// <summary>
      /// ToList runs the filter and the DatacenterId walks once, now, instead of on each
      /// enumeration. Each switch costs one parent walk.
      /// </summary>
      internal static IEnumerable<VDSwitchImpl> GetSwitches(VimClient client, Func<Vim.DistributedVirtualSwitch, bool> filter)
      {
         return Find<Vim.DistributedVirtualSwitch>(client).Where(filter)
            .Select(view => new VDSwitchImpl(client, view, DatacenterId(client, view.Parent))).ToList();
      }

      /// <summary>
      /// The switch views are fetched lazily, at most once, and only when a port group names a
      /// switch that is not cached yet. All port groups of one switch therefore share a single
      /// VDSwitchImpl.
      /// </summary>
      internal static IEnumerable<VDPortgroupImpl> GetPortgroups(VimClient client, Func<Vim.DistributedVirtualPortgroup, bool> filter)
      {
         var switches = new Dictionary<string, VDSwitchImpl>();
         Dictionary<string, Vim.DistributedVirtualSwitch> switchViews = null;
         var result = new List<VDPortgroupImpl>();
         foreach (var view in Find<Vim.DistributedVirtualPortgroup>(client).Where(filter))
         {
            string switchId = view.Config.DistributedVirtualSwitch.Value;
            if (!switches.TryGetValue(switchId, out VDSwitchImpl vdSwitch))
            {
               switchViews = switchViews ?? Find<Vim.DistributedVirtualSwitch>(client).ToDictionary(s => s.MoRef.Value);
               // The port group's switch id must be among the found switches; otherwise the
               // dictionary indexer throws.
               Vim.DistributedVirtualSwitch switchView = switchViews[switchId];
               switches[switchId] = vdSwitch = new VDSwitchImpl(client, switchView, DatacenterId(client, switchView.Parent));
            }
            result.Add(new VDPortgroupImpl(client, view, vdSwitch, DatacenterId(client, view.Parent)));
         }
         return result;
      }

      /// <summary>
      /// The ports of the switch that match the criteria; active is true for a port that is
      /// linked up and not blocked.
      /// </summary>
      internal static IEnumerable<VDPortImpl> GetPorts(VimClient client, VDSwitchImpl vdSwitch, Vim.DistributedVirtualSwitchPortCriteria criteria, bool? active)
      {
         // The switch's port groups are keyed by Key so that each fetched port can find its own
         // group through PortgroupKey.
         var portgroups = GetPortgroups(client, p => p.Config.DistributedVirtualSwitch.Value == vdSwitch.MoRef.Value).ToDictionary(p => p.Key);
         Vim.DistributedVirtualPort[] ports;
         try
         {
            ports = new Vim.DistributedVirtualSwitch(ViNet(client), vdSwitch.MoRef).FetchDVPorts(criteria);
         }
         catch (Exception e)
         {
            throw client.ErrorService.ConvertRawServerException("VdsImpl_VDPortgroupServiceImpl_GetVDPort_ViError", e);
         }
         // A null reply counts as no ports. With active null, every port is kept. With active
         // true, only ports that have a state, are linked up and are not blocked are kept. With
         // active false, all other ports are kept, including ports with no state at all.
         return (ports ?? new Vim.DistributedVirtualPort[0])
            .Where(p => active == null || (p.State != null && p.State.LinkUp && !p.State.Blocked) == active.Value)
            .Select(p => new VDPortImpl(client, portgroups[p.PortgroupKey], p)).ToList();
      }

      private static IEnumerable<T> Find<T>(VimClient client) where T : Vim.EntityViewBase
      {
         try
         {
            // A null reply counts as empty. Cast is lazy, so the catch covers only the
            // FindEntityViews call and not the later enumeration.
            return (ViNet(client).FindEntityViews(typeof(T), null, null, null) ?? new List<Vim.EntityViewBase>()).Cast<T>();
         }
         catch (Exception e)
         {
            throw client.ErrorService.ConvertRawServerException("VdsImpl_VDHelper_Find_ViError", e);
         }
      }

      /// <summary>The id of the datacenter above the entity, or null.</summary>
      internal static string DatacenterId(VimClient client, Vim.ManagedObjectReference moRef)
      {
         // Loads only the "parent" property of each entity, which costs one server round trip per
         // level. For example, a switch under a network folder under a datacenter needs one call.
         // A reference that is already a Datacenter needs none, and a chain that ends without one
         // gives null.
         while (moRef != null && moRef.Type != "Datacenter")
         {
            var entity = new Vim.ManagedEntity(ViNet(client), moRef);
            entity.UpdateViewData("parent");
            moRef = entity.Parent;
         }
         return moRef == null ? null : InteropHelper.ConvertToStringId(moRef);
      }

      #endregion

      #region Tasks

      /// <summary>Waits for the server task; a failed task is thrown as the client's error.</summary>
      internal static object Wait(VimClient client, string errorId, Func<Vim.ManagedObjectReference> start)
      {
         try
         {
            // start runs inside the try, so errors from starting the task and from waiting on it
            // are both converted under errorId.
            return ViNet(client).WaitForTask(start());
         }
         catch (Exception e)
         {
            throw client.ErrorService.ConvertRawServerException(errorId, e);
         }
      }

      /// <summary>
      /// The task the server started, whose result, when it succeeds, is converted from the
      /// server's result by convert (null keeps the server's result).
      /// </summary>
      internal static TaskInterop Task(VimClient client, string errorId, string name, Func<Vim.ManagedObjectReference> start, Func<object, object> convert)
      {
         Vim.ManagedObjectReference taskRef;
         try
         {
            // Only errors from starting the task are converted here; the task then runs on the
            // server and is tracked by the task service.
            taskRef = start();
         }
         catch (Exception e)
         {
            throw client.ErrorService.ConvertRawServerException(errorId, e);
         }
         // When convert is set, the result is computed on demand: the task's "info" is loaded
         // fresh and its Result is handed to convert.
         CmdletTaskInfo info = convert == null ? new CmdletTaskInfoImpl(new CmdletTaskName(name), false)
            : new ResultConvertingCmdletTaskInfoImpl(new CmdletTaskName(name), false, (task, taskInfo) =>
            {
               var view = new Vim.Task(ViNet(client), taskRef);
               view.UpdateViewData("info");
               return convert(view.Info.Result);
            });
         // The task is looked up by the uid built from its reference, and info is passed along so
         // that it controls the task's name and result.
         return client.TaskService.GetTaskById(client.MoService.MoRefToUid(taskRef, "Task"), info);
      }

      #endregion

      #region Settings

      /// <summary>
      /// Each chain is ordered from the object's own setting up to the switch default, so index 0
      /// is the most specific level. A switch chain has 1 entry, a port group chain 2, and a port
      /// chain 3.
      /// </summary>
      internal static Vim.DVPortSetting[] Chain(VDSwitchImpl vdSwitch)
      {
         return new[] { vdSwitch.Config.DefaultPortConfig };
      }

      internal static Vim.DVPortSetting[] Chain(VDPortgroupImpl portgroup)
      {
         return new[] { portgroup.Config.DefaultPortConfig, portgroup.VDSwitchImpl.Config.DefaultPortConfig };
      }

      internal static Vim.DVPortSetting[] Chain(VDPortImpl port)
      {
         // The port's own setting may be null when the port has no config; Effective skips null
         // entries.
         return new[] { port.Setting }.Concat(Chain(port.PortgroupImpl)).ToArray();
      }

      /// <summary>
      /// The value that applies at the first level of the chain: the first one set and not
      /// inherited, from that level upwards; inherited tells whether it comes from above.
      /// </summary>
      internal static T Effective<T>(Vim.DVPortSetting[] chain, Func<Vim.DVPortSetting, T> select, out bool inherited) where T : Vim.InheritablePolicy
      {
         // The last level counts even when it is marked inherited. Example: in the chain [port,
         // port group, switch], the port's Vlan is inherited and the port group's is not, so the
         // port group's value is returned with inherited true. When no level has a value, the
         // result is null, and inherited is true unless the chain has a single entry.
         for (int i = 0; i < chain.Length; i++)
         {
            T value = chain[i] == null ? null : select(chain[i]);
            if (value != null && (!value.Inherited || i == chain.Length - 1))
            {
               inherited = i > 0;
               return value;
            }
         }
         inherited = chain.Length > 1;
         return null;
      }

      /// <summary>
      /// The leaf to send for a setting: null when neither is given, inherited when asked for,
      /// else the new value or the current one.
      /// </summary>
      internal static Vim.BoolPolicy Bool(bool? value, bool? inherited, bool current)
      {
         // Example: value null, inherited false and current true give an explicit Value of true,
         // which pins the current value at this level. Inherited true wins over any value given
         // with it.
         return value == null && inherited == null ? null : inherited == true ? new Vim.BoolPolicy { Inherited = true } : new Vim.BoolPolicy { Value = value ?? current };
      }

      internal static Vim.LongPolicy Long(long? value, bool? inherited, long current)
      {
         return value == null && inherited == null ? null : inherited == true ? new Vim.LongPolicy { Inherited = true } : new Vim.LongPolicy { Value = value ?? current };
      }

      internal static Vim.StringPolicy String(string value, bool? inherited, string current)
      {
         return value == null && inherited == null ? null : inherited == true ? new Vim.StringPolicy { Inherited = true } : new Vim.StringPolicy { Value = value ?? current };
      }

      internal static VlanConfiguration Vlan(Vim.EvteToDVSVlanSpec spec, VDSwitchImpl vdSwitch)
      {
         // A null spec, a spec of any other type, or a single VLAN id of 0 all fall through to the
         // plain no-VLAN configuration.
         switch (spec)
         {
            case Vim.EvteToDVSVlanIdSpec single when single.VlanId != 0:
               return new VDSingleVlanConfigurationImpl(single.VlanId);
            case Vim.EvteToDVSTrunkVlanSpec trunk:
               return new VDVlanTrunkConfigurationImpl(new VlanRangeList((trunk.VlanId ?? new Vim.NumericRange[0]).Select(r => new VlanRange(r.Start, r.End))));
            case Vim.EvteToDVSPvlanSpec pvlan:
               // When the secondary id is missing from the map, the primary id falls back to the
               // private VLAN id itself and the type to Unknown.
               var entry = (vdSwitch.Config.PvlanConfig ?? new Vim.EvteToDVSPvlanMapEntry[0]).FirstOrDefault(e => e.SecondaryVlanId == pvlan.PvlanId);
               return new VDPrivateVlanConfigurationImpl(entry?.PrimaryVlanId ?? pvlan.PvlanId, pvlan.PvlanId, ParseEnum(entry?.PvlanType, PrivateVlanType.Unknown));
         }
         return new VDVlanConfigurationImpl { };
      }

      /// <summary>
      /// The VLAN spec for the given choice (none when disableVlan), or null when nothing is
      /// given. A private VLAN id must be a secondary id of the switch's private VLAN map.
      /// </summary>
      internal static Vim.EvteToDVSVlanSpec VlanSpec(bool disableVlan, int? vlanId, VlanRangeList trunk, int? privateVlanId, VDSwitchImpl vdSwitch)
      {
         // This check runs whenever a private VLAN id is given, even if an earlier choice below
         // wins. For example, disableVlan with an undefined private id still throws.
         if (privateVlanId.HasValue && !(vdSwitch.Config.PvlanConfig ?? new Vim.EvteToDVSPvlanMapEntry[0]).Any(e => e.SecondaryVlanId == privateVlanId.Value))
         {
            throw new ArgumentException(string.Format("The private VLAN {0} is not defined on the distributed switch {1}.", privateVlanId, vdSwitch.Name));
         }
         // Precedence is disableVlan, then vlanId, then trunk, then privateVlanId. Disabling is
         // sent as a single VLAN id of 0, which Vlan reads back as no VLAN.
         return disableVlan ? new Vim.EvteToDVSVlanIdSpec { VlanId = 0 }
            : vlanId.HasValue ? new Vim.EvteToDVSVlanIdSpec { VlanId = vlanId.Value }
            : trunk != null ? new Vim.EvteToDVSTrunkVlanSpec { VlanId = trunk.Select(r => new Vim.NumericRange { Start = r.StartVlanId, End = r.EndVlanId }).ToArray() }
            : privateVlanId.HasValue ? new Vim.EvteToDVSPvlanSpec { PvlanId = privateVlanId.Value }
            : (Vim.EvteToDVSVlanSpec)null;
      }

      #endregion

      #region Backup files

      /// <summary>
      /// Writes the backups to a zip file: the configurations and the description.
      /// </summary>
      internal static FileInfo WriteBackup(string path, Vim.EntityBackupConfig[] backups, bool force, string description)
      {
         // An existing file is removed only under force, because Create mode needs a file that
         // does not exist yet.
         if (File.Exists(path))
         {
            if (!force)
            {
               throw new IOException(string.Format("The file '{0}' already exists. Use Force to overwrite it.", path));
            }
            File.Delete(path);
         }
         using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
         {
            using (Stream stream = zip.CreateEntry(BackupEntryName).Open())
            {
               new XmlSerializer(typeof(Vim.EntityBackupConfig[])).Serialize(stream, backups);
            }
            using (var writer = new StreamWriter(zip.CreateEntry(DescriptionEntryName).Open()))
            {
               // A null description still writes an empty entry, so both entries are always
               // present.
               writer.Write(description ?? string.Empty);
            }
         }
         return new FileInfo(path);
      }

      internal static Vim.EntityBackupConfig[] ReadBackup(string path)
      {
         try
         {
            // A missing backup entry is raised as InvalidDataException so that it is reported the
            // same way as a corrupt zip.
            using (ZipArchive zip = ZipFile.OpenRead(path))
            using (Stream stream = (zip.GetEntry(BackupEntryName) ?? throw new InvalidDataException(BackupEntryName)).Open())
            {
               return (Vim.EntityBackupConfig[])new XmlSerializer(typeof(Vim.EntityBackupConfig[])).Deserialize(stream);
            }
         }
         catch (Exception e) when (e is InvalidDataException || e is InvalidOperationException)
         {
            throw new ArgumentException(string.Format("The file '{0}' is not a backup of a distributed switch or port group.", path), e);
         }
      }

      #endregion
   }
}
