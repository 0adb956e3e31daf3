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
   }
}
