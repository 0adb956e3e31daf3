using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.ViCore.Types.V1.Host
{
   /// <summary>
   /// The connection state of a host as seen by the management server.
   /// </summary>
   public enum VMHostState
   {
      Connected,
      Disconnected,
      NotResponding,
      Maintenance
   }

   /// <summary>
   /// A firewall rule set of a host.
   /// </summary>
   public interface VMHostFirewallException : VIObjectCore
   {
      string Name { get; }

      string VMHostId { get; }
   }
}
