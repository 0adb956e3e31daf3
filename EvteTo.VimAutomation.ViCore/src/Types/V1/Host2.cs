using System;
using EvteTo.VimAutomation.Sdk.Interop;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;

namespace EvteTo.VimAutomation.ViCore.Types.V1.Host
{
   /// <summary>
   /// The values the hardware of a host reports for a property it does not know.
   /// </summary>
   public static class DefaultPrimitiveValues
   {
      /// <summary>
      /// The text a host reports for an unknown string property.
      /// </summary>
      public const string String = "";
   }

   /// <summary>
   /// The kinds of PCI devices of a host, in the order of their PCI base class codes.
   /// </summary>
   public enum PciDeviceClass
   {
      Unclassified,
      MassStorageController,
      NetworkController,
      DisplayController,
      MultimediaDevice,
      MemoryController,
      Bridge,
      CommunicationController,
      BaseSystemPeripheral,
      InputDevice,
      DockingStation,
      Processor,
      SerialBusController,
      WirelessController,
      IntelligentController,
      SatelliteCommunicationController,
      EncryptionController,
      SignalProcessingController
   }

   /// <summary>
   /// A memory module of a host.
   /// </summary>
   public interface VMHostMemoryModule
   {
   }

   /// <summary>
   /// A power supply of a host.
   /// </summary>
   public interface VMHostPowerSupply
   {
   }

   /// <summary>
   /// The hardware of a host.
   /// </summary>
   public interface VMHostHardware : VIObjectCore
   {
      VMHost VMHost { get; }
   }
}

namespace EvteTo.VimAutomation.ViCore.Types.V1.Host.Storage
{
   /// <summary>
   /// The kinds of host bus adapters.
   /// </summary>
   public enum HbaType
   {
      Block,
      FibreChannel,
      IScsi,
      ParallelScsi
   }

   /// <summary>
   /// The kinds of partitions of a host disk.
   /// </summary>
   public enum VMHostDiskPartitionType
   {
      None,
      Ntfs,
      Extended,
      LinuxSwap,
      LinuxNative,
      Vmfs,
      VmkDiagnostic,
      Unknown
   }

   /// <summary>
   /// The CHAP authentication modes of an iSCSI adapter.
   /// </summary>
   public enum ChapType
   {
      Prohibited,
      Discouraged,
      Preferred,
      Required
   }

   /// <summary>
   /// A disk of a host.
   /// </summary>
   public interface VMHostDisk : VIObjectCore
   {
   }
}

namespace EvteTo.VimAutomation.ViCore.Types.V1.Host.Storage.Scsi
{
   /// <summary>
   /// A SCSI logical unit a host sees.
   /// </summary>
   public interface ScsiLun : VIObject
   {
   }
}

namespace EvteTo.VimAutomation.ViCore.Types.V1.Host.Profile
{
   /// <summary>
   /// What a host profile input applies to.
   /// </summary>
   public enum VMHostProfileInputType
   {
   }

   /// <summary>
   /// A host profile.
   /// </summary>
   public interface VMHostProfile : VIObject
   {
   }
}

namespace EvteTo.VimAutomation.ViCore.Types.V1.Host.VMStartPolicy
{
   /// <summary>
   /// What a host does with a virtual machine when the host starts.
   /// </summary>
   public enum VmStartAction
   {
   }
}
