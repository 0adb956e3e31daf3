// Stand-in for the VI server and its client binding (EvteTo.Vim): data objects (Dvs).

using System;
using System.Xml.Serialization;

namespace EvteTo.Vim
{
   /// <summary>Data object <c>DVSConfigInfo</c>.</summary>
   public partial class DVSConfigInfo
   {
      public string Description { get; set; }
      public string Name { get; set; }
      public int NumPorts { get; set; }
      public string Uuid { get; set; }
      public int MaxPorts { get; set; }
      public DistributedVirtualSwitchProductSpec ProductInfo { get; set; }
   }

   /// <summary>Data object <c>EvteToDVSConfigInfo</c>.</summary>
   public partial class EvteToDVSConfigInfo : DVSConfigInfo
   {
      public int? MaxMtu { get; set; }
   }

   /// <summary>Data object <c>DVPortgroupConfigInfo</c>.</summary>
   public partial class DVPortgroupConfigInfo
   {
      public string Description { get; set; }
      public ManagedObjectReference DistributedVirtualSwitch { get; set; }
      public int NumPorts { get; set; }
      public string Type { get; set; }
      public string Key { get; set; }
      public string Name { get; set; }
   }

   /// <summary>Data object <c>DVSManagerDvsConfigTarget</c>.</summary>
   public class DVSManagerDvsConfigTarget
   {
      public DistributedVirtualPortgroupInfo[] DistributedVirtualPortgroup { get; set; }
      public DistributedVirtualSwitchInfo[] DistributedVirtualSwitch { get; set; }
   }

   /// <summary>Data object <c>DistributedVirtualPort</c>.</summary>
   public partial class DistributedVirtualPort
   {
      public string Key { get; set; }
      public string PortgroupKey { get; set; }
      public string DvsUuid { get; set; }
      public DistributedVirtualSwitchPortConnectee Connectee { get; set; }
   }

   /// <summary>Data object <c>DistributedVirtualSwitchPortConnectee</c>.</summary>
   public class DistributedVirtualSwitchPortConnectee
   {
      public ManagedObjectReference ConnectedEntity { get; set; }
      public string NicKey { get; set; }
      public string Type { get; set; }
   }

   /// <summary>Data object <c>DistributedVirtualPortgroupInfo</c>.</summary>
   public class DistributedVirtualPortgroupInfo
   {
      public string PortgroupKey { get; set; }
      public string PortgroupName { get; set; }
      public string PortgroupType { get; set; }
      public string SwitchUuid { get; set; }
      public string SwitchName { get; set; }
      public bool UplinkPortgroup { get; set; }
      public ManagedObjectReference Portgroup { get; set; }
   }

   /// <summary>Data object <c>DistributedVirtualSwitchHostMemberBacking</c>.</summary>
   public class DistributedVirtualSwitchHostMemberBacking
   {
   }

   /// <summary>Data object <c>DistributedVirtualSwitchHostMemberPnicBacking</c>.</summary>
   public class DistributedVirtualSwitchHostMemberPnicBacking : DistributedVirtualSwitchHostMemberBacking
   {
      public DistributedVirtualSwitchHostMemberPnicSpec[] PnicSpec { get; set; }
   }

   /// <summary>Data object <c>DistributedVirtualSwitchHostMemberPnicSpec</c>.</summary>
   public class DistributedVirtualSwitchHostMemberPnicSpec
   {
      public string PnicDevice { get; set; }
      public string UplinkPortgroupKey { get; set; }
      public string UplinkPortKey { get; set; }
   }

   /// <summary>Data object <c>DistributedVirtualSwitchInfo</c>.</summary>
   public class DistributedVirtualSwitchInfo
   {
      public ManagedObjectReference DistributedVirtualSwitch { get; set; }
      public string SwitchName { get; set; }
      public string SwitchUuid { get; set; }
   }

   /// <summary>Data object <c>DistributedVirtualSwitchPortConnection</c>.</summary>
   public class DistributedVirtualSwitchPortConnection
   {
      public string PortKey { get; set; }
      public string PortgroupKey { get; set; }
      public string SwitchUuid { get; set; }
      public int? ConnectionCookie { get; set; }
   }

   /// <summary>Data object <c>DistributedVirtualSwitchPortCriteria</c>.</summary>
   public class DistributedVirtualSwitchPortCriteria
   {
      public bool? Connected { get; set; }
      public string[] PortKey { get; set; }
      public bool? UplinkPort { get; set; }
      public string[] PortgroupKey { get; set; }
      public bool? Inside { get; set; }
   }

   /// <summary>Data object <c>DistributedVirtualSwitchProductSpec</c>.</summary>
   public class DistributedVirtualSwitchProductSpec
   {
      public string Version { get; set; }
      public string Name { get; set; }
      public string Vendor { get; set; }
   }
}
