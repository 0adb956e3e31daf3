/*
 * Runs the PI server cmdlets through ModuleHost against a fresh PIServerStandIn in each test.
 * Connect builds a Connect-PIServer prefix for user ann that stores the connection in $server,
 * with extra switches such as -VCA passed in through options. Tests check outputs, the single
 * error record, or the prefix of its FullyQualifiedErrorId. Calling Connect twice in one script
 * connects the same user twice, which the reference-count test relies on.
 */
using System.Linq;
using System.Management.Automation;
using EvteTo.PIServer.StandIn;
using Xunit;

namespace EvteTo.VimAutomation.Tests
{
   /// <summary>
   /// The PI server jobs against the PI server stand-in with its sample data (ann: password
   /// "ann-pass", service group "East Group" with data centers East-A and East-B and the compute
   /// instance "East Compute 1").
   /// </summary>
   public class PIServerTests
   {
      internal static string Connect(PIServerStandIn server, string options = "")
      {
         // options is inserted before the closing ';', so any switches in it belong to this
         // Connect-PIServer call.
         return "$server = Connect-PIServer -Server '" + server.Url + "' -User ann -Password ann-pass " + options + "; ";
      }

      [Fact]
      public void ConnectReturnsConnectedServerAndSetsDefault()
      {
         using (var server = new PIServerStandIn())
         {
            PowerShell shell;
            // $global:DefaultPIServers holds the connection just made, so both outputs carry the
            // same Id.
            var result = ModuleHost.Run(Connect(server) + "$server; $global:DefaultPIServers", out shell);
            Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
            Assert.Equal(2, result.Count);
            Assert.True((bool)result[0].Properties["IsConnected"].Value);
            Assert.Equal("ann", result[0].Properties["User"].Value);
            Assert.Equal(result[0].Properties["Id"].Value, result[1].Properties["Id"].Value);
         }
      }

      [Fact]
      public void GetDatacenterReturnsTheDatacentersOfTheUser()
      {
         using (var server = new PIServerStandIn())
         {
            PowerShell shell;
            var names = ModuleHost.Run(Connect(server) + "(Get-PIDatacenter).Name", out shell);
            Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
            Assert.Equal(new[] { "East-A", "East-B" }, names.Select(n => n.ToString()).OrderBy(n => n));
         }
      }

      [Fact]
      public void GetComputeInstanceReturnsTheComputeInstancesOfTheUser()
      {
         using (var server = new PIServerStandIn())
         {
            PowerShell shell;
            // With -VCA the listing succeeds, while ComputeInstancesNeedAnOnDemandAccount shows
            // the same cmdlet failing after a connect without it.
            var instances = ModuleHost.Run(Connect(server, "-VCA") + "Get-PIComputeInstance", out shell);
            Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
            var instance = Assert.Single(instances);
            Assert.Equal("East Compute 1", instance.Properties["Name"].Value);
            // ServiceGroup is wrapped with PSObject.AsPSObject so that its Name can be read
            // through PowerShell properties.
            Assert.Equal("East Group", PSObject.AsPSObject(instance.Properties["ServiceGroup"].Value).Properties["Name"].Value);
         }
      }

      [Fact]
      public void DisconnectEndsTheSession()
      {
         using (var server = new PIServerStandIn())
         {
            PowerShell shell;
            ModuleHost.Run(Connect(server) + "Disconnect-PIServer -Server $server -Confirm:$false; Get-PIDatacenter -Server $server", out shell);
            var error = Assert.Single(shell.Streams.Error);
            // FullyQualifiedErrorId begins with the error id followed by a comma, hence
            // StartsWith.
            Assert.StartsWith("PIConnectivityServiceImpl_AssertIsConnected_NotConnected,", error.FullyQualifiedErrorId);
         }
      }

      [Fact]
      public void WrongPasswordGivesTheConnectError()
      {
         using (var server = new PIServerStandIn())
         {
            PowerShell shell;
            var result = ModuleHost.Run("Connect-PIServer -Server '" + server.Url + "' -User ann -Password wrong", out shell);
            Assert.Empty(result);
            var error = Assert.Single(shell.Streams.Error);
            Assert.StartsWith("PIConnectivityServiceImpl_Connect,", error.FullyQualifiedErrorId);
            Assert.Contains("401", error.ToString());
         }
      }

      [Fact]
      public void SecondConnectOfTheSameUserNeedsTwoDisconnects()
      {
         using (var server = new PIServerStandIn())
         {
            PowerShell shell;
            // The same user connects twice. After the first disconnect the datacenters are still
            // listed; after the second, Get-PIDatacenter fails.
            var names = ModuleHost.Run(Connect(server) + Connect(server) +
               "Disconnect-PIServer -Server $server -Confirm:$false; (Get-PIDatacenter -Server $server).Name; " +
               "Disconnect-PIServer -Server $server -Confirm:$false; Get-PIDatacenter -Server $server", out shell);
            // The two names are the two datacenters listed between the disconnects; the last
            // Get-PIDatacenter gives only the error.
            Assert.Equal(2, names.Count);
            var error = Assert.Single(shell.Streams.Error);
            Assert.StartsWith("PIConnectivityServiceImpl_AssertIsConnected_NotConnected,", error.FullyQualifiedErrorId);
         }
      }

      [Fact]
      public void ComputeInstancesNeedAnOnDemandAccount()
      {
         using (var server = new PIServerStandIn())
         {
            PowerShell shell;
            ModuleHost.Run(Connect(server) + "Get-PIComputeInstance", out shell);
            var error = Assert.Single(shell.Streams.Error);
            Assert.Equal("InstanceServiceImpl_GetPIComputeInstances_ExecutedOnSubscription", error.Exception.GetType().GetProperty("ErrorId").GetValue(error.Exception));
         }
      }
   }
}
