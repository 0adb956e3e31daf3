// Stand-in for the VI server (EvteTo.Vim): virtual machine operations (create, register, clone,
// reconfigure, templates, snapshots, questions) and virtual disk files.
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvteTo.Vim.Server
{
   internal sealed partial class VimServer
   {
      /// <summary>The virtual disk files: "[datastore] path" to capacity in KB.</summary>
      private readonly Dictionary<string, long> _diskFiles = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);

      #region Creating virtual machines

      private object Folder_CreateVM_Task(MoObject self, VirtualMachineConfigSpec config, ManagedObjectReference pool, ManagedObjectReference host)
      {
         // Creating a machine here performs no checks on the folder, pool or host beyond what
         // CreateVm does. This is unlike the real server, which also checks privileges and whether
         // the resources can admit the new machine.
         return RunTask(self, "Folder.createVm", () => CreateVm(self, config, TryFind(pool), TryFind(host)).Ref);
      }

      private object ResourcePool_CreateChildVM_Task(MoObject self, VirtualMachineConfigSpec config, ManagedObjectReference host)
      {
         return RunTask(self, "ResourcePool.createVm", () =>
         {
            MoObject datacenter = DatacenterOf(self);
            MoObject folder = self.IsA("VirtualApp") ? self : Find(datacenter.Get<ManagedObjectReference>("vmFolder"));
            return CreateVm(folder, config, self, TryFind(host)).Ref;
         });
      }

      private object Folder_RegisterVM_Task(MoObject self, string path, string name, bool asTemplate, ManagedObjectReference pool, ManagedObjectReference host)
      {
         return RunTask(self, "Folder.registerVm", () =>
         {
            MoObject datastore = DatastoreOfPath(path, DatacenterOf(self));
            if (datastore == null || !path.EndsWith(".vmx", StringComparison.OrdinalIgnoreCase))
            {
               throw Fault(new FileNotFound { File = path }, "The file " + path + " was not found.");
            }
            if (OfType("VirtualMachine").Any(v => string.Equals(v.Get<VirtualMachineConfigInfo>("config")?.Files?.VmPathName, path, StringComparison.OrdinalIgnoreCase)))
            {
               throw Fault(new AlreadyExists { Name = path }, "The virtual machine " + path + " is already registered.");
            }
            string fileName = path.Substring(path.LastIndexOfAny(new[] { '/', ']' }) + 1).Trim();
            // This stub never reads the registered .vmx file. Every registered machine gets this
            // fixed configuration, with the otherGuest guest, 1 CPU and 256 MB, and no devices
            // from the spec. The real server takes the configuration and devices from the file
            // itself.
            var config = new VirtualMachineConfigSpec
            {
               Name = name ?? fileName.Substring(0, fileName.Length - 4),
               Files = new VirtualMachineFileInfo { VmPathName = path },
               GuestId = "otherGuest",
               NumCPUs = 1,
               MemoryMB = 256
            };
            if (asTemplate && host == null && pool == null)
            {
               host = OfType("HostSystem").FirstOrDefault(h => DatacenterOf(h) == DatacenterOf(self))?.Ref;
            }
            MoObject vm = CreateVm(self, config, TryFind(pool), TryFind(host));
            vm.Get<VirtualMachineConfigInfo>("config").Template = asTemplate;
            vm.Props["powerOnQuestion"] = asTemplate ? null : MovedOrCopiedQuestion(vm.Name);
            return vm.Ref;
         });
      }

      /// <summary>
      /// Creates a powered-off virtual machine in the folder from a config spec, on the given host
      /// (else the first host of the pool's compute resource), with its devices added.
      /// </summary>
      private MoObject CreateVm(MoObject folder, VirtualMachineConfigSpec spec, MoObject pool, MoObject host)
      {
         if (spec == null || string.IsNullOrEmpty(spec.Name))
         {
            throw Fault(new InvalidArgument { InvalidProperty = "config.name" }, "A virtual machine name is required.");
         }
         CheckUniqueName(folder, spec.Name);
         MoObject datacenter = DatacenterOf(folder);
         if (pool == null && host != null)
         {
            MoObject owner = TryFind(host.Parent);
            pool = owner == null ? null : TryFind(owner.Get<ManagedObjectReference>("resourcePool"));
         }
         if (host == null && pool != null)
         {
            MoObject owner = Ancestor(pool, "ComputeResource");
            host = owner == null ? null : HostsOf(owner).FirstOrDefault();
         }
         if (host == null)
         {
            throw Fault(new InvalidArgument { InvalidProperty = "host" }, "No host was found to run the virtual machine.");
         }
         string vmPath = spec.Files?.VmPathName;
         MoObject datastore = DatastoreOfPath(vmPath, datacenter)
            ?? Referring("Datastore", "host", host).FirstOrDefault()
            ?? (host.Get<ManagedObjectReference[]>("datastore") ?? new ManagedObjectReference[0]).Select(TryFind).FirstOrDefault(d => d != null);
         if (datastore == null)
         {
            throw Fault(new InvalidArgument { InvalidProperty = "config.files.vmPathName" }, "The datastore of " + vmPath + " was not found.");
         }
         if (vmPath == null || vmPath.TrimEnd().EndsWith("]", StringComparison.Ordinal))
         {
            vmPath = "[" + datastore.Name + "] " + spec.Name + "/" + spec.Name + ".vmx";
         }

         MoObject vm = Add("VirtualMachine", null, "vm");
         vm.Name = spec.Name;
         vm.Parent = folder.Ref;
         var config = new VirtualMachineConfigInfo
         {
            Name = spec.Name,
            GuestId = spec.GuestId ?? "otherGuest",
            Uuid = Guid.NewGuid().ToString(),
            InstanceUuid = Guid.NewGuid().ToString(),
            Version = spec.Version ?? "vmx-11",
            Template = false,
            Files = new VirtualMachineFileInfo { VmPathName = vmPath },
            Hardware = new VirtualHardware { NumCPU = 1, MemoryMB = 256, Device = DefaultDevices() },
            ExtraConfig = new OptionValue[0]
         };
         config.GuestFullName = GuestFullName(config.GuestId);
         vm.Props["config"] = config;
         vm.Props["runtime"] = new VirtualMachineRuntimeInfo { ConnectionState = VirtualMachineConnectionState.connected, PowerState = VirtualMachinePowerState.poweredOff, Host = host.Ref };
         vm.Props["guest"] = new GuestInfo { GuestId = config.GuestId, GuestFullName = config.GuestFullName, ToolsStatus = VirtualMachineToolsStatus.toolsNotRunning };
         vm.Props["resourcePool"] = pool?.Ref;
         vm.Props["environmentBrowser"] = EnvironmentBrowserOf(host).Ref;
         spec.Files = null;
         spec.Name = null;
         ApplyConfig(vm, config, spec);
         LogEvent("Created virtual machine " + vm.Name + " on " + host.Name);
         return vm;
      }

      private static VirtualDevice[] DefaultDevices()
      {
         return new VirtualDevice[]
         {
            new VirtualPCIController { Key = 100, BusNumber = 0, Device = new int[0] },
            new VirtualIDEController { Key = 200, BusNumber = 0, Device = new int[0], DeviceInfo = new Description { Label = "IDE 0", Summary = "IDE 0" } },
            new VirtualIDEController { Key = 201, BusNumber = 1, Device = new int[0], DeviceInfo = new Description { Label = "IDE 1", Summary = "IDE 1" } }
         };
      }

      private static string GuestFullName(string guestId)
      {
         return guestId == null ? null : guestId.EndsWith("Guest", StringComparison.Ordinal) ? guestId.Substring(0, guestId.Length - 5) : guestId;
      }

      private MoObject EnvironmentBrowserOf(MoObject host)
      {
         MoObject owner = TryFind(host.Parent) ?? host;
         MoObject browser = Referring("EnvironmentBrowser", "owner", owner).FirstOrDefault();
         if (browser == null)
         {
            browser = Add("EnvironmentBrowser", "envbrowser-" + owner.Value);
            browser.Props["owner"] = owner.Ref;
            MoObject datastoreBrowser = Add("HostDatastoreBrowser", "datastoreBrowser-" + owner.Value);
            browser.Props["datastoreBrowser"] = datastoreBrowser.Ref;
         }
         return browser;
      }

      private MoObject CloneVm(MoObject source, MoObject folder, string name, VirtualMachineCloneSpec spec)
      {
         if (string.IsNullOrEmpty(name))
         {
            throw Fault(new InvalidArgument { InvalidProperty = "name" }, "A name for the clone is required.");
         }
         CheckUniqueName(folder, name);
         VirtualMachineRelocateSpec location = spec?.Location ?? new VirtualMachineRelocateSpec();
         var sourceConfig = source.Get<VirtualMachineConfigInfo>("config");
         var sourceRuntime = source.Get<VirtualMachineRuntimeInfo>("runtime");
         MoObject host = TryFind(location.Host) ?? TryFind(sourceRuntime?.Host);
         MoObject datastore = TryFind(location.Datastore) ?? DatastoreOfPath(sourceConfig?.Files?.VmPathName);
         MoObject pool = TryFind(location.Pool) ?? TryFind(source.Get<ManagedObjectReference>("resourcePool"));

         var config = (VirtualMachineConfigInfo)Reflect.Clone(sourceConfig) ?? new VirtualMachineConfigInfo();
         config.Name = name;
         config.Uuid = Guid.NewGuid().ToString();
         config.InstanceUuid = Guid.NewGuid().ToString();
         config.Template = spec?.Template ?? false;
         config.Files = new VirtualMachineFileInfo { VmPathName = "[" + datastore?.Name + "] " + name + "/" + name + ".vmx" };
         foreach (VirtualEthernetCard nic in config.Hardware?.Device?.OfType<VirtualEthernetCard>() ?? Enumerable.Empty<VirtualEthernetCard>())
         {
            nic.MacAddress = NewMac();
         }
         foreach (VirtualDisk disk in config.Hardware?.Device?.OfType<VirtualDisk>() ?? Enumerable.Empty<VirtualDisk>())
         {
            if (disk.Backing is VirtualDeviceFileBackingInfo file && datastore != null)
            {
               string fileName = file.FileName == null ? name + ".vmdk" : file.FileName.Substring(file.FileName.LastIndexOfAny(new[] { '/', ']' }) + 1).Trim();
               file.FileName = "[" + datastore.Name + "] " + name + "/" + fileName.Replace(source.Name, name);
               file.Datastore = datastore.Ref;
               _diskFiles[file.FileName] = disk.CapacityInKB;
            }
         }

         MoObject vm = Add("VirtualMachine", null, "vm");
         vm.Name = name;
         vm.Parent = folder.Ref;
         vm.Props["config"] = config;
         vm.Props["runtime"] = new VirtualMachineRuntimeInfo { ConnectionState = VirtualMachineConnectionState.connected, PowerState = VirtualMachinePowerState.poweredOff, Host = host?.Ref };
         vm.Props["guest"] = Reflect.Clone(source.Get<GuestInfo>("guest")) ?? new GuestInfo { GuestId = config.GuestId };
         vm.Props["resourcePool"] = config.Template ? null : pool?.Ref;
         if (host != null)
         {
            vm.Props["environmentBrowser"] = EnvironmentBrowserOf(host).Ref;
         }
         if (spec?.Config != null)
         {
            ApplyConfig(vm, config, spec.Config);
         }
         else
         {
            UpdateVmReferences(vm);
         }
         if (spec?.Customization != null)
         {
            TaskInfo customized = Find(VirtualMachine_CustomizeVM_Task(vm, spec.Customization)).Get<TaskInfo>("info");
            if (customized.Error != null)
            {
               Remove(vm);
               throw Fault(customized.Error.Fault, customized.Error.LocalizedMessage);
            }
         }
         if (spec?.PowerOn == true && !config.Template)
         {
            vm.Get<VirtualMachineRuntimeInfo>("runtime").PowerState = VirtualMachinePowerState.poweredOn;
         }
         LogEvent("Cloned " + source.Name + " to " + name);
         return vm;
      }

      private object VirtualMachine_CloneVM_Task(MoObject self, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec)
      {
         return RunTask(self, "VirtualMachine.clone", () => CloneVm(self, Find(folder), name, spec).Ref);
      }

      #endregion

      #region Reconfiguring

      private object VirtualMachine_ReconfigVM_Task(MoObject self, VirtualMachineConfigSpec spec)
      {
         return RunTask(self, "VirtualMachine.reconfigure", () =>
         {
            if (spec == null)
            {
               throw Fault(new InvalidArgument { InvalidProperty = "spec" }, "A config spec is required.");
            }
            var config = self.Get<VirtualMachineConfigInfo>("config");
            if (!string.IsNullOrEmpty(spec.Name) && spec.Name != self.Name)
            {
               CheckUniqueName(Find(self.Parent), spec.Name, self);
               self.Name = spec.Name;
               config.Name = spec.Name;
            }
            ApplyConfig(self, config, spec);
            LogEvent("Reconfigured " + self.Name);
            return null;
         });
      }

      /// <summary>
      /// Applies a config spec: the settings it sets, the extra config (an empty value removes a
      /// key) and the device changes; then the networks and datastores the machine uses.
      /// </summary>
      private void ApplyConfig(MoObject vm, VirtualMachineConfigInfo config, VirtualMachineConfigSpec spec)
      {
         config.Hardware = config.Hardware ?? new VirtualHardware { Device = new VirtualDevice[0] };
         bool poweredOn = vm.Get<VirtualMachineRuntimeInfo>("runtime")?.PowerState == VirtualMachinePowerState.poweredOn;
         if (spec.GuestId != null)
         {
            config.GuestId = spec.GuestId;
            config.GuestFullName = GuestFullName(spec.GuestId);
         }
         if (spec.NumCPUs.HasValue)
         {
            if (spec.NumCPUs.Value < 1)
            {
               throw Fault(new InvalidArgument { InvalidProperty = "numCPUs" }, "The number of CPUs must be at least 1.");
            }
            config.Hardware.NumCPU = spec.NumCPUs.Value;
         }
         if (spec.NumCoresPerSocket.HasValue)
         {
            config.Hardware.NumCoresPerSocket = spec.NumCoresPerSocket;
         }
         if (spec.MemoryMB.HasValue)
         {
            if (spec.MemoryMB.Value < 4 || spec.MemoryMB.Value % 4 != 0)
            {
               throw Fault(new InvalidArgument { InvalidProperty = "memoryMB" }, "The memory size must be a multiple of 4 MB.");
            }
            config.Hardware.MemoryMB = (int)spec.MemoryMB.Value;
         }
         config.Annotation = spec.Annotation ?? config.Annotation;
         config.AlternateGuestName = spec.AlternateGuestName ?? config.AlternateGuestName;
         config.SwapPlacement = spec.SwapPlacement ?? config.SwapPlacement;
         if (spec.Version != null)
         {
            config.Version = spec.Version;
         }
         if (spec.Files?.VmPathName != null)
         {
            config.Files = config.Files ?? new VirtualMachineFileInfo();
            config.Files.VmPathName = spec.Files.VmPathName;
         }
         if (spec.ExtraConfig != null)
         {
            var extra = (config.ExtraConfig ?? new OptionValue[0]).ToList();
            foreach (OptionValue option in spec.ExtraConfig)
            {
               extra.RemoveAll(o => o.Key == option.Key);
               if (option.Value != null && option.Value.ToString().Length > 0)
               {
                  extra.Add(option);
               }
            }
            config.ExtraConfig = extra.ToArray();
         }
         var devices = (config.Hardware.Device ?? new VirtualDevice[0]).ToList();
         foreach (VirtualDeviceConfigSpec change in spec.DeviceChange ?? new VirtualDeviceConfigSpec[0])
         {
            ApplyDeviceChange(vm, config, devices, change, poweredOn);
         }
         // Once all changes are made, each device's controller must exist; controllers list their devices.
         VirtualDevice orphan = devices.FirstOrDefault(d => d.ControllerKey.HasValue && !devices.Any(c => c is VirtualController && c.Key == d.ControllerKey));
         if (orphan != null)
         {
            throw Fault(new InvalidArgument { InvalidProperty = "deviceChange.device" }, "The controller " + orphan.ControllerKey + " of device " + orphan.Key + " does not exist.");
         }
         foreach (VirtualController controller in devices.OfType<VirtualController>())
         {
            controller.Device = devices.Where(d => d.ControllerKey == controller.Key).Select(d => d.Key).ToArray();
         }
         LabelDevices(devices);
         config.Hardware.Device = devices.ToArray();
         UpdateVmReferences(vm);
      }

      private void ApplyDeviceChange(MoObject vm, VirtualMachineConfigInfo config, List<VirtualDevice> devices, VirtualDeviceConfigSpec change, bool poweredOn)
      {
         VirtualDevice device = change.Device;
         if (device == null)
         {
            throw Fault(new InvalidArgument { InvalidProperty = "deviceChange.device" }, "A device change names no device.");
         }
         switch (change.Operation)
         {
            case VirtualDeviceConfigSpecOperation.add:
               {
                  if (device.Key <= 0 || devices.Any(d => d.Key == device.Key))
                  {
                     int start = device is VirtualController ? 1000 : device is VirtualDisk ? 2000 : device is VirtualEthernetCard ? 4000 : 3000;
                     int key = start;
                     while (devices.Any(d => d.Key == key))
                     {
                        key++;
                     }
                     // Other devices of the same spec may name this device by its temporary key.
                     foreach (VirtualDevice other in devices.Where(d => d.ControllerKey == device.Key && device.Key < 0))
                     {
                        other.ControllerKey = key;
                     }
                     device.Key = key;
                  }
                  if (device is VirtualEthernetCard nic && string.IsNullOrEmpty(nic.MacAddress))
                  {
                     nic.MacAddress = NewMac();
                     nic.AddressType = nic.AddressType ?? "generated";
                  }
                  if (device.ControllerKey.HasValue)
                  {
                     var controllerDevice = devices.OfType<VirtualController>().FirstOrDefault(c => c.Key == device.ControllerKey.Value);
                     if (controllerDevice == null)
                     {
                        throw Fault(new InvalidArgument { InvalidProperty = "deviceChange.device.controllerKey" }, "The controller " + device.ControllerKey + " does not exist.");
                     }
                     if (!device.UnitNumber.HasValue)
                     {
                        int unit = 0;
                        while (devices.Any(d => d.ControllerKey == controllerDevice.Key && d.UnitNumber == unit) || (controllerDevice is VirtualSCSIController && unit == 7))
                        {
                           unit++;
                        }
                        device.UnitNumber = unit;
                     }
                  }
                  if (device is VirtualDisk disk && disk.Backing is VirtualDeviceFileBackingInfo file)
                  {
                     if (string.IsNullOrEmpty(file.FileName) || file.FileName.TrimEnd().EndsWith("]", StringComparison.Ordinal))
                     {
                        string folder = config.Files?.VmPathName;
                        string datastoreName = file.FileName != null && file.FileName.StartsWith("[", StringComparison.Ordinal)
                           ? file.FileName.Substring(1, file.FileName.IndexOf(']') - 1)
                           : folder != null && folder.IndexOf(']') > 0 ? folder.Substring(1, folder.IndexOf(']') - 1) : null;
                        int index = devices.OfType<VirtualDisk>().Count();
                        file.FileName = "[" + datastoreName + "] " + vm.Name + "/" + vm.Name + (index == 0 ? string.Empty : "_" + index) + ".vmdk";
                     }
                     MoObject datastore = DatastoreOfPath(file.FileName);
                     file.Datastore = datastore?.Ref ?? file.Datastore;
                     if (change.FileOperation == VirtualDeviceConfigSpecFileOperation.create)
                     {
                        if (_diskFiles.ContainsKey(file.FileName))
                        {
                           throw Fault(new FileAlreadyExists { File = file.FileName }, "The file " + file.FileName + " already exists.");
                        }
                        _diskFiles[file.FileName] = disk.CapacityInKB;
                     }
                     else if (!_diskFiles.ContainsKey(file.FileName))
                     {
                        throw Fault(new FileNotFound { File = file.FileName }, "The file " + file.FileName + " was not found.");
                     }
                     disk.CapacityInBytes = disk.CapacityInKB * 1024;
                  }
                  devices.Add(device);
                  break;
               }
            case VirtualDeviceConfigSpecOperation.remove:
               {
                  VirtualDevice existing = devices.FirstOrDefault(d => d.Key == device.Key);
                  if (existing == null)
                  {
                     throw Fault(new InvalidArgument { InvalidProperty = "deviceChange.device.key" }, "The device " + device.Key + " does not exist.");
                  }
                  devices.Remove(existing);
                  if (change.FileOperation == VirtualDeviceConfigSpecFileOperation.destroy && existing.Backing is VirtualDeviceFileBackingInfo removedFile && removedFile.FileName != null)
                  {
                     _diskFiles.Remove(removedFile.FileName);
                  }
                  break;
               }
            case VirtualDeviceConfigSpecOperation.edit:
               {
                  int index = devices.FindIndex(d => d.Key == device.Key);
                  if (index < 0)
                  {
                     throw Fault(new InvalidArgument { InvalidProperty = "deviceChange.device.key" }, "The device " + device.Key + " does not exist.");
                  }
                  VirtualDevice existing = devices[index];
                  if (existing is VirtualDisk oldDisk && device is VirtualDisk newDisk)
                  {
                     if (newDisk.CapacityInKB < oldDisk.CapacityInKB)
                     {
                        throw Fault(new InvalidArgument { InvalidProperty = "deviceChange.device.capacityInKB" }, "A disk cannot be made smaller.");
                     }
                     newDisk.CapacityInBytes = newDisk.CapacityInKB * 1024;
                     if (newDisk.Backing is VirtualDeviceFileBackingInfo file && file.FileName != null)
                     {
                        _diskFiles[file.FileName] = newDisk.CapacityInKB;
                     }
                  }
                  device.ControllerKey = device.ControllerKey ?? existing.ControllerKey;
                  device.UnitNumber = device.UnitNumber ?? existing.UnitNumber;
                  devices[index] = device;
                  break;
               }
            default:
               throw Fault(new InvalidArgument { InvalidProperty = "deviceChange.operation" }, "A device change has no operation.");
         }
      }

      /// <summary>
      /// The networks and datastores a virtual machine uses, from its NIC backings, its disk
      /// files and its configuration file.
      /// </summary>
      private void UpdateVmReferences(MoObject vm)
      {
         var config = vm.Get<VirtualMachineConfigInfo>("config");
         MoObject datacenter = DatacenterOf(vm);
         VirtualDevice[] devices = config?.Hardware?.Device ?? new VirtualDevice[0];
         var networks = new List<ManagedObjectReference>();
         foreach (VirtualDevice device in devices)
         {
            MoObject network = null;
            if (device.Backing is VirtualEthernetCardNetworkBackingInfo standard)
            {
               network = TryFind(standard.Network);
               if (network == null && standard.DeviceName != null && datacenter != null)
               {
                  network = InFolder(datacenter, "networkFolder", "Network").FirstOrDefault(n => n.Type == "Network" && n.Name == standard.DeviceName);
               }
               if (network != null)
               {
                  standard.Network = network.Ref;
                  standard.DeviceName = network.Name;
               }
            }
            else if (device.Backing is VirtualEthernetCardDistributedVirtualPortBackingInfo distributed && distributed.Port != null)
            {
               network = OfType("DistributedVirtualPortgroup").FirstOrDefault(p => (p.Get<DVPortgroupConfigInfo>("config")?.Key ?? p.Value) == distributed.Port.PortgroupKey);
            }
            if (network != null && !networks.Any(n => n.Value == network.Value))
            {
               networks.Add(network.Ref);
            }
         }
         vm.Props["network"] = networks.ToArray();
         var datastores = new List<ManagedObjectReference>();
         IEnumerable<string> paths = devices.Select(d => (d.Backing as VirtualDeviceFileBackingInfo)?.FileName).Concat(new[] { config?.Files?.VmPathName });
         foreach (string path in paths.Where(p => p != null))
         {
            MoObject datastore = DatastoreOfPath(path, datacenter) ?? DatastoreOfPath(path);
            if (datastore != null && !datastores.Any(d => d.Value == datastore.Value))
            {
               datastores.Add(datastore.Ref);
            }
         }
         vm.Props["datastore"] = datastores.ToArray();
      }

      private void RemoveVmObjects(MoObject vm)
      {
         foreach (MoObject snapshot in Referring("VirtualMachineSnapshot", "vm", vm).ToList())
         {
            Remove(snapshot);
         }
         foreach (VirtualDisk disk in vm.Get<VirtualMachineConfigInfo>("config")?.Hardware?.Device?.OfType<VirtualDisk>() ?? Enumerable.Empty<VirtualDisk>())
         {
            if (disk.Backing is VirtualDeviceFileBackingInfo file && file.FileName != null)
            {
               _diskFiles.Remove(file.FileName);
            }
         }
      }

      /// <summary>
      /// No power state is checked before the machine is removed, so a powered-on machine
      /// unregisters here. The real server refuses to unregister a machine that is powered on, with
      /// an invalid power state fault.
      /// </summary>
      private object VirtualMachine_UnregisterVM(MoObject self)
      {
         // The machine leaves the inventory; its disk files stay on the datastore.
         foreach (MoObject snapshot in Referring("VirtualMachineSnapshot", "vm", self).ToList())
         {
            Remove(snapshot);
         }
         Remove(self);
         LogEvent("Unregistered " + self.Name);
         return null;
      }

      private object VirtualMachine_MarkAsTemplate(MoObject self)
      {
         var runtime = self.Get<VirtualMachineRuntimeInfo>("runtime");
         if (runtime?.PowerState != VirtualMachinePowerState.poweredOff)
         {
            throw Fault(new InvalidState(), "The virtual machine " + self.Name + " must be powered off.");
         }
         self.Get<VirtualMachineConfigInfo>("config").Template = true;
         self.Props["resourcePool"] = null;
         LogEvent("Marked " + self.Name + " as a template");
         return null;
      }

      private object VirtualMachine_UpgradeVM_Task(MoObject self, string version)
      {
         return RunTask(self, "VirtualMachine.upgradeVirtualHardware", () =>
         {
            var config = self.Get<VirtualMachineConfigInfo>("config");
            if (self.Get<VirtualMachineRuntimeInfo>("runtime")?.PowerState != VirtualMachinePowerState.poweredOff)
            {
               throw Fault(new InvalidState(), "The virtual machine " + self.Name + " must be powered off.");
            }
            int current = HardwareVersion(config.Version);
            // A missing version raises the machine by exactly one step in this stub, so vmx-11
            // becomes vmx-12. The real server instead upgrades to the newest version the host
            // supports.
            int target = version == null ? current + 1 : HardwareVersion(version);
            if (target <= current)
            {
               throw Fault(new InvalidState(), "The virtual machine is already at version " + config.Version + ".");
            }
            config.Version = "vmx-" + target.ToString("00");
            LogEvent("Upgraded " + self.Name + " to " + config.Version);
            return null;
         });
      }

      private static int HardwareVersion(string version)
      {
         int number;
         return version != null && version.StartsWith("vmx-", StringComparison.Ordinal) && int.TryParse(version.Substring(4), out number) ? number : 0;
      }

      private object VirtualMachine_AnswerVM(MoObject self, string questionId, string answerChoice)
      {
         var runtime = self.Get<VirtualMachineRuntimeInfo>("runtime");
         VirtualMachineQuestionInfo question = runtime?.Question;
         if (question == null || question.Id != questionId)
         {
            throw Fault(new InvalidArgument { InvalidProperty = "questionId" }, "The question " + questionId + " is not pending.");
         }
         if (question.Choice?.ChoiceInfo != null && !question.Choice.ChoiceInfo.Any(c => c.Key == answerChoice))
         {
            throw Fault(new InvalidArgument { InvalidProperty = "answerChoice" }, "The answer " + answerChoice + " is not a choice of the question.");
         }
         runtime.Question = null;
         LogEvent("Answered question " + questionId + " on " + self.Name + " with " + answerChoice);
         EndPendingPowerOn(self, answerChoice);
         return null;
      }

      #endregion

      #region Snapshots

      private VirtualMachineSnapshotInfo SnapshotInfo(MoObject vm)
      {
         var info = vm.Get<VirtualMachineSnapshotInfo>("snapshot");
         if (info == null)
         {
            vm.Props["snapshot"] = info = new VirtualMachineSnapshotInfo { RootSnapshotList = new VirtualMachineSnapshotTree[0] };
         }
         return info;
      }

      private static IEnumerable<(VirtualMachineSnapshotTree Node, VirtualMachineSnapshotTree Parent)> Walk(VirtualMachineSnapshotTree[] nodes, VirtualMachineSnapshotTree parent = null)
      {
         foreach (VirtualMachineSnapshotTree node in nodes ?? new VirtualMachineSnapshotTree[0])
         {
            yield return (node, parent);
            foreach (var child in Walk(node.ChildSnapshotList, node))
            {
               yield return child;
            }
         }
      }

      private object VirtualMachine_CreateSnapshot_Task(MoObject self, string name, string description, bool memory, bool quiesce)
      {
         return RunTask(self, "VirtualMachine.createSnapshot", () =>
         {
            if (string.IsNullOrEmpty(name))
            {
               throw Fault(new InvalidName { Name = name, Entity = self.Ref }, "A snapshot name is required.");
            }
            var runtime = self.Get<VirtualMachineRuntimeInfo>("runtime");
            if (memory && runtime?.PowerState != VirtualMachinePowerState.poweredOn)
            {
               memory = false;
            }
            MoObject snapshot = Add("VirtualMachineSnapshot", null, "snapshot");
            snapshot.Props["vm"] = self.Ref;
            snapshot.Props["config"] = Reflect.Clone(self.Get<VirtualMachineConfigInfo>("config"));
            VirtualMachineSnapshotInfo info = SnapshotInfo(self);
            var node = new VirtualMachineSnapshotTree
            {
               Snapshot = snapshot.Ref,
               Vm = self.Ref,
               Name = name,
               Description = description ?? string.Empty,
               Id = _nextId++,
               CreateTime = DateTime.UtcNow,
               State = memory ? VirtualMachinePowerState.poweredOn : VirtualMachinePowerState.poweredOff,
               Quiesced = quiesce,
               ReplaySupported = false,
               ChildSnapshotList = new VirtualMachineSnapshotTree[0]
            };
            VirtualMachineSnapshotTree current = Walk(info.RootSnapshotList).Select(w => w.Node).FirstOrDefault(n => info.CurrentSnapshot != null && n.Snapshot.Value == info.CurrentSnapshot.Value);
            if (current == null)
            {
               info.RootSnapshotList = Append(info.RootSnapshotList, node);
            }
            else
            {
               current.ChildSnapshotList = Append(current.ChildSnapshotList, node);
            }
            info.CurrentSnapshot = snapshot.Ref;
            LogEvent("Created snapshot " + name + " of " + self.Name);
            return snapshot.Ref;
         });
      }

      private (MoObject Vm, VirtualMachineSnapshotInfo Info, VirtualMachineSnapshotTree Node, VirtualMachineSnapshotTree Parent) SnapshotNode(MoObject snapshot)
      {
         MoObject vm = Find(snapshot.Get<ManagedObjectReference>("vm"));
         VirtualMachineSnapshotInfo info = SnapshotInfo(vm);
         var found = Walk(info.RootSnapshotList).FirstOrDefault(w => w.Node.Snapshot.Value == snapshot.Value);
         if (found.Node == null)
         {
            throw Fault(new ManagedObjectNotFound { Obj = snapshot.Ref }, "The snapshot was not found.");
         }
         return (vm, info, found.Node, found.Parent);
      }

      /// <summary>
      /// The consolidate argument is ignored. Removing a snapshot here only edits the tree and the
      /// snapshot objects, with no disk consolidation as on the real server.
      /// </summary>
      private object VirtualMachineSnapshot_RemoveSnapshot_Task(MoObject self, bool removeChildren, bool? consolidate)
      {
         var (vm, info, node, parent) = SnapshotNode(self);
         return RunTask(vm, "VirtualMachine.removeSnapshot", () =>
         {
            VirtualMachineSnapshotTree[] replacement = removeChildren ? new VirtualMachineSnapshotTree[0] : node.ChildSnapshotList ?? new VirtualMachineSnapshotTree[0];
            List<VirtualMachineSnapshotTree> removed = removeChildren ? Walk(new[] { node }).Select(w => w.Node).ToList() : new List<VirtualMachineSnapshotTree> { node };
            if (parent == null)
            {
               info.RootSnapshotList = info.RootSnapshotList.Where(n => n != node).Concat(replacement).ToArray();
            }
            else
            {
               parent.ChildSnapshotList = parent.ChildSnapshotList.Where(n => n != node).Concat(replacement).ToArray();
            }
            if (info.CurrentSnapshot != null && removed.Any(r => r.Snapshot.Value == info.CurrentSnapshot.Value))
            {
               info.CurrentSnapshot = parent?.Snapshot;
            }
            foreach (VirtualMachineSnapshotTree r in removed)
            {
               MoObject removedObject = TryFind(r.Snapshot);
               if (removedObject != null)
               {
                  Remove(removedObject);
               }
            }
            if (info.RootSnapshotList.Length == 0)
            {
               vm.Props.Remove("snapshot");
            }
            LogEvent("Removed snapshot " + node.Name + " of " + vm.Name);
            return null;
         });
      }

      private object VirtualMachineSnapshot_RenameSnapshot(MoObject self, string name, string description)
      {
         var (vm, info, node, parent) = SnapshotNode(self);
         if (name != null)
         {
            if (name.Length == 0)
            {
               throw Fault(new InvalidName { Name = name, Entity = self.Ref }, "A snapshot name cannot be empty.");
            }
            node.Name = name;
         }
         if (description != null)
         {
            node.Description = description;
         }
         LogEvent("Renamed snapshot of " + vm.Name + " to " + node.Name);
         return null;
      }

      private object VirtualMachineSnapshot_RevertToSnapshot_Task(MoObject self, ManagedObjectReference host, bool? suppressPowerOn)
      {
         var (vm, info, node, parent) = SnapshotNode(self);
         return RunTask(vm, "VirtualMachineSnapshot.revert", () =>
         {
            var config = (VirtualMachineConfigInfo)Reflect.Clone(self.Get<VirtualMachineConfigInfo>("config") ?? vm.Get<VirtualMachineConfigInfo>("config"));
            config.Name = vm.Name;
            vm.Props["config"] = config;
            var runtime = vm.Get<VirtualMachineRuntimeInfo>("runtime");
            runtime.PowerState = node.State == VirtualMachinePowerState.poweredOn && suppressPowerOn != true ? VirtualMachinePowerState.poweredOn : VirtualMachinePowerState.poweredOff;
            if (host != null)
            {
               runtime.Host = Find(host).Ref;
            }
            info.CurrentSnapshot = self.Ref;
            UpdateVmReferences(vm);
            LogEvent("Reverted " + vm.Name + " to snapshot " + node.Name);
            return null;
         });
      }

      #endregion

      #region Virtual disk files

      private string DiskPath(string name, ManagedObjectReference datacenter, bool mustExist)
      {
         MoObject dc = datacenter == null ? null : Find(datacenter);
         if (DatastoreOfPath(name, dc) == null)
         {
            throw Fault(new FileNotFound { File = name }, "The datastore of " + name + " was not found.");
         }
         if (mustExist && !_diskFiles.ContainsKey(name))
         {
            throw Fault(new FileNotFound { File = name }, "The file " + name + " was not found.");
         }
         return name;
      }

      /// <summary>
      /// The destSpec argument is ignored. The copy only records the source's capacity under the
      /// new name, while the real server uses the spec to set the adapter and disk type of the
      /// copy.
      /// </summary>
      private object VirtualDiskManager_CopyVirtualDisk_Task(MoObject self, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, VirtualDiskSpec destSpec, bool? force)
      {
         return RunTask(null, "VirtualDiskManager.copyVirtualDisk", () =>
         {
            long size = _diskFiles[DiskPath(sourceName, sourceDatacenter, true)];
            DiskPath(destName, destDatacenter ?? sourceDatacenter, false);
            if (_diskFiles.ContainsKey(destName) && force != true)
            {
               throw Fault(new FileAlreadyExists { File = destName }, "The file " + destName + " already exists.");
            }
            _diskFiles[destName] = size;
            return destName;
         });
      }

      private object VirtualDiskManager_DeleteVirtualDisk_Task(MoObject self, string name, ManagedObjectReference datacenter)
      {
         return RunTask(null, "VirtualDiskManager.deleteVirtualDisk", () =>
         {
            _diskFiles.Remove(DiskPath(name, datacenter, true));
            return null;
         });
      }

      /// <summary>
      /// The eagerZero argument is ignored. Only the recorded capacity changes, with no zeroing of
      /// the added space.
      /// </summary>
      private object VirtualDiskManager_ExtendVirtualDisk_Task(MoObject self, string name, ManagedObjectReference datacenter, long newCapacityKb, bool? eagerZero)
      {
         return RunTask(null, "VirtualDiskManager.extendVirtualDisk", () =>
         {
            string path = DiskPath(name, datacenter, true);
            if (newCapacityKb < _diskFiles[path])
            {
               throw Fault(new InvalidArgument { InvalidProperty = "newCapacityKb" }, "A disk cannot be made smaller.");
            }
            _diskFiles[path] = newCapacityKb;
            return null;
         });
      }

      /// <summary>
      /// Inflating does nothing beyond checking that the datastore and the disk file exist. The
      /// same holds for zero-filling below. The real server rewrites the disk's allocation in both
      /// cases.
      /// </summary>
      private object VirtualDiskManager_InflateVirtualDisk_Task(MoObject self, string name, ManagedObjectReference datacenter)
      {
         return RunTask(null, "VirtualDiskManager.inflateVirtualDisk", () => { DiskPath(name, datacenter, true); return null; });
      }

      private object VirtualDiskManager_ZeroFillVirtualDisk_Task(MoObject self, string name, ManagedObjectReference datacenter)
      {
         return RunTask(null, "VirtualDiskManager.zeroFillVirtualDisk", () => { DiskPath(name, datacenter, true); return null; });
      }

      private object VirtualDiskManager_MoveVirtualDisk_Task(MoObject self, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, bool? force)
      {
         return RunTask(null, "VirtualDiskManager.moveVirtualDisk", () =>
         {
            long size = _diskFiles[DiskPath(sourceName, sourceDatacenter, true)];
            DiskPath(destName, destDatacenter ?? sourceDatacenter, false);
            if (_diskFiles.ContainsKey(destName) && force != true)
            {
               throw Fault(new FileAlreadyExists { File = destName }, "The file " + destName + " already exists.");
            }
            _diskFiles.Remove(sourceName);
            _diskFiles[destName] = size;
            return null;
         });
      }

      #endregion

      #region Environment browser

      private IEnumerable<MoObject> BrowserHosts(MoObject browser, ManagedObjectReference host)
      {
         MoObject owner = Find(browser.Get<ManagedObjectReference>("owner"));
         return host != null ? new[] { Find(host) } : owner.IsA("HostSystem") ? new[] { owner } : HostsOf(owner);
      }

      private object EnvironmentBrowser_QueryConfigTarget(MoObject self, ManagedObjectReference host)
      {
         List<MoObject> hosts = BrowserHosts(self, host).ToList();
         return new ConfigTarget
         {
            // The most CPUs a machine can have: the threads of the smallest of the hosts.
            NumCpus = hosts.Select(h => (int)(h.Get<HostListSummary>("summary")?.Hardware?.NumCpuThreads ?? 0)).DefaultIfEmpty(0).Min(),
            Datastore = hosts.SelectMany(h => Targets(h, "datastore")).Distinct().Select(d => new VirtualMachineDatastoreInfo
            {
               Name = d.Name,
               Datastore = d.Get<DatastoreSummary>("summary"),
               Capability = new DatastoreCapability { DirectoryHierarchySupported = true, PerFileThinProvisioningSupported = true },
               MaxFileSize = 62L << 40,
               Mode = "readWrite"
            }).ToArray(),
            Network = hosts.SelectMany(h => Targets(h, "network")).Distinct().Select(n => new VirtualMachineNetworkInfo
            {
               Name = n.Name,
               Network = new NetworkSummary { Network = n.Ref, Name = n.Name, Accessible = true }
            }).ToArray()
         };
      }

      /// <summary>The guest operating systems the hosts know, with the controllers they take.</summary>
      private object EnvironmentBrowser_QueryConfigOption(MoObject self, string key, ManagedObjectReference host)
      {
         BrowserHosts(self, host).ToList();
         // Each key gives the same answer here: every name of the guest identifier enum, with
         // recommended controllers and cards chosen only by a "win" prefix. The real server
         // returns the options of the host and hardware version that the key names.
         return new VirtualMachineConfigOption
         {
            Version = key ?? "vmx-11",
            DefaultDevice = DefaultDevices(),
            GuestOSDescriptor = Enum.GetNames(typeof(VirtualMachineGuestOsIdentifier)).Select(id => new GuestOsDescriptor
            {
               Id = id,
               FullName = GuestFullName(id),
               RecommendedSCSIController = id.StartsWith("win", StringComparison.Ordinal) ? "VirtualLsiLogicSASController" : "VirtualLsiLogicController",
               RecommendedEthernetCard = id.StartsWith("win", StringComparison.Ordinal) ? "VirtualE1000" : "VirtualVmxnet3",
               SupportedDiskControllerList = new[] { "VirtualIDEController", "VirtualBusLogicController", "VirtualLsiLogicController", "VirtualLsiLogicSASController", "ParaVirtualSCSIController" }
            }).ToArray()
         };
      }

      #endregion
   }
}
