using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.OSCustomization;
using EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Cluster;
using EvteTo.VimAutomation.ViCore.Types.V1.VirtualDevice;
using EvteTo.VimAutomation.ViCore.Types.V1.VM;
using TaskInterop = EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop;
using VIObjectInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectInterop;

namespace EvteTo.VimAutomation.ViCore.Interop.V1.Service
{
   /// <summary>
   /// The managed objects of a client: views, properties and the objects built from them.
   /// </summary>
   public partial interface MoService
   {
   }

   /// <summary>
   /// Property queries against the property collector of a client.
   /// </summary>
   public partial interface QueryService
   {
   }

   /// <summary>
   /// Datacenters, datastores and the files in them.
   /// </summary>
   public partial interface DatastoreService
   {
   }

   /// <summary>
   /// Moving and removing vApps.
   /// </summary>
   public partial interface VappService
   {
   }

   /// <summary>
   /// Search specifications over the inventory.
   /// </summary>
   public partial interface SearchService
   {
   }

   /// <summary>
   /// Virtual machines: creation, cloning, registration, snapshots and questions.
   /// </summary>
   public partial interface VmService
   {
   }

   /// <summary>
   /// The guest operating systems of virtual machines and the customization specifications.
   /// </summary>
   public partial interface VmGuestService
   {
   }

   /// <summary>
   /// The system settings of hosts: firewall, syslog, profiles and patches.
   /// </summary>
   public partial interface SystemManagementService
   {
   }

   /// <summary>
   /// Hosts, clusters and resource pools as compute resources.
   /// </summary>
   public partial interface ComputeResourceService
   {
   }

   /// <summary>
   /// The devices of virtual machines: hard disks, network adapters, SCSI controllers.
   /// </summary>
   public partial interface VirtualDeviceService
   {
   }

   /// <summary>
   /// The diagnostic data of a server.
   /// </summary>
   public interface DiagnosticService
   {
   }

   /// <summary>
   /// The dynamic (esxcli) types of a host.
   /// </summary>
   public interface DynamicTypeManagerService
   {
   }
}

namespace EvteTo.VimAutomation.ViCore.Interop.V1.Service.Parameters
{
   /// <summary>
   /// What a new virtual machine is made of.
   /// </summary>
   public class NewVmParameters
   {
      public VMHostInterop Host { get; set; }

      public string Name { get; set; }

      public VIContainerInterop ResourceContainer { get; set; }

      public FolderInterop Location { get; set; }

      public StorageResourceInterop Datastore { get; set; }

      public long[] DiskSizes { get; set; }

      public string[] DiskPaths { get; set; }

      public VirtualDiskStorageFormat? DiskStorageFormat { get; set; }

      public long MemorySize { get; set; }

      public int CpuCount { get; set; }

      public bool HasFloppy { get; set; }

      public bool HasCD { get; set; }

      public string GuestId { get; set; }

      public string AlternateGuestName { get; set; }

      public string[] Networks { get; set; }

      public OSCustomizationSpecInterop Customization { get; set; }

      public bool AllowNested { get; set; }

      public bool IsRequestedAsync { get; set; }

      public string Description { get; set; }

      public HARestartPriority? HaRestartPriority { get; set; }

      public HAIsolationResponse? HaIsolationResponse { get; set; }

      public DrsAutomationLevel? DrsAutomationLevel { get; set; }

      public VMSwapfilePolicy? VMSwapfilePolicy { get; set; }

      public VMVersion? VMVersion { get; set; }

      public AdvancedOption[] Options { get; set; }

      public VirtualPortGroupBaseInterop Portgroup { get; set; }
   }
}
