/*
 * Drives the CIS client manager from PowerShell scripts that ModuleHost runs against a fresh
 * CisServerStandIn in each test. Connect builds a script prefix that defines $manager, a
 * certificate check script block, $server and $client. Each test appends its own statements, and
 * Run executes the whole string in one session, so those variables stay in scope. Run fails the
 * test on any error record and expects exactly one output object, so each test script ends with a
 * single expression or with a catch block whose value is returned.
 */
using System.Linq;
using System.Management.Automation;
using EvteTo.CisServer.StandIn;
using Xunit;

namespace EvteTo.VimAutomation.Tests
{
   /// <summary>
   /// The CIS client manager and services, reached through CisServiceFactory as a script would,
   /// against the CIS server stand-in with its sample data (admin: password "admin-pass"; four
   /// services, two of them "evteto.cis.tagging.*").
   /// </summary>
   public class CisServerTests
   {
      private static string Connect(CisServerStandIn server, string password = "admin-pass")
      {
         return "$manager = [EvteTo.VimAutomation.Cis.Core.Interop.V1.CisServiceFactory]::CisCoreService.ClientManager; " +
                "$check = { param($sender, $certificate) $certificate.GetCertHashString('SHA256') -eq '" + server.CertificateHash + "' }; " +
                "$server = $manager.ConnectCisServer('" + server.Server + "', " + server.Port + ", 'admin', " +
                "(ConvertTo-SecureString '" + password + "' -AsPlainText -Force), $check); " +
                "$client = $manager.GetClientByConnectionId($server.Uid); ";
      }

      /// <summary>
      /// Assert.Single also fails the test when the script returns no object or several objects.
      /// </summary>
      private static PSObject Run(string script, out PowerShell shell)
      {
         var result = ModuleHost.Run(script, out shell);
         Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
         return Assert.Single(result);
      }

      [Fact]
      public void ConnectListsTheServicesAllAndByWildcardId()
      {
         using (var server = new CisServerStandIn())
         {
            PowerShell shell;
            // GetCisService with $null lists all four services. The upper-case pattern '*TAGGING*'
            // matches the two lower-case tagging ids, so the wildcard match ignores case.
            var ids = Run(Connect(server) + "@{ All = $client.CoreService.GetCisService($null).id; Tagging = $client.CoreService.GetCisService('*TAGGING*').id }", out shell);
            var table = (System.Collections.Hashtable)ids.BaseObject;
            Assert.Equal(4, ((object[])table["All"]).Length);
            Assert.Equal(new[] { "evteto.cis.tagging.category", "evteto.cis.tagging.tag" }, ((object[])table["Tagging"]).Cast<string>());
         }
      }

      [Fact]
      public void ConnectBySessionIdSharesTheClient()
      {
         using (var server = new CisServerStandIn())
         {
            PowerShell shell;
            // The second connect passes the first connection's SessionSecret instead of a user and
            // password. After the first connection is disconnected, the second is still connected
            // with RefCount 1.
            var second = Run(Connect(server) + "$second = $manager.ConnectCisServer('" + server.Server + "', " + server.Port + ", $server.SessionSecret, $check); " +
                             "$manager.DisconnectCisServer($server, $false); $second", out shell);
            Assert.Equal("admin", second.Properties["User"].Value);
            Assert.Equal(1, second.Properties["RefCount"].Value);
            Assert.True((bool)second.Properties["IsConnected"].Value);
         }
      }

      [Fact]
      public void WrongPasswordGivesTheServerError()
      {
         using (var server = new CisServerStandIn())
         {
            PowerShell shell;
            // The failing connect is caught inside the script, so Run sees no error record and
            // gets the inner exception as its single output.
            var error = Run("try { " + Connect(server, "wrong") + "} catch { $_.Exception.InnerException }", out shell);
            Assert.Equal("CisServerException", error.BaseObject.GetType().Name);
            Assert.Equal("CisConnectionServiceImpl_ServerError", error.Properties["ErrorId"].Value);
            Assert.Equal("SecurityError", error.Properties["ErrorCategory"].Value.ToString());
         }
      }

      [Fact]
      public void DisconnectEndsTheSession()
      {
         using (var server = new CisServerStandIn())
         {
            PowerShell shell;
            var error = Run(Connect(server) + "$manager.DisconnectCisServer($server, $false); " +
                            "try { $client.CoreService.GetCisService($null) } catch { $_.Exception.InnerException }", out shell);
            // After DisconnectCisServer, the client still held in $client refuses calls with the
            // not-connected error id.
            Assert.Equal("CisConnectionServiceImpl_AssertConnected_NotConnected", error.Properties["ErrorId"].Value);
         }
      }
   }
}
