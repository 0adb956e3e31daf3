// Stand-in for the VI server and its client binding (EvteTo.Vim): data objects (Guest).

using System;
using System.Xml.Serialization;

namespace EvteTo.Vim
{
   /// <summary>Data object <c>FileInfo</c>.</summary>
   public class FileInfo
   {
      public long? FileSize { get; set; }
      public string Path { get; set; }
      public DateTime? Modification { get; set; }
   }

   /// <summary>Data object <c>GuestAuthentication</c>.</summary>
   public class GuestAuthentication
   {
      public bool InteractiveSession { get; set; }
   }

   /// <summary>Data object <c>NamePasswordAuthentication</c>.</summary>
   public class NamePasswordAuthentication : GuestAuthentication
   {
      public string Username { get; set; }
      public string Password { get; set; }
   }

   /// <summary>Data object <c>SSPIAuthentication</c>.</summary>
   public class SSPIAuthentication : GuestAuthentication
   {
      public string SspiToken { get; set; }
   }

   /// <summary>Data object <c>TicketedSessionAuthentication</c>.</summary>
   public class TicketedSessionAuthentication : GuestAuthentication
   {
      public string Ticket { get; set; }
   }

   /// <summary>Data object <c>GuestFileAttributes</c>.</summary>
   public class GuestFileAttributes
   {
      public DateTime? ModificationTime { get; set; }
      public DateTime? AccessTime { get; set; }
   }

   /// <summary>Data object <c>GuestFileInfo</c>.</summary>
   public class GuestFileInfo
   {
      public string Path { get; set; }
      public string Type { get; set; }
      public long Size { get; set; }
      public GuestFileAttributes Attributes { get; set; }
   }

   /// <summary>Data object <c>GuestOsDescriptor</c>.</summary>
   public class GuestOsDescriptor
   {
      public string Id { get; set; }
      public string FullName { get; set; }
      public string RecommendedSCSIController { get; set; }
      public string RecommendedEthernetCard { get; set; }
      public string[] SupportedDiskControllerList { get; set; }
   }

   /// <summary>Data object <c>GuestProcessInfo</c>.</summary>
   public class GuestProcessInfo
   {
      public int? ExitCode { get; set; }
      public long Pid { get; set; }
      public string Name { get; set; }
   }

   /// <summary>Data object <c>GuestInfo</c>.</summary>
   public class GuestInfo
   {
      public string GuestId { get; set; }
      public string GuestFamily { get; set; }
      public string GuestFullName { get; set; }
      public VirtualMachineToolsStatus? ToolsStatus { get; set; }
      public string HostName { get; set; }
      public string IpAddress { get; set; }
      public GuestNicInfo[] Net { get; set; }
      public GuestStackInfo[] IpStack { get; set; }
   }

   /// <summary>Data object <c>GuestNicInfo</c>: an adapter as the guest sees it.</summary>
   public class GuestNicInfo
   {
      public string MacAddress { get; set; }
      public NetIpConfigInfo IpConfig { get; set; }
      public NetDnsConfigInfo DnsConfig { get; set; }
   }

   /// <summary>Data object <c>NetIpConfigInfo</c>.</summary>
   public class NetIpConfigInfo
   {
      public NetIpConfigInfoIpAddress[] IpAddress { get; set; }
   }

   /// <summary>Data object <c>NetIpConfigInfoIpAddress</c>; Origin is "dhcp" or "manual".</summary>
   public class NetIpConfigInfoIpAddress
   {
      public string IpAddress { get; set; }
      public int PrefixLength { get; set; }
      public string Origin { get; set; }
   }

   /// <summary>Data object <c>NetDnsConfigInfo</c>.</summary>
   public class NetDnsConfigInfo
   {
      public bool Dhcp { get; set; }
      public string[] IpAddress { get; set; }
   }

   /// <summary>Data object <c>GuestStackInfo</c>: the guest's IP stack.</summary>
   public class GuestStackInfo
   {
      public NetIpRouteConfigInfo IpRouteConfig { get; set; }
   }

   /// <summary>Data object <c>NetIpRouteConfigInfo</c>.</summary>
   public class NetIpRouteConfigInfo
   {
      public NetIpRouteConfigInfoIpRoute[] IpRoute { get; set; }
   }

   /// <summary>Data object <c>NetIpRouteConfigInfoIpRoute</c>.</summary>
   public class NetIpRouteConfigInfoIpRoute
   {
      public string Network { get; set; }
      public int PrefixLength { get; set; }
      public NetIpRouteConfigInfoGateway Gateway { get; set; }
   }

   /// <summary>Data object <c>NetIpRouteConfigInfoGateway</c>; Device is the index of the adapter in Net.</summary>
   public class NetIpRouteConfigInfoGateway
   {
      public string IpAddress { get; set; }
      public string Device { get; set; }
   }
}
