// Stand-in for the VI server (EvteTo.Vim): inventory operations (entities, folders, datacenters,
// clusters and hosts, storage placement).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace EvteTo.Vim.Server
{
   internal sealed partial class VimServer
   {
      private readonly Dictionary<string, StoragePlacementSpec> _recommendations = new Dictionary<string, StoragePlacementSpec>(StringComparer.Ordinal);

      #region Managed entities and folders

      private object Task_CancelTask(MoObject self)
      {
         TaskInfo info = self.Get<TaskInfo>("info");
         if (info.State == TaskInfoState.success || info.State == TaskInfoState.error || !info.Cancelable)
         {
            throw Fault(new InvalidState(), "The task " + info.Name + " cannot be cancelled in its state.");
         }
         info.Cancelled = true;
         return null;
      }

      private object ManagedEntity_Rename_Task(MoObject self, string newName)
      {
         return RunTask(self, "ManagedEntity.rename", () =>
         {
            if (string.IsNullOrEmpty(newName))
            {
               throw Fault(new InvalidName { Name = newName, Entity = self.Ref }, "The name is empty.");
            }
            MoObject parent = TryFind(self.Parent);
            if (parent != null)
            {
               CheckUniqueName(parent, newName, self);
            }
            string old = self.Name;
            self.Name = newName;
            if (self.Get<DatastoreSummary>("summary") is DatastoreSummary summary)
            {
               summary.Name = newName;
            }
            LogEvent("Renamed " + old + " to " + newName);
            return null;
         });
      }

      private object ManagedEntity_Destroy_Task(MoObject self)
      {
         return RunTask(self, "ManagedEntity.destroy", () =>
         {
            DestroySubtree(self);
            return null;
         });
      }

      private void DestroySubtree(MoObject root)
      {
         if (root.Value == _content.RootFolder.Value)
         {
            throw Fault(new NotSupported(), "The root folder cannot be removed.");
         }
         foreach (MoObject o in Subtree(root).ToList())
         {
            Remove(o);
            if (o.IsA("VirtualMachine"))
            {
               RemoveVmObjects(o);
            }
         }
         LogEvent("Removed " + root.Name);
      }

      private void CheckChildType(MoObject folder, MoObject child)
      {
         string[] childTypes = folder.Get<string[]>("childType") ?? new string[0];
         if (!childTypes.Any(t => child.IsA(t)))
         {
            throw Fault(new NotSupported(), "A " + child.Type + " cannot be placed in the folder " + folder.Name + ".");
         }
      }

      private object Folder_CreateFolder(MoObject self, string name)
      {
         if (string.IsNullOrEmpty(name))
         {
            throw Fault(new InvalidName { Name = name, Entity = self.Ref }, "The name is empty.");
         }
         CheckUniqueName(self, name);
         MoObject folder = Add("Folder", null, "group");
         folder.Name = name;
         folder.Parent = self.Ref;
         folder.Props["childType"] = Reflect.Clone(self.Get<string[]>("childType") ?? new[] { "Folder" });
         LogEvent("Created folder " + name + " in " + self.Name);
         return folder.Ref;
      }

      private object Folder_CreateDatacenter(MoObject self, string name)
      {
         if (!(self.Get<string[]>("childType") ?? new string[0]).Contains("Datacenter"))
         {
            throw Fault(new NotSupported(), "Datacenters cannot be created in the folder " + self.Name + ".");
         }
         if (string.IsNullOrEmpty(name))
         {
            throw Fault(new InvalidName { Name = name, Entity = self.Ref }, "The name is empty.");
         }
         CheckUniqueName(self, name);
         MoObject datacenter = CreateDatacenter(name, self);
         LogEvent("Created datacenter " + name);
         return datacenter.Ref;
      }

      private object Folder_MoveIntoFolder_Task(MoObject self, ManagedObjectReference[] list)
      {
         return RunTask(self, "Folder.moveInto", () =>
         {
            foreach (ManagedObjectReference moved in list ?? new ManagedObjectReference[0])
            {
               MoObject entity = Find(moved);
               CheckChildType(self, entity);
               if (Subtree(entity).Contains(self))
               {
                  throw Fault(new InvalidArgument { InvalidProperty = "list" }, "A folder cannot be moved into itself.");
               }
               CheckUniqueName(self, entity.Name, entity);
               entity.Parent = self.Ref;
               LogEvent("Moved " + entity.Name + " to " + self.Name);
            }
            return null;
         });
      }

      private object Folder_UnregisterAndDestroy_Task(MoObject self)
      {
         return RunTask(self, "Folder.unregisterAndDestroy", () =>
         {
            DestroySubtree(self);
            return null;
         });
      }

      private object Folder_AddStandaloneHost_Task(MoObject self, HostConnectSpec spec, ComputeResourceConfigSpec compResSpec, bool addConnected, string license)
      {
         return RunTask(self, "Folder.addStandaloneHost", () =>
         {
            if (!(self.Get<string[]>("childType") ?? new string[0]).Contains("ComputeResource"))
            {
               throw Fault(new NotSupported(), "Hosts cannot be added to the folder " + self.Name + ".");
            }
            MoObject computeResource = Add("ComputeResource", null, "domain-s");
            computeResource.Name = spec?.HostName;
            computeResource.Parent = self.Ref;
            computeResource.Props["configurationEx"] = new ComputeResourceConfigInfo
            {
               VmSwapPlacement = compResSpec?.VmSwapPlacement ?? "vmDirectory",
               DefaultHardwareVersionKey = compResSpec?.DefaultHardwareVersionKey,
               SpbmEnabled = compResSpec?.SpbmEnabled
            };
            try
            {
               MoObject host = CreateHost(spec, computeResource);
               SetConnection(host, addConnected);
            }
            catch (VimFaultException)
            {
               Remove(computeResource);
               throw;
            }
            computeResource.Props["resourcePool"] = CreatePool(computeResource).Ref;
            LogEvent("Added host " + spec.HostName);
            return computeResource.Ref;
         });
      }

      /// <summary>
      /// Checks that a host can be added: the login, and its SSL certificate (the stand-in's
      /// certificate of a host has the SHA-1 of its name as thumbprint), trusted only when the
      /// caller names that thumbprint.
      /// </summary>
      private object Datacenter_QueryConnectionInfo(MoObject self, string hostname, int port, string username, string password, string sslThumbprint)
      {
         if (string.IsNullOrEmpty(hostname) || port == 0 || port > 65535)
         {
            throw Fault(new InvalidArgument { InvalidProperty = string.IsNullOrEmpty(hostname) ? "hostname" : "port" }, "A host name and a valid port are required.");
         }
         if (string.IsNullOrEmpty(username) || password == null)
         {
            throw Fault(new InvalidLogin(), "Cannot log in to the host " + hostname + ".");
         }
         string thumbprint = BitConverter.ToString(SHA1.HashData(Encoding.UTF8.GetBytes(hostname.ToLowerInvariant()))).Replace('-', ':');
         if (!string.Equals(sslThumbprint, thumbprint, StringComparison.OrdinalIgnoreCase))
         {
            throw Fault(new SSLVerifyFault { SelfSigned = true, Thumbprint = thumbprint }, "The SSL certificate of the host " + hostname + " is not trusted.");
         }
         // Only the login and thumbprint are checked, and an empty HostConnectInfo is returned;
         // the real server fills this result with details of the host, such as its virtual
         // machines and networks.
         return new HostConnectInfo();
      }

      private void SetConnection(MoObject host, bool connected)
      {
         host.Get<HostRuntimeInfo>("runtime").ConnectionState = connected ? HostSystemConnectionState.connected : HostSystemConnectionState.disconnected;
      }

      private object ResourcePool_MoveIntoResourcePool(MoObject self, ManagedObjectReference[] list)
      {
         ManagedObjectReference owner = self.Get<ManagedObjectReference>("owner");
         foreach (ManagedObjectReference moved in list ?? new ManagedObjectReference[0])
         {
            MoObject entity = Find(moved);
            if (entity.IsA("ResourcePool"))
            {
               if (!Equals(entity.Get<ManagedObjectReference>("owner"), owner))
               {
                  throw Fault(new InvalidArgument { InvalidProperty = "list" }, "A resource pool cannot be moved to another compute resource.");
               }
               if (Subtree(entity).Contains(self))
               {
                  throw Fault(new InvalidArgument { InvalidProperty = "list" }, "A resource pool cannot be moved into itself.");
               }
               CheckUniqueName(self, entity.Name, entity);
               entity.Parent = self.Ref;
            }
            else if (entity.IsA("VirtualMachine"))
            {
               entity.Props["resourcePool"] = self.Ref;
            }
            else
            {
               throw Fault(new InvalidArgument { InvalidProperty = "list" }, entity.Name + " cannot be moved into a resource pool.");
            }
            LogEvent("Moved " + entity.Name + " to " + self.Name);
         }
         return null;
      }

      private MoObject CreatePool(MoObject owner)
      {
         MoObject pool = Add("ResourcePool", null, "resgroup");
         pool.Name = "Resources";
         pool.Parent = owner.Ref;
         pool.Props["owner"] = owner.Ref;
         return pool;
      }

      #endregion

      #region Clusters

      /// <summary>
      /// In this stub, resourcePool and license are ignored; the real server uses resourcePool to
      /// place the host's virtual machines and applies license to the added host.
      /// </summary>
      private object ClusterComputeResource_AddHost_Task(MoObject self, HostConnectSpec spec, bool asConnected, ManagedObjectReference resourcePool, string license)
      {
         return RunTask(self, "ClusterComputeResource.addHost", () =>
         {
            MoObject host = CreateHost(spec, self);
            SetConnection(host, asConnected);
            LogEvent("Added host " + spec.HostName + " to cluster " + self.Name);
            return host.Ref;
         });
      }

      /// <summary>
      /// In this stub, resourcePool is ignored; the real server uses it to place the virtual
      /// machines of the moved host.
      /// </summary>
      private object ClusterComputeResource_MoveHostInto_Task(MoObject self, ManagedObjectReference host, ManagedObjectReference resourcePool)
      {
         return RunTask(self, "ClusterComputeResource.moveHostInto", () =>
         {
            MoObject moved = Find(host);
            if (moved.Get<HostRuntimeInfo>("runtime")?.InMaintenanceMode != true
               && OfType("VirtualMachine").Any(v => v.Get<VirtualMachineRuntimeInfo>("runtime")?.Host?.Value == moved.Value && v.Get<VirtualMachineRuntimeInfo>("runtime").PowerState == VirtualMachinePowerState.poweredOn))
            {
               throw Fault(new InvalidState(), "The host " + moved.Name + " must be in maintenance mode or have no running virtual machines.");
            }
            MoObject oldParent = TryFind(moved.Parent);
            moved.Parent = self.Ref;
            // A standalone host's compute resource goes away with the host.
            if (oldParent != null && oldParent.Type == "ComputeResource")
            {
               foreach (MoObject o in Subtree(oldParent).Where(o => o != moved).ToList())
               {
                  Remove(o);
               }
            }
            LogEvent("Moved host " + moved.Name + " into cluster " + self.Name);
            return null;
         });
      }

      private object ComputeResource_ReconfigureComputeResource_Task(MoObject self, ComputeResourceConfigSpec spec, bool modify)
      {
         return RunTask(self, "ComputeResource.reconfigureEx", () =>
         {
            if (spec == null)
            {
               throw Fault(new InvalidArgument { InvalidProperty = "spec" }, "A config spec is required.");
            }
            bool cluster = self.IsA("ClusterComputeResource");
            // The change is made on a copy, kept only once it is found valid.
            var current = Reflect.Clone(self.Get<ComputeResourceConfigInfo>("configurationEx")) as ComputeResourceConfigInfo;
            if (current == null || !modify)
            {
               current = cluster ? new ClusterConfigInfoEx() : new ComputeResourceConfigInfo();
            }
            current.VmSwapPlacement = spec.VmSwapPlacement ?? current.VmSwapPlacement;
            current.DefaultHardwareVersionKey = spec.DefaultHardwareVersionKey ?? current.DefaultHardwareVersionKey;
            current.SpbmEnabled = spec.SpbmEnabled ?? current.SpbmEnabled;
            if (spec is ClusterConfigSpecEx clusterSpec && current is ClusterConfigInfoEx clusterInfo)
            {
               clusterInfo.DasConfig = MergeOrSet(clusterInfo.DasConfig, clusterSpec.DasConfig);
               clusterInfo.DrsConfig = MergeOrSet(clusterInfo.DrsConfig, clusterSpec.DrsConfig);
               clusterInfo.DpmConfigInfo = MergeOrSet(clusterInfo.DpmConfigInfo, clusterSpec.DpmConfig);
               clusterInfo.VsanConfigInfo = MergeOrSet(clusterInfo.VsanConfigInfo, clusterSpec.VsanConfig);
               ClusterDasConfigInfo das = clusterInfo.DasConfig;
               var failover = das?.AdmissionControlPolicy as ClusterFailoverLevelAdmissionControlPolicy;
               if (failover != null)
               {
                  das.FailoverLevel = failover.FailoverLevel;
               }
               if (das?.Enabled == true && das.AdmissionControlEnabled == true && failover?.FailoverLevel >= Math.Max(1, HostsOf(self).Count()))
               {
                  throw Fault(new InvalidArgument { InvalidProperty = "dasConfig.admissionControlPolicy.failoverLevel" }, "The failover level must be less than the number of hosts in the cluster.");
               }
            }
            self.Props["configurationEx"] = current;
            LogEvent("Reconfigured " + self.Name);
            return null;
         });
      }

      private static T MergeOrSet<T>(T current, T change) where T : class
      {
         if (current == null || change == null)
         {
            return change ?? current;
         }
         Merge(current, change);
         return current;
      }

      /// <summary>
      /// The failover-level view of HA admission: a slot is the largest virtual machine of the
      /// cluster; each connected host holds as many slots as its memory and CPUs allow.
      /// </summary>
      private object ClusterComputeResource_RetrieveDasAdvancedRuntimeInfo(MoObject self)
      {
         var das = (self.Get<ComputeResourceConfigInfo>("configurationEx") as ClusterConfigInfoEx)?.DasConfig;
         if (das?.Enabled != true)
         {
            return null;
         }
         List<MoObject> hosts = HostsOf(self).ToList();
         List<MoObject> vms = OfType("VirtualMachine").Where(v => hosts.Any(h => h.Value == v.Get<VirtualMachineRuntimeInfo>("runtime")?.Host?.Value)).ToList();
         int slotCpus = Math.Max(1, vms.Select(v => v.Get<VirtualMachineConfigInfo>("config")?.Hardware?.NumCPU ?? 1).DefaultIfEmpty(1).Max());
         int slotMemory = Math.Max(256, vms.Select(v => v.Get<VirtualMachineConfigInfo>("config")?.Hardware?.MemoryMB ?? 256).DefaultIfEmpty(256).Max());
         var perHost = hosts.Select(h =>
         {
            HostHardwareSummary hardware = h.Get<HostListSummary>("summary")?.Hardware;
            long memoryMb = (hardware?.MemorySize ?? 0) >> 20;
            int cpus = hardware?.NumCpuThreads ?? 0;
            return (int)Math.Min(memoryMb / slotMemory, cpus * 4 / slotCpus);
         }).OrderByDescending(s => s).ToList();
         int total = perHost.Sum();
         int used = vms.Count(v => v.Get<VirtualMachineRuntimeInfo>("runtime")?.PowerState == VirtualMachinePowerState.poweredOn);
         int failoverLevel = (das.AdmissionControlPolicy as ClusterFailoverLevelAdmissionControlPolicy)?.FailoverLevel ?? das.FailoverLevel ?? 1;
         int reserved = perHost.Take(failoverLevel).Sum();
         return new ClusterDasFailoverLevelAdvancedRuntimeInfo
         {
            SlotInfo = new ClusterDasFailoverLevelAdvancedRuntimeInfoSlotInfo { NumVcpus = slotCpus, CpuMHz = 32, MemoryMB = slotMemory },
            TotalSlots = total,
            UsedSlots = used,
            UnreservedSlots = Math.Max(0, total - used - reserved)
         };
      }

      private object ClusterComputeResource_EvcManager(MoObject self)
      {
         MoObject manager = Referring("ClusterEVCManager", "managedCluster", self).FirstOrDefault();
         if (manager == null)
         {
            manager = Add("ClusterEVCManager", "evcmanager-" + self.Value);
            manager.Props["managedCluster"] = self.Ref;
         }
         return manager.Ref;
      }

      private MoObject ManagedCluster(MoObject evcManager)
      {
         return Find(evcManager.Get<ManagedObjectReference>("managedCluster"));
      }

      private object ClusterEVCManager_ConfigureEvcMode_Task(MoObject self, string evcModeKey)
      {
         MoObject cluster = ManagedCluster(self);
         return RunTask(cluster, "ClusterEVCManager.configureEvc", () =>
         {
            // Any non-empty key is accepted; the real server also rejects EVC modes that are
            // unknown or that the cluster's hosts cannot support.
            if (string.IsNullOrEmpty(evcModeKey))
            {
               throw Fault(new InvalidArgument { InvalidProperty = "evcModeKey" }, "An EVC mode is required.");
            }
            ClusterSummary(cluster).CurrentEVCModeKey = evcModeKey;
            LogEvent("Enabled EVC mode " + evcModeKey + " on " + cluster.Name);
            return null;
         });
      }

      private object ClusterEVCManager_DisableEvcMode_Task(MoObject self)
      {
         MoObject cluster = ManagedCluster(self);
         return RunTask(cluster, "ClusterEVCManager.disableEvc", () =>
         {
            ClusterSummary(cluster).CurrentEVCModeKey = null;
            LogEvent("Disabled EVC on " + cluster.Name);
            return null;
         });
      }

      private ClusterComputeResourceSummary ClusterSummary(MoObject cluster)
      {
         var summary = cluster.Get<ComputeResourceSummary>("summary") as ClusterComputeResourceSummary;
         if (summary == null)
         {
            cluster.Props["summary"] = summary = new ClusterComputeResourceSummary { NumHosts = HostsOf(cluster).Count() };
         }
         return summary;
      }

      #endregion

      #region Storage placement

      /// <summary>
      /// Recommends the datastore of the pod with the most free space that can take the
      /// placement; a pod without such a datastore gives a DRS fault instead.
      /// </summary>
      private object StorageResourceManager_RecommendDatastores(MoObject self, StoragePlacementSpec storageSpec)
      {
         if (storageSpec?.PodSelectionSpec?.StoragePod == null)
         {
            throw Fault(new InvalidArgument { InvalidProperty = "storageSpec.podSelectionSpec.storagePod" }, "A datastore cluster is required.");
         }
         MoObject pod = Find(storageSpec.PodSelectionSpec.StoragePod);
         MoObject best = Subtree(pod).Where(d => d.IsA("Datastore") && d.Get<DatastoreSummary>("summary")?.Accessible != false)
            .OrderByDescending(d => d.Get<DatastoreSummary>("summary")?.FreeSpace ?? 0).FirstOrDefault();
         if (best == null)
         {
            return new StoragePlacementResult
            {
               DrsFault = new ClusterDrsFaults
               {
                  Reason = "No datastore of " + pod.Name + " can take the placement.",
                  FaultsByVm = new[] { new ClusterDrsFaultsFaultsByVm { Vm = storageSpec.Vm, Fault = new[] { new LocalizedMethodFault { Fault = new InvalidState(), LocalizedMessage = "Insufficient disk space on datastores." } } } }
               },
               Recommendations = new ClusterRecommendation[0]
            };
         }
         string key = (_nextId++).ToString();
         _recommendations[key] = storageSpec;
         return new StoragePlacementResult
         {
            Recommendations = new[]
            {
               new ClusterRecommendation
               {
                  Key = key,
                  Type = "V1",
                  Reason = "storagePlacement",
                  ReasonText = "Satisfy storage initial placement requests",
                  Target = pod.Ref,
                  Action = new ClusterAction[] { new StorageMigrationAction { Type = "StorageMigrationV1", Target = storageSpec.Vm, Vm = storageSpec.Vm, Destination = best.Ref } }
               }
            }
         };
      }

      private object StorageResourceManager_ApplyStorageDrsRecommendation_Task(MoObject self, string[] key)
      {
         return RunTask(null, "StorageResourceManager.applyRecommendation", () =>
         {
            ManagedObjectReference last = null;
            foreach (string k in key ?? new string[0])
            {
               if (!_recommendations.TryGetValue(k, out StoragePlacementSpec spec))
               {
                  throw Fault(new InvalidArgument { InvalidProperty = "key" }, "The recommendation " + k + " does not exist.");
               }
               _recommendations.Remove(k);
               MoObject pod = Find(spec.PodSelectionSpec.StoragePod);
               MoObject datastore = Subtree(pod).Where(d => d.IsA("Datastore")).OrderByDescending(d => d.Get<DatastoreSummary>("summary")?.FreeSpace ?? 0).First();
               switch (spec.Type)
               {
                  case "create":
                     {
                        VirtualMachineConfigSpec config = spec.ConfigSpec ?? new VirtualMachineConfigSpec();
                        config.Files = config.Files ?? new VirtualMachineFileInfo();
                        config.Files.VmPathName = "[" + datastore.Name + "]";
                        last = CreateVm(Find(spec.Folder), config, TryFind(spec.ResourcePool), TryFind(spec.Host)).Ref;
                        break;
                     }
                  case "clone":
                     {
                        VirtualMachineCloneSpec cloneSpec = spec.CloneSpec ?? new VirtualMachineCloneSpec();
                        cloneSpec.Location = cloneSpec.Location ?? new VirtualMachineRelocateSpec();
                        cloneSpec.Location.Datastore = datastore.Ref;
                        last = CloneVm(Find(spec.Vm), Find(spec.Folder), spec.CloneName, cloneSpec).Ref;
                        break;
                     }
                  default:
                     {
                        MoObject vm = Find(spec.Vm);
                        var config = vm.Get<VirtualMachineConfigInfo>("config");
                        string oldPath = config?.Files?.VmPathName;
                        if (config?.Files != null && oldPath != null && oldPath.IndexOf(']') > 0)
                        {
                           config.Files.VmPathName = "[" + datastore.Name + "]" + oldPath.Substring(oldPath.IndexOf(']') + 1);
                        }
                        UpdateVmReferences(vm);
                        last = vm.Ref;
                        break;
                     }
               }
            }
            return last;
         });
      }

      #endregion

      #region Datastore maintenance and host patches

      /// <summary>
      /// Puts a datastore in maintenance mode. Virtual machines with files on it must first be
      /// moved; for a datastore in a datastore cluster the result recommends where.
      /// </summary>
      private object Datastore_DatastoreEnterMaintenanceMode(MoObject self)
      {
         var summary = self.Get<DatastoreSummary>("summary");
         List<MoObject> vms = Referring("VirtualMachine", "datastore", self).ToList();
         var result = new StoragePlacementResult { Recommendations = new ClusterRecommendation[0] };
         if (vms.Count > 0)
         {
            MoObject pod = TryFind(self.Parent);
            MoObject target = pod != null && pod.IsA("StoragePod")
               ? Subtree(pod).Where(d => d.IsA("Datastore") && d != self).OrderByDescending(d => d.Get<DatastoreSummary>("summary")?.FreeSpace ?? 0).FirstOrDefault()
               : null;
            if (target == null)
            {
               throw Fault(new InvalidState(), "The datastore " + self.Name + " has virtual machines and no other datastore of its cluster can take them.");
            }
            result.Recommendations = vms.Select(vm =>
            {
               string key = (_nextId++).ToString();
               _recommendations[key] = new StoragePlacementSpec { Type = "relocate", Vm = vm.Ref, PodSelectionSpec = new StorageDrsPodSelectionSpec { StoragePod = pod.Ref } };
               return new ClusterRecommendation
               {
                  Key = key,
                  Reason = "storageMaintenanceMode",
                  ReasonText = "Datastore is entering maintenance mode",
                  Target = pod.Ref,
                  Action = new ClusterAction[] { new StorageMigrationAction { Type = "StorageMigrationV1", Target = vm.Ref, Vm = vm.Ref, Destination = target.Ref } }
               };
            }).ToArray();
            summary.MaintenanceMode = DatastoreSummaryMaintenanceModeState.enteringMaintenance.ToString();
         }
         else
         {
            summary.MaintenanceMode = DatastoreSummaryMaintenanceModeState.inMaintenance.ToString();
         }
         LogEvent("Datastore " + self.Name + " is entering maintenance mode");
         return result;
      }

      private object Datastore_DatastoreExitMaintenanceMode_Task(MoObject self)
      {
         return RunTask(self, "Datastore.exitMaintenanceMode", () =>
         {
            var summary = self.Get<DatastoreSummary>("summary");
            if (summary.MaintenanceMode == DatastoreSummaryMaintenanceModeState.normal.ToString())
            {
               throw Fault(new InvalidState(), "The datastore " + self.Name + " is not in maintenance mode.");
            }
            summary.MaintenanceMode = DatastoreSummaryMaintenanceModeState.normal.ToString();
            LogEvent("Datastore " + self.Name + " exited maintenance mode");
            return null;
         });
      }

      private object HostPatchManager_InstallHostPatch(MoObject self, HostPatchManagerLocator repository, string updateID, bool? force)
      {
         if (repository == null || string.IsNullOrEmpty(repository.Url) || string.IsNullOrEmpty(updateID))
         {
            throw Fault(new InvalidArgument { InvalidProperty = "repository" }, "A repository and an update id are required.");
         }
         string[] installed = self.Get<string[]>("installedPatch") ?? new string[0];
         if (installed.Contains(updateID) && force != true)
         {
            throw Fault(new AlreadyExists { Name = updateID }, "The update " + updateID + " is already installed.");
         }
         self.Props["installedPatch"] = installed.Where(i => i != updateID).Concat(new[] { updateID }).ToArray();
         MoObject host = OwnerHost(self, "patchManager");
         LogEvent("Installed update " + updateID + " on " + host?.Name);
         return null;
      }

      private object HostPatchManager_ScanHostPatch(MoObject self, HostPatchManagerLocator repository, string[] updateID)
      {
         if (repository == null || string.IsNullOrEmpty(repository.Url))
         {
            throw Fault(new InvalidArgument { InvalidProperty = "repository" }, "A repository is required.");
         }
         string[] installed = self.Get<string[]>("installedPatch") ?? new string[0];
         return (updateID ?? new string[0]).Select(id => new HostPatchManagerStatus
         {
            Id = id,
            Installed = installed.Contains(id),
            Applicable = !installed.Contains(id),
            ReconnectRequired = false,
            RestartRequired = false
         }).ToArray();
      }

      #endregion
   }
}
