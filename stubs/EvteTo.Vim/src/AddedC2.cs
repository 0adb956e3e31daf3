// Plain stand-in for the VI server binding (EvteTo.Vim): the storage views and data objects of a
// host that the storage and host services read: storage system, SCSI LUNs and their topology, and
// the VMFS volume information of a datastore.
using System.Linq;

namespace EvteTo.Vim
{
   /// <summary>View of a managed object of type <c>HostStorageSystem</c>.</summary>
   public class HostStorageSystem : ViewBase
   {
      public HostStorageSystem(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public HostStorageDeviceInfo StorageDeviceInfo { get; set; }

      public HostDiskPartitionInfo[] RetrieveDiskPartitionInfo(string[] devicePath)
      {
         return (HostDiskPartitionInfo[])InvokeMethod("RetrieveDiskPartitionInfo", new object[] { devicePath });
      }

      public void UpdateInternetScsiAuthenticationProperties(string iScsiHbaDevice, HostInternetScsiHbaAuthenticationProperties authenticationProperties)
      {
         InvokeMethod("UpdateInternetScsiAuthenticationProperties", new object[] { iScsiHbaDevice, authenticationProperties });
      }
   }

   /// <summary>Data object <c>HostStorageDeviceInfo</c>.</summary>
   public class HostStorageDeviceInfo
   {
      public HostHostBusAdapter[] HostBusAdapter { get; set; }
      public ScsiLun[] ScsiLun { get; set; }
      public HostScsiTopology ScsiTopology { get; set; }
   }

   /// <summary>Data object <c>ScsiLun</c>.</summary>
   public class ScsiLun
   {
      public string Key { get; set; }
      public string CanonicalName { get; set; }
      public string DeviceName { get; set; }
   }

   /// <summary>Data object <c>HostScsiTopology</c>.</summary>
   public class HostScsiTopology
   {
      public HostScsiTopologyInterface[] Adapter { get; set; }
   }

   /// <summary>Data object <c>HostScsiTopologyInterface</c>.</summary>
   public class HostScsiTopologyInterface
   {
      public string Adapter { get; set; }
      public HostScsiTopologyTarget[] Target { get; set; }
   }

   /// <summary>Data object <c>HostScsiTopologyTarget</c>.</summary>
   public class HostScsiTopologyTarget
   {
      public HostScsiTopologyLun[] Lun { get; set; }
   }

   /// <summary>Data object <c>HostScsiTopologyLun</c>.</summary>
   public class HostScsiTopologyLun
   {
      public string ScsiLun { get; set; }
   }

   /// <summary>Data object <c>VmfsDatastoreInfo</c>.</summary>
   public class VmfsDatastoreInfo : DatastoreInfo
   {
      public HostVmfsVolume Vmfs { get; set; }
   }

   /// <summary>Data object <c>HostVmfsVolume</c>.</summary>
   public class HostVmfsVolume
   {
      public HostScsiDiskPartition[] Extent { get; set; }
   }

   /// <summary>Data object <c>HostScsiDiskPartition</c>.</summary>
   public class HostScsiDiskPartition
   {
      public string DiskName { get; set; }
      public int Partition { get; set; }
   }

}

namespace EvteTo.Vim.Server
{
   internal sealed partial class VimServer
   {
      /// <summary>
      /// The method executer of the host, made on first use.
      /// </summary>
      private object HostSystem_RetrieveManagedMethodExecuter(MoObject self)
      {
         var executer = self.Get<ManagedObjectReference>("managedMethodExecuter");
         if (executer == null)
         {
            MoObject created = Add("ManagedMethodExecuter", null, "ha-managed-method-executer");
            created.Props["host"] = self.Ref;
            executer = created.Ref;
            self.Props["managedMethodExecuter"] = executer;
         }
         return executer;
      }

      /// <summary>
      /// Runs an esxcli method of the host; the syslog configuration (get, set) is kept on the
      /// host as its remote log hosts.
      /// </summary>
      private object ManagedMethodExecuter_ExecuteSoap(MoObject self, string moid, string version, string method, ReflectManagedMethodExecuterSoapArgument[] argument)
      {
         MoObject host = Find(self.Get<ManagedObjectReference>("host"));
         var args = (argument ?? new ReflectManagedMethodExecuterSoapArgument[0]).ToDictionary(a => a.Name, a => System.Xml.Linq.XElement.Parse(a.Val).Value);
         switch (method)
         {
            case "vim.EsxCLI.system.syslog.config.get":
               var loghost = (string)(host.Props.TryGetValue("syslogLoghost", out object value) ? value : null);
               return new ReflectManagedMethodExecuterSoapResult
               {
                  Response = new System.Xml.Linq.XElement("obj", new System.Xml.Linq.XElement("RemoteHost", string.IsNullOrEmpty(loghost) ? "<none>" : loghost)).ToString()
               };
            case "vim.EsxCLI.system.syslog.config.set":
               if (args.TryGetValue("reset", out string reset) && reset == "loghost")
               {
                  host.Props.Remove("syslogLoghost");
               }
               else if (args.TryGetValue("loghost", out string newLoghost))
               {
                  host.Props["syslogLoghost"] = newLoghost;
               }
               LogEvent("Configured syslog of " + host.Name);
               return new ReflectManagedMethodExecuterSoapResult { Response = new System.Xml.Linq.XElement("obj", "true").ToString() };
            default:
               throw Fault(new NotSupported(), "The esxcli method " + method + " is not supported.");
         }
      }

      /// <summary>
      /// Sets the storage I/O control of the datastore (kept in its <c>iormConfiguration</c>).
      /// </summary>
      private object StorageResourceManager_ConfigureDatastoreIORM_Task(MoObject self, ManagedObjectReference datastore, StorageIORMConfigSpec spec)
      {
         MoObject target = Find(datastore);
         return RunTask(target, "StorageResourceManager.configureDatastoreIORM", () =>
         {
            var info = target.Get<StorageIORMInfo>("iormConfiguration") ?? new StorageIORMInfo { CongestionThreshold = 30 };
            if (spec != null && spec.Enabled.HasValue)
            {
               info.Enabled = spec.Enabled.Value;
            }
            if (spec != null && spec.CongestionThreshold.HasValue)
            {
               if (spec.CongestionThreshold < 5 || spec.CongestionThreshold > 100)
               {
                  throw Fault(new InvalidArgument { InvalidProperty = "congestionThreshold" }, "The congestion threshold must be 5 to 100 ms.");
               }
               info.CongestionThreshold = spec.CongestionThreshold.Value;
            }
            target.Props["iormConfiguration"] = info;
            LogEvent("Configured storage I/O control of datastore " + target.Name);
            return null;
         });
      }

      /// <summary>
      /// The host profiles that name the entity among their entities or as reference host.
      /// </summary>
      private object HostProfileManager_FindAssociatedProfile(MoObject self, ManagedObjectReference entity)
      {
         MoObject target = Find(entity);
         return OfType("HostProfile").Where(p => p.Refers("entity", target.Ref) || p.Refers("referenceHost", target.Ref)).Select(p => p.Ref).ToArray();
      }

      /// <summary>
      /// The partition tables of the named devices, from the tables the storage system keeps.
      /// </summary>
      private object HostStorageSystem_RetrieveDiskPartitionInfo(MoObject self, string[] devicePath)
      {
         var all = self.Get<HostDiskPartitionInfo[]>("diskPartitionInfo") ?? new HostDiskPartitionInfo[0];
         return System.Array.FindAll(all, p => devicePath != null && System.Array.IndexOf(devicePath, p.DeviceName) >= 0);
      }
   }
}

namespace EvteTo.Vim
{
   /// <summary>View of a managed object of type <c>ManagedMethodExecuter</c>.</summary>
   public class ManagedMethodExecuter : ViewBase
   {
      public ManagedMethodExecuter(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public ReflectManagedMethodExecuterSoapResult ExecuteSoap(string moid, string version, string method, ReflectManagedMethodExecuterSoapArgument[] argument)
      {
         return (ReflectManagedMethodExecuterSoapResult)InvokeMethod("ExecuteSoap", new object[] { moid, version, method, argument });
      }
   }

   /// <summary>Data object <c>ReflectManagedMethodExecuterSoapArgument</c>.</summary>
   public class ReflectManagedMethodExecuterSoapArgument
   {
      public string Name { get; set; }
      public string Val { get; set; }
   }

   /// <summary>Data object <c>ReflectManagedMethodExecuterSoapResult</c>.</summary>
   public class ReflectManagedMethodExecuterSoapResult
   {
      public string Response { get; set; }
   }

   /// <summary>Data object <c>StorageIORMInfo</c>.</summary>
   public class StorageIORMInfo
   {
      public bool Enabled { get; set; }
      public int CongestionThreshold { get; set; }
   }

   /// <summary>Data object <c>HostServiceInfo</c>.</summary>
   public class HostServiceInfo
   {
      public HostService[] Service { get; set; }
   }

   /// <summary>Data object <c>HostService</c>.</summary>
   public class HostService
   {
      public string Key { get; set; }
      public string Label { get; set; }
      public bool Running { get; set; }
   }
}
