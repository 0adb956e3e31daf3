// Stand-in for the VI server and its client binding (EvteTo.Vim): data objects (VirtualMachine).

using System;
using System.Xml.Serialization;

namespace EvteTo.Vim
{
   /// <summary>Data object <c>VirtualHardware</c>.</summary>
   public class VirtualHardware
   {
      public VirtualDevice[] Device { get; set; }
      public int MemoryMB { get; set; }
      public int NumCPU { get; set; }
      public int? NumCoresPerSocket { get; set; }
   }

   /// <summary>Data object <c>VirtualMachineConfigInfo</c>.</summary>
   public class VirtualMachineConfigInfo
   {
      public string Annotation { get; set; }
      public VirtualMachineFileInfo Files { get; set; }
      public string GuestFullName { get; set; }
      public string GuestId { get; set; }
      public VirtualHardware Hardware { get; set; }
      public string InstanceUuid { get; set; }
      public string Name { get; set; }
      public bool Template { get; set; }
      public string Uuid { get; set; }
      public string Version { get; set; }
      public OptionValue[] ExtraConfig { get; set; }
      public string AlternateGuestName { get; set; }
      public string SwapPlacement { get; set; }
   }

   /// <summary>Data object <c>VirtualMachineConfigOption</c>.</summary>
   public class VirtualMachineConfigOption
   {
      public VirtualDevice[] DefaultDevice { get; set; }
      public GuestOsDescriptor[] GuestOSDescriptor { get; set; }
      public string Version { get; set; }
   }

   /// <summary>Data object <c>VirtualMachineConfigSpec</c>.</summary>
   public class VirtualMachineConfigSpec
   {
      public string AlternateGuestName { get; set; }
      public string Annotation { get; set; }
      public VirtualDeviceConfigSpec[] DeviceChange { get; set; }
      public OptionValue[] ExtraConfig { get; set; }
      public VirtualMachineFileInfo Files { get; set; }
      public string GuestId { get; set; }
      public long? MemoryMB { get; set; }
      public string Name { get; set; }
      public int? NumCPUs { get; set; }
      public string SwapPlacement { get; set; }
      public string Version { get; set; }
      public int? NumCoresPerSocket { get; set; }
   }

   /// <summary>Data object <c>VirtualMachineFileInfo</c>.</summary>
   public class VirtualMachineFileInfo
   {
      public string VmPathName { get; set; }
      public string LogDirectory { get; set; }
      public string SnapshotDirectory { get; set; }
      public string SuspendDirectory { get; set; }
   }

   /// <summary>Data object <c>VirtualMachineFileLayoutSnapshotLayout</c>.</summary>
   public class VirtualMachineFileLayoutSnapshotLayout
   {
      public ManagedObjectReference Key { get; set; }
      public string[] SnapshotFile { get; set; }
   }

   /// <summary>Data object <c>VirtualMachineFileLayout</c>.</summary>
   public class VirtualMachineFileLayout
   {
      public VirtualMachineFileLayoutSnapshotLayout[] Snapshot { get; set; }
   }

   /// <summary>Data object <c>VirtualMachineCloneSpec</c>.</summary>
   public class VirtualMachineCloneSpec
   {
      public VirtualMachineConfigSpec Config { get; set; }
      public CustomizationSpec Customization { get; set; }
      public VirtualMachineRelocateSpec Location { get; set; }
      public bool PowerOn { get; set; }
      public ManagedObjectReference Snapshot { get; set; }
      public bool Template { get; set; }
   }

   /// <summary>Data object <c>VirtualMachineRelocateSpec</c>.</summary>
   public class VirtualMachineRelocateSpec
   {
      public ManagedObjectReference Datastore { get; set; }
      public VirtualMachineRelocateSpecDiskLocator[] Disk { get; set; }
      public string DiskMoveType { get; set; }
      public ManagedObjectReference Host { get; set; }
      public ManagedObjectReference Pool { get; set; }
      public VirtualMachineRelocateTransformation? Transform { get; set; }
   }

   /// <summary>Data object <c>VirtualMachineRelocateSpecDiskLocator</c>.</summary>
   public class VirtualMachineRelocateSpecDiskLocator
   {
      public ManagedObjectReference Datastore { get; set; }
      public int DiskId { get; set; }
      public string DiskMoveType { get; set; }
      public VirtualDeviceBackingInfo DiskBackingInfo { get; set; }
   }

   /// <summary>Data object <c>VirtualMachineRuntimeInfo</c>.</summary>
   public class VirtualMachineRuntimeInfo
   {
      public VirtualMachineConnectionState ConnectionState { get; set; }
      public ManagedObjectReference Host { get; set; }
      public VirtualMachinePowerState PowerState { get; set; }
      public VirtualMachineQuestionInfo Question { get; set; }
      public DateTime? BootTime { get; set; }
   }

   /// <summary>Data object <c>VirtualMachineQuestionInfo</c>.</summary>
   public class VirtualMachineQuestionInfo
   {
      public string Id { get; set; }
      public string Text { get; set; }
      public ChoiceOption Choice { get; set; }
   }

   /// <summary>Data object <c>ChoiceOption</c>.</summary>
   public class ChoiceOption
   {
      public ElementDescription[] ChoiceInfo { get; set; }
      public int? DefaultIndex { get; set; }
   }

   /// <summary>Data object <c>VirtualMachineSnapshotInfo</c>.</summary>
   public class VirtualMachineSnapshotInfo
   {
      public ManagedObjectReference CurrentSnapshot { get; set; }
      public VirtualMachineSnapshotTree[] RootSnapshotList { get; set; }
   }

   /// <summary>Data object <c>VirtualMachineSnapshotTree</c>.</summary>
   public class VirtualMachineSnapshotTree
   {
      public VirtualMachineSnapshotTree[] ChildSnapshotList { get; set; }
      public DateTime CreateTime { get; set; }
      public string Description { get; set; }
      public int Id { get; set; }
      public string Name { get; set; }
      public bool Quiesced { get; set; }
      public bool? ReplaySupported { get; set; }
      public ManagedObjectReference Snapshot { get; set; }
      public VirtualMachinePowerState State { get; set; }
      public ManagedObjectReference Vm { get; set; }
   }

   /// <summary>Data object <c>VirtualMachineSummary</c>.</summary>
   public class VirtualMachineSummary
   {
      public ManagedObjectReference Vm { get; set; }
   }
}
