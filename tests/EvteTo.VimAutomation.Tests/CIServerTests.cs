/*
 * Runs PowerShell scripts through ModuleHost.Run against a fresh CIServerStandIn per test, which
 * is disposed at the end of each test, and checks the objects the script returns and the error
 * stream it leaves. Most scripts start with the Connect prefix, so later commands can use $server
 * and the connection it made. Some tests leave the cmdlets and call service methods directly,
 * reaching the client through CIServiceFactory by the connection's Id, to inspect state the
 * cmdlets do not show.
 */
using System.Linq;
using System.Management.Automation;
using EvteTo.CIServer.StandIn;
using EvteTo.PIServer.StandIn;
using Xunit;

namespace EvteTo.VimAutomation.Tests
{
   /// <summary>
   /// The CI server jobs against the CI server stand-in with its sample data (ann: password
   /// "ann-pass" in organization EastOrg, data center East-VDC with the vApp template Linux-Base
   /// and the vApp web-1).
   /// </summary>
   public class CIServerTests
   {
      /// <summary>
      /// The result ends with "; " so the test's own commands can be appended to it. The password
      /// goes in unquoted, so PowerShell reads it as a bare word; both "ann-pass" and "wrong" are
      /// single words.
      /// </summary>
      private static string Connect(CIServerStandIn server, string password = "ann-pass")
      {
         return "$server = Connect-CIServer -Server '" + server.Url + "' -Org EastOrg -User ann -Password " + password + "; ";
      }

      [Fact]
      public void ConnectReturnsConnectedServerAndSetsDefault()
      {
         using (var server = new CIServerStandIn())
         {
            PowerShell shell;
            var result = ModuleHost.Run(Connect(server) + "$server; $global:DefaultCIServers", out shell);
            Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
            // Two objects means $server plus a default server list that enumerates to exactly one
            // entry, the new connection.
            Assert.Equal(2, result.Count);
            Assert.True((bool)result[0].Properties["IsConnected"].Value);
            Assert.EndsWith("ann@127.0.0.1:" + server.Port, (string)result[0].Properties["Id"].Value);
            Assert.Equal(result[0].Properties["Id"].Value, result[1].Properties["Id"].Value);
         }
      }

      [Fact]
      public void WrongPasswordGivesTheLoginError()
      {
         using (var server = new CIServerStandIn())
         {
            PowerShell shell;
            // A failed login yields no output at all, only one error record.
            Assert.Empty(ModuleHost.Run(Connect(server, "wrong"), out shell));
            var error = Assert.Single(shell.Streams.Error);
            // StartsWith because the fully qualified error id has more text after the comma.
            Assert.StartsWith("CloudImpl_CIClientManagerImpl_ConnectCIServer,", error.FullyQualifiedErrorId);
            Assert.Contains("ACCESS_TO_RESOURCE_IS_FORBIDDEN", error.ToString());
         }
      }

      [Theory]
      [InlineData("-OrgVdc East-VDC -Description 'Empty vApp'", "Empty vApp")]
      [InlineData("-VAppTemplate Linux-Base", "Small Linux vApp")]
      [InlineData("-VApp web-1", "Web front end")]
      public void NewCIVAppCreatesTheVAppInTheDataCenter(string source, string description)
      {
         using (var server = new CIServerStandIn())
         {
            PowerShell shell;
            // With an explicit -Description that text is used. From a template or an existing
            // vApp, the description comes from that source in the sample data.
            var vApp = Assert.Single(ModuleHost.Run(Connect(server) + "New-CIVApp -Name app-2 " + source, out shell));
            Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
            Assert.Equal("app-2", vApp.Properties["Name"].Value);
            Assert.Equal(description, vApp.Properties["Description"].Value);
            Assert.Equal("PoweredOff", vApp.Properties["Status"].Value.ToString());
            Assert.StartsWith(server.Url + "/api/vApp/", (string)vApp.Properties["Href"].Value);
         }
      }

      [Theory]
      [InlineData("-Name web-1 -OrgVdc East-VDC", "EvteTo.VimAutomation.Cloud.Impl.VMServiceImpl.StartVM.Error,", "DUPLICATE_NAME")]
      [InlineData("-Name app-2 -VAppTemplate NoSuchTemplate", "Core_ObnSelector_SelectObjectByNameCore_ObjectNotFound,", "Could not find CIVAppTemplate with name 'NoSuchTemplate'")]
      public void NewCIVAppRefusesATakenNameOrAMissingTemplate(string arguments, string errorId, string message)
      {
         using (var server = new CIServerStandIn())
         {
            PowerShell shell;
            // web-1 already exists in East-VDC, so the name is taken. NoSuchTemplate fails at the
            // name lookup, with the object-not-found error instead.
            Assert.Empty(ModuleHost.Run(Connect(server) + "New-CIVApp " + arguments, out shell));
            var error = Assert.Single(shell.Streams.Error);
            Assert.StartsWith(errorId, error.FullyQualifiedErrorId);
            Assert.Contains(message, error.ToString());
         }
      }

      /// <summary>
      /// A modify the stand-in refuses (it takes no PUT) leaves no forced API version behind.
      /// </summary>
      [Fact]
      public void FailedModifyRevertsTheForcedApiVersion()
      {
         using (var server = new CIServerStandIn())
         {
            PowerShell shell;
            // Each modify is caught and reported as 'refused', then IsCompatibilitySpecified is
            // printed. False after both shows that the version restriction set for the modify was
            // cleared even though the call failed.
            var result = ModuleHost.Run(Connect(server) + "$c = [EvteTo.VimAutomation.Cloud.Interop.V1.CIServiceFactory]::CICoreService.ClientManager.GetClientByConnectionId($server.Id); " +
               "$restriction = [EvteTo.VimAutomation.Cloud.Views.CloudClient]::ApiVersionRestrictionInternal; " +
               "try { $c.VAppService.ModifyVApp(@($c.VAppService.GetCloudVApp(@('web-1'), $null, $null, $null, $null, $null))[0], 'web-2', $null, $null) } catch { 'refused' }; $restriction.IsCompatibilitySpecified; " +
               "try { $c.VAppTemplateService.ModifyVAppTemplate(@($c.VAppTemplateService.GetCloudVAppTemplate(@('Linux-Base'), $null, $null))[0], 'Linux-2', $null) } catch { 'refused' }; $restriction.IsCompatibilitySpecified", out shell);
            Assert.Equal(new[] { "refused", "False", "refused", "False" }, result.Select(r => r.ToString()));
         }
      }

      /// <summary>
      /// The session of a compute instance names the CI server's address; that of a data center
      /// only its host, reached over https on -Port (-Force accepts the self-signed certificate).
      /// </summary>
      [Fact]
      public void SessionsOfAPIComputeInstanceAndDatacenterListTheVApps()
      {
         using (var ciServer = new CIServerStandIn())
         using (var piServer = new PIServerStandIn { CIServerUrl = ciServer.Url })
         {
            PowerShell shell;
            // One session comes from a data center and one from a compute instance (connected with
            // -VCA). The loop then connects to each session's Uri with its SessionId and prints
            // the service URI followed by the vApp names.
            var result = ModuleHost.Run(PIServerTests.Connect(piServer) + "$vdc = (Get-PIDatacenter East-A).GetVCDSession(); " +
               PIServerTests.Connect(piServer, "-VCA") + "$session = (Get-PIComputeInstance).GetVCDSession(); " +
               "foreach ($ci in (Connect-CIServer -Server $session.Uri -SessionId $session.SessionId), " +
               "(Connect-CIServer -Server $vdc.Uri -Port " + ciServer.HttpsPort + " -SessionId $vdc.SessionId -Force)) { $ci.ServiceUri.AbsoluteUri; " +
               "[EvteTo.VimAutomation.Cloud.Interop.V1.CIServiceFactory]::CICoreService.ClientManager.GetClientByConnectionId($ci.Id).VAppService.GetCloudVApp($null, $null, $null, $null, $null, $null).Name }", out shell);
            Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
            // web-1 is the only vApp in the sample data, so each connection lists just that name.
            Assert.Equal(new[] { ciServer.Url + "/api/", "web-1", "https://127.0.0.1:" + ciServer.HttpsPort + "/api/", "web-1" },
               result.Select(r => r.ToString()));
         }
      }

      /// <summary>
      /// A login by session key, with the API root written without its trailing slash, marks the
      /// view client connected, and its Disconnect ends the session on the server.
      /// </summary>
      [Fact]
      public void SessionKeyConnectIsConnectedAndDisconnectEndsTheSession()
      {
         using (var server = new CIServerStandIn())
         {
            PowerShell shell;
            // "$null =" discards what Connect returns, so the output holds only IsConnected and
            // the login's session key. The second client connects by that key, using an API root
            // without its trailing slash.
            var result = ModuleHost.Run("$login = [EvteTo.VimAutomation.Cloud.Views.CloudClient]::new(); $null = $login.Connect('" + server.Url + "/api/', 'EastOrg', 'ann', 'ann-pass'); " +
               "$client = [EvteTo.VimAutomation.Cloud.Views.CloudClient]::new(); $null = $client.Connect('" + server.Url + "/api', $login.SessionKey); " +
               "$client.IsConnected; $client.Disconnect(); $login.SessionKey", out shell);
            Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
            Assert.True((bool)result[0].BaseObject);
            // The session is gone after the second client disconnects. That shows both clients
            // used the same server session.
            Assert.Null(server.State.FindSession(result[1].ToString()));
         }
      }
   }
}
