// Stand-in for the VI server (EvteTo.Vim): relocating virtual machines and their disks, and the
// datastore browser's search of disk files.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace EvteTo.Vim.Server
{
   internal sealed partial class VimServer
   {
      /// <summary>
      /// Moves the machine to the host and pool of the spec, its files to the datastore of the
      /// spec, and each disk with a locator to the locator's datastore and thin setting.
      /// </summary>
      private object VirtualMachine_RelocateVM_Task(MoObject self, VirtualMachineRelocateSpec spec)
      {
         return RunTask(self, "VirtualMachine.relocate", () =>
         {
            var config = self.Get<VirtualMachineConfigInfo>("config");
            var runtime = self.Get<VirtualMachineRuntimeInfo>("runtime");
            MoObject host = TryFind(spec.Host);
            MoObject pool = TryFind(spec.Pool);
            MoObject datastore = TryFind(spec.Datastore);
            if (host != null && pool == null && !config.Template && Ancestor(TryFind(self.Get<ManagedObjectReference>("resourcePool")), "ComputeResource") != TryFind(host.Parent))
            {
               throw Fault(new InvalidArgument { InvalidProperty = "spec.pool" }, "A resource pool of the compute resource of " + host.Name + " is required.");
            }
            if (host != null)
            {
               runtime.Host = host.Ref;
               self.Props["environmentBrowser"] = EnvironmentBrowserOf(host).Ref;
            }
            if (pool != null && !config.Template)
            {
               self.Props["resourcePool"] = pool.Ref;
            }
            if (datastore != null && config.Files != null)
            {
               config.Files.VmPathName = MovePath(config.Files.VmPathName, datastore);
            }
            // Only disks with a flat version 2 file backing are moved or take a new format here;
            // the VI server moves every disk file to spec.datastore unless a locator names another
            // datastore.
            foreach (VirtualDisk disk in config.Hardware?.Device?.OfType<VirtualDisk>() ?? Enumerable.Empty<VirtualDisk>())
            {
               VirtualMachineRelocateSpecDiskLocator locator = spec.Disk?.FirstOrDefault(l => l.DiskId == disk.Key);
               MoObject target = TryFind(locator?.Datastore) ?? datastore;
               if (disk.Backing is VirtualDiskFlatVer2BackingInfo file)
               {
                  if (locator?.DiskBackingInfo is VirtualDiskFlatVer2BackingInfo format)
                  {
                     file.ThinProvisioned = format.ThinProvisioned;
                     file.EagerlyScrub = format.EagerlyScrub;
                  }
                  if (target != null && file.FileName != null)
                  {
                     string moved = MovePath(file.FileName, target);
                     _diskFiles.Remove(file.FileName);
                     _diskFiles[moved] = disk.CapacityInKB;
                     file.FileName = moved;
                     file.Datastore = target.Ref;
                  }
               }
            }
            UpdateVmReferences(self);
            LogEvent("Relocated " + self.Name);
            return null;
         });
      }

      private static string MovePath(string path, MoObject datastore)
      {
         return "[" + datastore.Name + "]" + path.Substring(path.IndexOf(']') + 1);
      }

      /// <summary>The browser of a datastore, made on first use.</summary>
      private ManagedObjectReference DatastoreBrowserOf(MoObject datastore)
      {
         return (TryFind(new ManagedObjectReference { Type = "HostDatastoreBrowser", Value = "browser-" + datastore.Value })
                 ?? Add("HostDatastoreBrowser", "browser-" + datastore.Value)).Ref;
      }

      /// <summary>
      /// The disk files directly in the folder datastorePath ("[name] folder") whose names match a
      /// pattern of the spec.
      /// </summary>
      private object HostDatastoreBrowser_SearchDatastore_Task(MoObject self, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec)
      {
         return RunTask(null, "HostDatastoreBrowser.search", () =>
         {
            if (DatastoreOfPath(datastorePath) == null)
            {
               throw Fault(new FileNotFound { File = datastorePath }, "The datastore of " + datastorePath + " was not found.");
            }
            string folder = datastorePath.TrimEnd('/', ' ');
            string prefix = folder.EndsWith("]", StringComparison.Ordinal) ? folder + " " : folder + "/";
            var patterns = (searchSpec?.MatchPattern ?? new[] { "*" })
               .Select(p => new Regex("^" + Regex.Escape(p).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase)).ToList();
            var files = _diskFiles.Where(f => f.Key.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && f.Key.IndexOf('/', prefix.Length) < 0)
               .Select(f => new { Name = f.Key.Substring(prefix.Length), Path = f.Key, Size = f.Value })
               .Where(f => patterns.Any(p => p.IsMatch(f.Name)))
               .Select(f =>
               {
                  VirtualDisk disk = DiskOfFile(f.Path, out VirtualDevice controller);
                  // Every .vmdk file comes back as VmDiskFileInfo whatever queries the spec holds;
                  // the VI server returns typed file details only for the queries asked.
                  return !f.Name.EndsWith(".vmdk", StringComparison.OrdinalIgnoreCase) ? new FileInfo { Path = f.Name, FileSize = f.Size * 1024 } : new VmDiskFileInfo
                  {
                     Path = f.Name,
                     FileSize = f.Size * 1024,
                     CapacityKb = f.Size,
                     Thin = (disk?.Backing as VirtualDiskFlatVer2BackingInfo)?.ThinProvisioned,
                     ControllerType = controller?.GetType().Name
                  };
               }).ToArray();
            return new HostDatastoreBrowserSearchResults { FolderPath = folder, File = WithFolders(files, prefix, patterns, searchSpec) };
         });
      }

      /// <summary>The disk of a machine that uses the file, and its controller.</summary>
      private VirtualDisk DiskOfFile(string path, out VirtualDevice controller)
      {
         foreach (MoObject vm in OfType("VirtualMachine"))
         {
            VirtualDevice[] devices = vm.Get<VirtualMachineConfigInfo>("config")?.Hardware?.Device ?? new VirtualDevice[0];
            VirtualDisk disk = devices.OfType<VirtualDisk>().FirstOrDefault(d => string.Equals((d.Backing as VirtualDeviceFileBackingInfo)?.FileName, path, StringComparison.OrdinalIgnoreCase));
            if (disk != null)
            {
               controller = devices.FirstOrDefault(d => d.Key == disk.ControllerKey);
               return disk;
            }
         }
         controller = null;
         return null;
      }
   }
}
