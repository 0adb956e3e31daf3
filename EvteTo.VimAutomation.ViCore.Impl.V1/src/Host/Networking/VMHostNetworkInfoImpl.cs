using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking.Nic;
using EvteTo.VimAutomation.ViCore.Interop.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking
{
   /// <summary>
   /// The network settings of a host as its network system reported them. It keeps the network
   /// system through which they are changed.
   /// </summary>
   public class VMHostNetworkInfoImpl : VMHostNetworkInfoInterop
   {
      internal VMHostNetworkInfoImpl(string vmHostId, string uid, string consoleGateway, string vmKernelGateway,
         string vmKernelGatewayDevice, string consoleGatewayDevice, string[] dnsAddress, bool dnsFromDhcp,
         string dnsDhcpDevice, string domainName, string hostName, string[] searchDomain, VirtualSwitchInterop[] virtualSwitch,
         PhysicalNicInterop[] physicalNic, HostVirtualNicInterop[] consoleNic, HostVirtualNicInterop[] vmKernelNic,
         string networkSystemId, bool? ipV6Enabled, string consoleV6Gateway, string consoleV6GatewayDevice,
         string vmKernelV6Gateway, string vmKernelV6GatewayDevice, VIAutomation client, Vim.HostNetworkInfo extensionData)
      {
         VMHostId = vmHostId;
         HostName = hostName;
         NetworkSystemId = networkSystemId;
         PhysicalNic = physicalNic;
         ExtensionData = extensionData;
      }

      public string VMHostId { get; private set; }

      public string HostName { get; private set; }

      public PhysicalNicInterop[] PhysicalNic { get; private set; }

      /// <summary>
      /// The id of the host network system.
      /// </summary>
      internal string NetworkSystemId { get; private set; }

      public Vim.HostNetworkInfo ExtensionData { get; private set; }
   }
}
