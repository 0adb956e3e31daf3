// Stand-in for the VI server and its client binding (EvteTo.Vim): data objects (VirtualDevice).

using System;
using System.Xml.Serialization;

namespace EvteTo.Vim
{
   /// <summary>Data object <c>VirtualDeviceBackingInfo</c>.</summary>
   public class VirtualDeviceBackingInfo
   {
   }

   /// <summary>Data object <c>VirtualDeviceDeviceBackingInfo</c>.</summary>
   public class VirtualDeviceDeviceBackingInfo : VirtualDeviceBackingInfo
   {
      public string DeviceName { get; set; }
      public bool? UseAutoDetect { get; set; }
   }

   /// <summary>Data object <c>VirtualDeviceRemoteDeviceBackingInfo</c>.</summary>
   public class VirtualDeviceRemoteDeviceBackingInfo : VirtualDeviceBackingInfo
   {
      public string DeviceName { get; set; }
      public bool? UseAutoDetect { get; set; }
   }

   /// <summary>Data object <c>VirtualDeviceFileBackingInfo</c>.</summary>
   public class VirtualDeviceFileBackingInfo : VirtualDeviceBackingInfo
   {
      public ManagedObjectReference Datastore { get; set; }
      public string FileName { get; set; }
   }

   /// <summary>Data object <c>VirtualDiskFlatVer2BackingInfo</c>.</summary>
   public class VirtualDiskFlatVer2BackingInfo : VirtualDeviceFileBackingInfo
   {
      /// <summary>
      /// The real backing also has Parent and other chain fields, which this stub lacks.
      /// </summary>
      public string DiskMode { get; set; }
      public bool? ThinProvisioned { get; set; }
      public bool? EagerlyScrub { get; set; }
      public string Uuid { get; set; }
   }

   /// <summary>Data object <c>VirtualCdromRemoteAtapiBackingInfo</c>.</summary>
   public class VirtualCdromRemoteAtapiBackingInfo : VirtualDeviceRemoteDeviceBackingInfo
   {
   }

   /// <summary>Data object <c>VirtualCdromIsoBackingInfo</c>.</summary>
   public class VirtualCdromIsoBackingInfo : VirtualDeviceFileBackingInfo
   {
   }

   /// <summary>Data object <c>VirtualFloppyRemoteDeviceBackingInfo</c>.</summary>
   public class VirtualFloppyRemoteDeviceBackingInfo : VirtualDeviceRemoteDeviceBackingInfo
   {
   }

   /// <summary>Data object <c>VirtualEthernetCardNetworkBackingInfo</c>.</summary>
   public class VirtualEthernetCardNetworkBackingInfo : VirtualDeviceDeviceBackingInfo
   {
      public ManagedObjectReference Network { get; set; }
   }

   /// <summary>Data object <c>VirtualEthernetCardDistributedVirtualPortBackingInfo</c>.</summary>
   public class VirtualEthernetCardDistributedVirtualPortBackingInfo : VirtualDeviceBackingInfo
   {
      public DistributedVirtualSwitchPortConnection Port { get; set; }
   }

   /// <summary>Data object <c>VirtualDeviceConnectInfo</c>.</summary>
   public class VirtualDeviceConnectInfo
   {
      public bool AllowGuestControl { get; set; }
      public bool Connected { get; set; }
      public bool StartConnected { get; set; }
      public string Status { get; set; }
   }

   /// <summary>Data object <c>VirtualDevice</c>.</summary>
   public class VirtualDevice
   {
      public VirtualDeviceBackingInfo Backing { get; set; }
      public VirtualDeviceConnectInfo Connectable { get; set; }
      public int? ControllerKey { get; set; }
      public Description DeviceInfo { get; set; }
      public int Key { get; set; }
      public int? UnitNumber { get; set; }
   }

   /// <summary>Data object <c>VirtualController</c>.</summary>
   public class VirtualController : VirtualDevice
   {
      public int BusNumber { get; set; }
      public int[] Device { get; set; }
   }

   /// <summary>Data object <c>VirtualIDEController</c>.</summary>
   public class VirtualIDEController : VirtualController
   {
   }

   /// <summary>Data object <c>VirtualSCSIController</c>.</summary>
   public class VirtualSCSIController : VirtualController
   {
      public bool? HotAddRemove { get; set; }
      public int? ScsiCtlrUnitNumber { get; set; }
      public VirtualSCSISharing SharedBus { get; set; }
   }

   /// <summary>Data object <c>ParaVirtualSCSIController</c>.</summary>
   public class ParaVirtualSCSIController : VirtualSCSIController
   {
   }

   /// <summary>Data object <c>VirtualBusLogicController</c>.</summary>
   public class VirtualBusLogicController : VirtualSCSIController
   {
   }

   /// <summary>Data object <c>VirtualLsiLogicController</c>.</summary>
   public class VirtualLsiLogicController : VirtualSCSIController
   {
   }

   /// <summary>Data object <c>VirtualLsiLogicSASController</c>.</summary>
   public class VirtualLsiLogicSASController : VirtualSCSIController
   {
   }

   /// <summary>Data object <c>VirtualCdrom</c>.</summary>
   public class VirtualCdrom : VirtualDevice
   {
   }

   /// <summary>Data object <c>VirtualFloppy</c>.</summary>
   public class VirtualFloppy : VirtualDevice
   {
   }

   /// <summary>Data object <c>VirtualDisk</c>.</summary>
   public class VirtualDisk : VirtualDevice
   {
      public long CapacityInKB { get; set; }
      public long? CapacityInBytes { get; set; }
   }

   /// <summary>Data object <c>VirtualEthernetCard</c>.</summary>
   public class VirtualEthernetCard : VirtualDevice
   {
      public string AddressType { get; set; }
      public string MacAddress { get; set; }
      public bool? WakeOnLanEnabled { get; set; }
   }

   /// <summary>Data object <c>VirtualE1000</c>.</summary>
   public class VirtualE1000 : VirtualEthernetCard
   {
   }

   /// <summary>Data object <c>VirtualVmxnet3</c>.</summary>
   public class VirtualVmxnet3 : VirtualEthernetCard
   {
   }

   /// <summary>Data object <c>VirtualDeviceConfigSpec</c>.</summary>
   public class VirtualDeviceConfigSpec
   {
      public VirtualDevice Device { get; set; }
      public VirtualDeviceConfigSpecFileOperation? FileOperation { get; set; }
      public VirtualDeviceConfigSpecOperation? Operation { get; set; }
   }

   /// <summary>Data object <c>VirtualDiskSpec</c>.</summary>
   public class VirtualDiskSpec
   {
      public string AdapterType { get; set; }
      public string DiskType { get; set; }
   }

   /// <summary>Data object <c>FileBackedVirtualDiskSpec</c>.</summary>
   public class FileBackedVirtualDiskSpec : VirtualDiskSpec
   {
      public long CapacityKb { get; set; }
   }
}
