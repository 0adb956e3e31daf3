/*
 * Holds one guest network interface as a fixed set of values taken from the constructor. Its id is
 * vmId and mac joined by a slash: for vmId "vm-12" and mac "00:50:56:01:02:03" the id is
 * "vm-12/00:50:56:01:02:03". Two interfaces of one machine therefore get distinct ids only while
 * their MAC addresses differ.
 */
using EvteTo.VimAutomation.ViCore.Interop.V1.VM.Guest;
using EvteTo.VimAutomation.ViCore.Types.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// A network interface of the guest operating system of a virtual machine, as its interface
   /// script lists it.
   /// </summary>
   public class VMGuestNetworkInterfaceImpl : VIObjectImpl, VMGuestNetworkInterfaceInterop
   {
      /// <summary>
      /// name goes only to the base as the display name. nicId is stored as NetworkAdapterId.
      /// </summary>
      internal VMGuestNetworkInterfaceImpl(string defaultGateway, DhcpPolicy? dnsPolicy, string[] dns, DhcpPolicy? winsPolicy,
         string[] wins, string ip, DhcpPolicy ipPolicy, string name, string nicId, string subnetMask, string description,
         string vmId, string mac, string routeInterfaceId, VimClient client)
         : base(vmId + "/" + mac, name, "VMGuestNetworkInterface", client)
      {
         DefaultGateway = defaultGateway;
         DnsPolicy = dnsPolicy;
         // The arrays for DNS and WINS servers are stored by reference, not copied.
         Dns = dns;
         WinsPolicy = winsPolicy;
         Wins = wins;
         Ip = ip;
         // The IP policy is required, unlike the DNS and WINS policies, which may be null when the
         // script gives none.
         IPPolicy = ipPolicy;
         NetworkAdapterId = nicId;
         SubnetMask = subnetMask;
         Description = description;
         VMId = vmId;
         Mac = mac;
         RouteInterfaceId = routeInterfaceId;
      }

      public string DefaultGateway { get; private set; }

      public DhcpPolicy? DnsPolicy { get; private set; }

      public string[] Dns { get; private set; }

      public DhcpPolicy? WinsPolicy { get; private set; }

      public string[] Wins { get; private set; }

      public string Ip { get; private set; }

      public DhcpPolicy IPPolicy { get; private set; }

      public string NetworkAdapterId { get; private set; }

      public string SubnetMask { get; private set; }

      public string Description { get; private set; }

      public string VMId { get; private set; }

      public string Mac { get; private set; }

      public string RouteInterfaceId { get; private set; }
   }
}
