using EvteTo.VimAutomation.Sdk.Interop;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1.Host;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Profile;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Storage;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Storage.Scsi;

namespace EvteTo.VimAutomation.ViCore.Interop.V1.Host
{
   /// <summary>
   /// A service (daemon) of a host.
   /// </summary>
   public interface HostServiceInterop
   {
      string Key { get; }

      bool Running { get; }
   }

   public interface VMHostMemoryModuleInterop : VMHostMemoryModule
   {
   }

   public interface VMHostPowerSupplyInterop : VMHostPowerSupply
   {
   }

   public interface VMHostHardwareInterop : VMHostHardware, VIObjectCoreInterop, VersionedObjectInterop
   {
   }

   public interface VMHostPciDeviceInterop
   {
      string Name { get; }

      PciDeviceClass DeviceClass { get; }
   }

   public interface VMHostPatchInterop
   {
   }

   public interface VMHostPatchResultInterop
   {
   }

   /// <summary>
   /// The directory service authentication of a host.
   /// </summary>
   public interface VMHostAuthenticationInterop : VIObjectInterop, Types.V1.ExtensionData
   {
   }
}

namespace EvteTo.VimAutomation.ViCore.Interop.V1.Host.Storage
{
   public interface VMHostDiskInterop : VMHostDisk, VIObjectCoreInterop, VersionedObjectInterop, Types.V1.ExtensionData
   {
      string Id { get; }

      string DeviceName { get; }

      VMHost VMHost { get; }
   }

   public interface VMHostDiskPartitionInterop : VIObjectCoreInterop, VersionedObjectInterop, Types.V1.ExtensionData
   {
   }

   public interface ScsiLunInterop : VIObjectInterop, ScsiLun
   {
      new string Name { get; }

      string ConsoleDeviceName { get; }

      VMHostInterop VMHost { get; }
   }
}

namespace EvteTo.VimAutomation.ViCore.Interop.V1.Host.Profile
{
   public interface VMHostProfileInterop : VIObjectInterop, VMHostProfile
   {
      new string Name { get; }
   }

   /// <summary>
   /// A value a host profile needs when it is applied to a host.
   /// </summary>
   public interface VMHostProfileInputInterop
   {
   }
}

namespace EvteTo.VimAutomation.ViCore.Interop.V1.Host.VMStartPolicy
{
   public interface VMStartPolicyInterop : VIObjectCoreInterop, VersionedObjectInterop, Types.V1.ExtensionData
   {
   }
}

namespace EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking
{
   public interface NicTeamingPolicyInterop
   {
   }

   public interface NicTeamingVirtualSwitchPolicyInterop : NicTeamingPolicyInterop
   {
      string VirtualSwitchId { get; }

      string VmHostId { get; }
   }

   public interface NicTeamingVirtualPortGroupPolicyInterop : NicTeamingPolicyInterop
   {
      string VirtualPortGroupId { get; }

      string VmHostId { get; }
   }

   public interface VirtualSwitchSecurityPolicyInterop : VIObjectCoreInterop, VersionedObjectInterop, Types.V1.ExtensionData
   {
      VirtualSwitch VirtualSwitch { get; }
   }

   public interface VirtualPortGroupSecurityPolicyInterop : VIObjectCoreInterop, VersionedObjectInterop, Types.V1.ExtensionData
   {
      VirtualPortGroup VirtualPortGroup { get; }
   }

   /// <summary>
   /// A port of a standard port group.
   /// </summary>
   public interface PortGroupPortInterop
   {
   }

   /// <summary>
   /// The network settings of a host: names, DNS and routes.
   /// </summary>
   public interface VMHostNetworkInfoInterop
   {
      string VMHostId { get; }

      string HostName { get; }
   }

   /// <summary>
   /// A port group of a distributed switch of the distributed switch component.
   /// </summary>
   public interface VdsPortgroupInterop : VirtualPortGroupBaseInterop
   {
   }
}

namespace EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking.Nic
{
   /// <summary>
   /// A virtual network adapter of the service console of a host.
   /// </summary>
   public interface HostConsoleVirtualNicInterop : HostVirtualNicInterop
   {
   }
}
