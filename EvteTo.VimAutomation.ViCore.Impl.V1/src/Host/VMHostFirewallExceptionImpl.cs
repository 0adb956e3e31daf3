/*
 * A read-only snapshot of a firewall rule set on a host. The caller supplies the ports and
 * protocols already flattened to text, and the constructor stores every value as given. From the
 * client only the connection id is kept, which Uid uses together with the host id and the rule set
 * key.
 */
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Host;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host
{
   /// <summary>
   /// A firewall rule set of a host with its ports and protocols flattened to text.
   /// </summary>
   public class VMHostFirewallExceptionImpl : VMHostFirewallException
   {
      private readonly string _connectionId;

      /// <summary>
      /// The client must be non-null because its ConnectionId is read at once. Every other value is
      /// stored unchecked.
      /// </summary>
      public VMHostFirewallExceptionImpl(VimClient client, string vmHostId, string name, bool enabled, string incomingPorts,
         string outgoingPorts, string protocols, bool? serviceRunning, EvteTo.Vim.HostFirewallRuleset extensionData)
      {
         _connectionId = client.ConnectionId;
         VMHostId = vmHostId;
         Name = name;
         Enabled = enabled;
         IncomingPorts = incomingPorts;
         OutgoingPorts = outgoingPorts;
         Protocols = protocols;
         ServiceRunning = serviceRunning;
         ExtensionData = extensionData;
      }

      public string Name { get; private set; }

      public string VMHostId { get; private set; }

      public bool Enabled { get; private set; }

      public string IncomingPorts { get; private set; }

      public string OutgoingPorts { get; private set; }

      public string Protocols { get; private set; }

      /// <summary>
      /// This is nullable, so an unreported service state stays null rather than false.
      /// </summary>
      public bool? ServiceRunning { get; private set; }

      public EvteTo.Vim.HostFirewallRuleset ExtensionData { get; private set; }

      /// <summary>
      /// The rule set key nested under the host of the connection.
      /// </summary>
      public string Uid
      {
         // Uid is rebuilt on every read from ExtensionData.Key, so it needs the rule set passed to
         // the constructor to be non-null.
         get { return DistinguishedName.AppendRdn(DistinguishedName.AppendRdn(_connectionId, "VMHost", VMHostId), "VMHostFirewallException", ExtensionData.Key); }
      }

      public override string ToString()
      {
         return Name;
      }
   }
}
