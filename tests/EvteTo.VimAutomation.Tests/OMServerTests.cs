using System.Linq;
using System.Management.Automation;
using EvteTo.OMServer.StandIn;
using Xunit;

namespace EvteTo.VimAutomation.Tests
{
   /// <summary>
   /// The OM server jobs against the OM server stand-in with its sample data (admin: password
   /// "admin-pass"; adapter kind VMWARE; resources web01 and db01 (VirtualMachine) and esx01
   /// (HostSystem), adapter instances lab-adapter and remote-adapter; alerts a-1 on db01 and a-2
   /// on esx01). The stand-in's certificate is self-signed, so connects use -Force.
   /// </summary>
   public class OMServerTests
   {
      internal static string Connect(OMServerStandIn server, string password = "admin-pass")
      {
         return "$server = Connect-OMServer -Server " + server.Server + " -Port " + server.Port +
            " -User admin -Password (ConvertTo-SecureString '" + password + "' -AsPlainText -Force) -Force; ";
      }

      [Fact]
      public void ConnectReturnsConnectedServer()
      {
         using (var server = new OMServerStandIn())
         {
            PowerShell shell;
            var result = ModuleHost.Run(Connect(server) + "$server", out shell);
            Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
            var connected = Assert.Single(result);
            Assert.True((bool)connected.Properties["IsConnected"].Value);
            Assert.Equal("admin", connected.Properties["User"].Value);
         }
      }

      [Fact]
      public void GetResourceReturnsEveryResource()
      {
         using (var server = new OMServerStandIn())
         {
            PowerShell shell;
            var names = ModuleHost.Run(Connect(server) + "(Get-OMResource).Name", out shell);
            Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
            // Adapter instances are resources too, so the five names include lab-adapter and
            // remote-adapter beside the two virtual machines and the host.
            Assert.Equal(new[] { "db01", "esx01", "lab-adapter", "remote-adapter", "web01" }, names.Select(n => n.ToString()).OrderBy(n => n));
         }
      }

      [Fact]
      public void DisconnectReleasesTheToken()
      {
         using (var server = new OMServerStandIn())
         {
            PowerShell shell;
            // The secret is saved before disconnecting. Reconnecting with it fails, which shows
            // that the disconnect released the token on the server and did not only mark the local
            // object.
            var result = ModuleHost.Run(Connect(server) + "$secret = $server.SessionSecret; Disconnect-OMServer -Server $server -Confirm:$false; " +
               "$server.IsConnected; Connect-OMServer -Server " + server.Server + " -Port " + server.Port + " -SessionSecret $secret -Force", out shell);
            // The single output is $server.IsConnected, which is False; the failed reconnect
            // writes no output, only the error.
            Assert.False((bool)Assert.Single(result).BaseObject);
            var error = Assert.Single(shell.Streams.Error);
            Assert.Contains("token is missing, unknown or expired", error.ToString());
         }
      }

      [Fact]
      public void GetStatReturnsTheSamplesOfTheResource()
      {
         using (var server = new OMServerStandIn())
         {
            PowerShell shell;
            var result = ModuleHost.Run(Connect(server) + "Get-OMStat -Resource (Get-OMResource -Name web01) | ForEach-Object { $_.Key + '=' + $_.Value }", out shell);
            Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
            // Ordinal sorting keeps the expected order the same under any culture; for example
            // "cpu|usage_average=12.5" sorts before "cpu|usage_average=20".
            Assert.Equal(new[] { "cpu|usage_average=12.5", "cpu|usage_average=20", "cpu|usage_average=31.25", "mem|usage_average=40", "mem|usage_average=42" },
               result.Select(r => r.ToString()).OrderBy(r => r, System.StringComparer.Ordinal));
         }
      }

      [Fact]
      public void GetAlertReturnsTheAlertsWithTheirResourceAndDefinition()
      {
         using (var server = new OMServerStandIn())
         {
            PowerShell shell;
            var result = ModuleHost.Run(Connect(server) + "Get-OMAlert -Id a-1 | ForEach-Object { $_.Resource.Name; $_.AlertDefinition.Name; $_.Status; $_.Type.Name }", out shell);
            Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
            // No sort is applied: the four lines come in the order the ForEach-Object block writes
            // them for the one alert.
            Assert.Equal(new[] { "db01", "VM CPU usage is high", "Active", "Virtualization/Hypervisor Alerts" }, result.Select(r => r.ToString()));
         }
      }

      [Fact]
      public void SetAlertTakesOwnershipForTheUser()
      {
         using (var server = new OMServerStandIn())
         {
            PowerShell shell;
            var result = ModuleHost.Run(Connect(server) + "$alert = Set-OMAlert -Alert (Get-OMAlert -Id a-2) -TakeOwnership -Confirm:$false; $alert.ControlState; $alert.AssignedUser.Name", out shell);
            Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
            Assert.Equal(new[] { "Assigned", "admin" }, result.Select(r => r.ToString()));
            Assert.Equal("u-1", (string)server.State.Alerts.Single(a => (string)a.Attribute("id") == "a-2").Attribute("ownerId"));
         }
      }

      [Fact]
      public void GetStatKeyReturnsTheKeysOfTheKindAndOfTheResource()
      {
         using (var server = new OMServerStandIn())
         {
            PowerShell shell;
            // Get-OMResource -Name web01 passes the resource object itself to Get-OMStatKey.
            var keys = ModuleHost.Run(Connect(server) + "(Get-OMStatKey -Resource (Get-OMResource -Name web01)).Name", out shell);
            Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
            // The keys the kind describes, then the keys recorded on the resource.
            Assert.Equal(new[] { "cpu|usage_average", "cpu|usage_average", "disk|usage_average", "mem|usage_average", "mem|usage_average" }, keys.Select(k => k.ToString()).OrderBy(k => k, System.StringComparer.Ordinal));
         }
      }

      [Fact]
      public void GetAlertTypeReturnsTheTypesWithTheirSubtypes()
      {
         using (var server = new OMServerStandIn())
         {
            PowerShell shell;
            // Each type name is followed by the names of its subtypes, so the expected list is one
            // type followed by its two subtypes.
            var names = ModuleHost.Run(Connect(server) + "Get-OMAlertType | ForEach-Object { $_.Name; (Get-OMAlertSubType -AlertType $_).Name }", out shell);
            Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
            Assert.Equal(new[] { "Virtualization/Hypervisor Alerts", "Performance", "Capacity" }, names.Select(n => n.ToString()));
         }
      }

      [Fact]
      public void GetAlertDefinitionMatchesTheName()
      {
         using (var server = new OMServerStandIn())
         {
            PowerShell shell;
            // 'Host*' is a wildcard on the definition name and matches one definition in the
            // sample.
            var result = ModuleHost.Run(Connect(server) + "Get-OMAlertDefinition -Name 'Host*' | ForEach-Object { $_.Id; $_.ResourceKind; $_.Criticality; $_.SubType.Name }", out shell);
            Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
            Assert.Equal(new[] { "AlertDefinition-2", "HostSystem", "Warning", "Capacity" }, result.Select(r => r.ToString()));
         }
      }

      [Fact]
      public void GetRecommendationReturnsTheRecommendationsOfTheAlert()
      {
         using (var server = new OMServerStandIn())
         {
            PowerShell shell;
            // Get-OMRecommendation takes the alert object from Get-OMAlert, not its id.
            var result = ModuleHost.Run(Connect(server) + "(Get-OMRecommendation -Alert (Get-OMAlert -Id a-1)).Description", out shell);
            Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
            Assert.Equal(new[] { "Add virtual CPUs to the virtual machine.", "Move the virtual machine to a less busy host." },
               result.Select(r => r.ToString()).OrderBy(r => r, System.StringComparer.Ordinal));
         }
      }

      [Fact]
      public void GetUserReturnsTheUsers()
      {
         using (var server = new OMServerStandIn())
         {
            PowerShell shell;
            var names = ModuleHost.Run(Connect(server) + "(Get-OMUser).Name", out shell);
            Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
            Assert.Equal(new[] { "admin", "ops" }, names.Select(n => n.ToString()).OrderBy(n => n));
         }
      }

      [Fact]
      public void WrongPasswordGivesTheServerError()
      {
         using (var server = new OMServerStandIn())
         {
            PowerShell shell;
            var result = ModuleHost.Run(Connect(server, "wrong"), out shell);
            // A failed connect produces no output, so the only trace is the error record.
            Assert.Empty(result);
            var error = Assert.Single(shell.Streams.Error);
            Assert.Contains("Invalid username or password.", error.ToString());
         }
      }

      [Fact]
      public void GetResourceWithUnknownNameReportsNotFound()
      {
         using (var server = new OMServerStandIn())
         {
            PowerShell shell;
            var result = ModuleHost.Run(Connect(server) + "Get-OMResource -Name web99", out shell);
            // An unknown name gives no output and one error whose text names the missing resource.
            Assert.Empty(result);
            var error = Assert.Single(shell.Streams.Error);
            Assert.Contains("web99", error.ToString());
         }
      }
   }
}
