using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;

namespace EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking
{
   /// <summary>
   /// How a port group picks the uplink for the traffic of a port.
   /// </summary>
   public enum LoadBalancingPolicy
   {
      LoadBalanceIP,
      LoadBalanceSrcMac,
      LoadBalanceSrcId,
      ExplicitFailover,
      LoadBalanceLoadBased,
      LoadBalanceSourceMac = LoadBalanceSrcMac,
      LoadBalanceSourcePort = LoadBalanceSrcId
   }

   /// <summary>
   /// How a failed uplink is detected.
   /// </summary>
   public enum NetworkFailoverDetectionPolicy
   {
      LinkStatusOnly,
      BeaconProbing
   }

   /// <summary>
   /// When a port of a distributed port group is bound to a virtual machine.
   /// </summary>
   public enum DistributedPortGroupPortBinding
   {
      Static,
      Dynamic,
      Ephemeral
   }

   /// <summary>
   /// What standard and distributed switches have in common.
   /// </summary>
   public interface VirtualSwitchBase : VIObject, ExtensionData
   {
      string Key { get; }

      int NumPorts { get; }

      int? Mtu { get; }
   }

   /// <summary>
   /// A standard switch of a host.
   /// </summary>
   public interface VirtualSwitch : VirtualSwitchBase
   {
      VMHost VMHost { get; }

      string VMHostId { get; }

      /// <summary>
      /// The device names of the physical adapters of the switch.
      /// </summary>
      string[] Nic { get; }
   }

   /// <summary>
   /// A switch that spans several hosts of a datacenter.
   /// </summary>
   public interface DistributedSwitch : VirtualSwitchBase
   {
      string Notes { get; }

      Datacenter Datacenter { get; }
   }

   /// <summary>
   /// What standard and distributed port groups have in common.
   /// </summary>
   public interface VirtualPortGroupBase : VIObject, ExtensionData
   {
      string Key { get; }

      VirtualSwitchBase VirtualSwitch { get; }
   }

   /// <summary>
   /// A port group of a standard switch.
   /// </summary>
   public interface VirtualPortGroup : VirtualPortGroupBase
   {
      int VLanId { get; }

      string VirtualSwitchId { get; }

      string VirtualSwitchName { get; }

      string VMHostId { get; }
   }

   /// <summary>
   /// A port group of a distributed switch.
   /// </summary>
   public interface DistributedPortGroup : VirtualPortGroupBase
   {
      string Notes { get; }

      Datacenter Datacenter { get; }

      DistributedPortGroupPortBinding PortBinding { get; }

      int NumPorts { get; }
   }
}

namespace EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking.Nic
{
   /// <summary>
   /// A network adapter of a host, physical or virtual.
   /// </summary>
   public interface HostNic : VIObject, ExtensionData
   {
      string DeviceName { get; }


      string VMHostId { get; }

      VMHost VMHost { get; }
   }

   public interface PhysicalNic : HostNic
   {
   }

   public interface HostVirtualNic : HostNic
   {
   }
}
