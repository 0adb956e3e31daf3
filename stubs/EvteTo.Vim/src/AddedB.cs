// Stand-in for the VI server and its client binding (EvteTo.Vim): data objects of guest customization added for the VM and guest services.

namespace EvteTo.Vim
{
   /// <summary>Data object <c>CustomizationIPSettings</c>.</summary>
   public class CustomizationIPSettings
   {
      public CustomizationIpGenerator Ip { get; set; }
      public string SubnetMask { get; set; }
      public string[] Gateway { get; set; }
      public string[] DnsServerList { get; set; }
      public string PrimaryWINS { get; set; }
      public string SecondaryWINS { get; set; }
   }

   /// <summary>Data object <c>CustomizationIpGenerator</c>.</summary>
   public class CustomizationIpGenerator
   {
   }

   /// <summary>Data object <c>CustomizationDhcpIpGenerator</c>.</summary>
   public class CustomizationDhcpIpGenerator : CustomizationIpGenerator
   {
   }

   /// <summary>Data object <c>CustomizationUnknownIpGenerator</c>.</summary>
   public class CustomizationUnknownIpGenerator : CustomizationIpGenerator
   {
   }

   /// <summary>Data object <c>CustomizationFixedIp</c>.</summary>
   public class CustomizationFixedIp : CustomizationIpGenerator
   {
      public string IpAddress { get; set; }
   }

   /// <summary>Data object <c>CustomizationCustomIpGenerator</c>.</summary>
   public class CustomizationCustomIpGenerator : CustomizationIpGenerator
   {
      public string Argument { get; set; }
   }
}
