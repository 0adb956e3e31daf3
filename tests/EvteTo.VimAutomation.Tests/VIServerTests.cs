using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Management.Automation;
using Xunit;

namespace EvteTo.VimAutomation.Tests
{
   /// <summary>
   /// Connect-VIServer and Disconnect-VIServer against the VI server stand-in (in-process, one
   /// server per address; sample users administrator / StandIn-Pass1 and operator / StandIn-Pass2).
   /// </summary>
   public class VIServerTests
   {
      /// <summary>
      /// Connects to a new VI stand-in on a free loopback port (the stand-in listens on the port a
      /// loopback address names), as "$server".
      /// </summary>
      public static string Connect(string password = "StandIn-Pass1")
      {
         var probe = new TcpListener(IPAddress.Loopback, 0);
         probe.Start();
         int port = ((IPEndPoint)probe.LocalEndpoint).Port;
         probe.Stop();
         return "$server = Connect-VIServer -Server 127.0.0.1 -Port " + port + " -Protocol http -User administrator -Password " + password + "; ";
      }

      [Fact]
      public void ConnectReturnsConnectedServerAndSetsDefault()
      {
         PowerShell shell;
         var result = ModuleHost.Run(Connect() + "$server; $global:DefaultVIServer; $global:DefaultVIServers.Count", out shell);
         Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
         Assert.True((bool)result[0].Properties["IsConnected"].Value);
         Assert.Equal("administrator", result[0].Properties["User"].Value);
         Assert.Equal(result[0].Properties["Id"].Value, result[1].Properties["Id"].Value);
         Assert.Equal(1, (int)result[2].BaseObject);
      }

      [Fact]
      public void ConnectWithWrongPasswordGivesLoginError()
      {
         PowerShell shell;
         var result = ModuleHost.Run(Connect("wrong") + "$server; $global:DefaultVIServer", out shell);
         Assert.Empty(result.Where(r => r != null));
         Assert.Contains("Reconnecting to the server failed: Cannot complete login due to an incorrect user name or password", Assert.Single(shell.Streams.Error).ToString());
      }

      [Fact]
      public void DisconnectEndsSessionAndLeavesNoDefaultServer()
      {
         PowerShell shell;
         var result = ModuleHost.Run(Connect() + "Disconnect-VIServer -Confirm:$false; $server.IsConnected; $global:DefaultVIServer; $global:DefaultVIServers.Count", out shell);
         Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
         Assert.False((bool)result[0].BaseObject);
         Assert.Null(result[1]);
         Assert.Equal(0, (int)result[2].BaseObject);
      }
   }
}
