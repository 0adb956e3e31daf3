/*
 * Each test builds one PowerShell script string, runs it through ModuleHost.Run, and checks the
 * returned pipeline objects and the error stream of the shell handed back through the out
 * argument. Connect and ConnectSrm only build script text, which a test puts in front of its own
 * script. Connect logs on and sets $client and $ts. ConnectSrm adds $srm, $port and a $pw
 * SecureString helper. Tests that collect several values end their script with one hashtable, so a
 * single Assert.Single yields all of them. Tagging tests delete what they create, so later reads
 * can count zero.
 */
using System.Linq;
using System.Management.Automation;
using Xunit;

namespace EvteTo.VimAutomation.Tests
{
   /// <summary>
   /// Tags of a VI server (its inventory service, found through the lookup service, read back
   /// through the XQuery endpoint), the port groups that carry a tag, and the SRM servers
   /// registered with the VI server, driven as a script would against the VI stand-in.
   /// </summary>
   public class VITaggingTests
   {
      /// <summary>
      /// Returns script text, not a result. Client has to come after the logon because it reads
      /// $global:DefaultVIServer, and the connection it finds is the one opened just before. Tests
      /// pass their own server names such as 'tagging-1' and 'tagging-5'.
      /// </summary>
      private static string Connect(string server)
      {
         return "$null = Connect-VIServer -Server " + server + " -User administrator -Password StandIn-Pass1; " + Client;
      }

      /// <summary>
      /// Resolves the client object for the default connection's Id and keeps its tagging service
      /// in $ts, which every tagging call below goes through. The trailing '; ' lets more script
      /// text be appended directly.
      /// </summary>
      private const string Client =
         "$client = [EvteTo.VimAutomation.ViCore.Interop.V1.ViCoreServiceFactory]::ViCoreService.ClientManager.GetClientByConnectionId($global:DefaultVIServer.Id); " +
         "$ts = $client.InventoryService.TaggingService; ";

      [Fact]
      public void TagIsCreatedAssignedToAVmReadBackAndRemoved()
      {
         PowerShell shell;
         // Creates a category with Single cardinality for VirtualMachine, a tag in it and an
         // assignment to web-01, reads them back by wildcard, then removes the assignment, the tag
         // and the category in that order; Left counts the categories still listed afterwards.
         var result = ModuleHost.Run(Connect("tagging-1") +
            "$cat = $ts.NewCategory('Owner', 'who owns it', 'Single', [string[]]@('VirtualMachine')); " +
            "$tag = $ts.NewTag($cat, 'Ops', 'operations'); " +
            "$vm = $client.InventoryService.GetVMStream([string[]]@('web-01'), $null, $true, $null) | Select-Object -First 1; " +
            "$a = $ts.NewTagAssignment($vm, $tag); " +
            "$got = @($ts.GetCategory('Own*') | ForEach-Object { '' + $_.Cardinality + ':' + ($_.EntityType -join ',') }); $tags = @($ts.GetTag('Op*', @($cat)) | ForEach-Object { '' + $_.Name }); " +
            "$read = @($ts.GetTagAssignment(@($vm), $null) | ForEach-Object { '' + $_.Tag + '@' + $_.Entity.Name }); " +
            "$ts.RemoveTagAssignment($a); $after = @($ts.GetTagAssignment(@($vm), $null)).Count; " +
            "$ts.RemoveTag($tag); $ts.RemoveTagCategory($cat); " +
            "@{ Category = $got; Tags = $tags; Read = $read; After = $after; Left = @($ts.GetCategory($null)).Count }", out shell);
         Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
         var table = (System.Collections.Hashtable)Assert.Single(result).BaseObject;
         Assert.Equal(new[] { "Single:VirtualMachine" }, ((object[])table["Category"]).Cast<string>());
         Assert.Equal(new[] { "Ops" }, ((object[])table["Tags"]).Cast<string>());
         // The tag renders as Category/Name, so category Owner and tag Ops joined with the entity
         // name give 'Owner/Ops@web-01'.
         Assert.Equal(new[] { "Owner/Ops@web-01" }, ((object[])table["Read"]).Cast<string>());
         // After is read right after RemoveTagAssignment while the tag still exists, so 0 shows
         // that only the assignment is gone.
         Assert.Equal(0, table["After"]);
         Assert.Equal(0, table["Left"]);
      }

      [Fact]
      public void GetVDPortgroupByTagAfterAClosedConnectionReturnsTheTaggedPortgroupsAndReportsARemovedTag()
      {
         PowerShell shell;
         // Connects, disconnects and connects again before any tagging, so tagging runs on a
         // connection opened after an earlier one was closed; Client comes after the second
         // Connect so $client belongs to it. The tag is first found by the name Prod, then removed
         // and passed again as an object.
         var result = ModuleHost.Run(VIServerTests.Connect() + "Disconnect-VIServer -Confirm:$false; " + VIServerTests.Connect() + Client +
            "$tag = $ts.NewTag($ts.NewCategory('Net', $null, 'Multiple', $null), 'Prod', $null); " +
            "$null = $ts.NewTagAssignment((Get-VDPortgroup dvPG-Test), $tag); " +
            "Get-VDPortgroup -Tag Prod | ForEach-Object Name; " +
            "$ts.RemoveTag($tag); Get-VDPortgroup -Tag $tag", out shell);
         // Only the first Get-VDPortgroup adds output; the call with the removed tag adds nothing
         // and writes exactly one error naming the tag as Category/Name.
         Assert.Equal("dvPG-Test", Assert.Single(result).BaseObject);
         Assert.Contains("The tag Net/Prod was not found.", Assert.Single(shell.Streams.Error).ToString());
      }

      [Fact]
      public void VirtualPortGroupsByTagAreTheTaggedDistributedPortgroups()
      {
         PowerShell shell;
         // The last argument of GetVirtualPortGroup takes tags; the explicit [TagInterop[]] cast
         // gives the array that element type instead of object[].
         var result = ModuleHost.Run(Connect("tagging-5") +
            "$tag = $ts.NewTag($ts.NewCategory('Net', $null, 'Multiple', $null), 'Prod', $null); " +
            "$null = $ts.NewTagAssignment((Get-VDPortgroup dvPG-Test), $tag); " +
            "$client.VirtualNetworkService.GetVirtualPortGroup($null, $null, $null, $false, $true, [EvteTo.VimAutomation.ViCore.Interop.V1.Tagging.TagInterop[]]@($tag)) | ForEach-Object Name", out shell);
         Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
         Assert.Equal("dvPG-Test", Assert.Single(result).BaseObject);
      }

      [Fact]
      public void UnknownTagNameAndMissingLookupAddressAreErrors()
      {
         PowerShell shell, lookup;
         // Two scripts run in two shells, and their error streams are merged below; neither shell
         // is required to be free of errors.
         ModuleHost.Run(Connect("tagging-3") + "Get-VDPortgroup -Tag Nope", out shell);
         // Overwrites the server option config.vpxd.sso.sts.uri through OptionManager before
         // GetCategory. The test expects this to produce 'No lookup service URI was found.'; the
         // forced disconnect ends the script.
         ModuleHost.Run(Connect("tagging-4") +
            "$vim = $client.ConnectivityService.ViNetClient; " +
            "([EvteTo.Vim.OptionManager]::new($vim, $vim.ServiceContent.Setting)).UpdateOptions(@([EvteTo.Vim.OptionValue]@{ Key = 'config.vpxd.sso.sts.uri'; Value = '' })); " +
            "$ts.GetCategory($null); Disconnect-VIServer -Force -Confirm:$false", out lookup);
         string errors = string.Join("\n", shell.Streams.Error.Concat(lookup.Streams.Error));
         Assert.Contains("Could not find Tag with name 'Nope'.", errors);
         Assert.Contains("No lookup service URI was found.", errors);
      }

      /// <summary>
      /// Adds three variables to what Connect sets. $srm is the SRM service related to $client.
      /// $port is the port of the first server URL of the first extension whose key matches the
      /// filter. $pw turns a plain string into a SecureString for the login arguments.
      /// </summary>
      private static string ConnectSrm(string server)
      {
         return Connect(server) +
                "$srm = [EvteTo.VimAutomation.ViCore.Interop.V1.ViCoreServiceFactory]::ViCoreService.SrmComponent.GetRelatedSrmService($client); " +
                "$port = ([uri]@($client.ConnectivityService.FindExtensionsByKeyFilter({ param($k) $k -like 'com.evteto.vcDr*' }))[0].ServersInfo[0].Url).Port; " +
                "$pw = { param($p) ConvertTo-SecureString $p -AsPlainText -Force }; ";
      }

      [Fact]
      public void SrmServersOfTheViServerAreConnectedMatchedAndDisconnected()
      {
         PowerShell shell;
         // The first ConnectSrmServers call passes only port and scheme; the second passes
         // 'operator' and 'administrator' credentials. [NullString]::Value passes a real null to a
         // string parameter, where PowerShell would otherwise turn $null into an empty string.
         // Only $s has its client disconnected, reached by calling GetClient through reflection.
         var result = ModuleHost.Run(ConnectSrm("srm-1") +
            "$s = @($srm.ConnectSrmServers($port, 'http'))[0]; " +
            "$sites = @($srm.ConnectSrmServers($port, 'http', 'operator', (& $pw 'StandIn-Pass2'), 'administrator', (& $pw 'StandIn-Pass1'), [NullString]::Value))[0]; " +
            "$matches = @($srm.IsAssociatedWithSrm('127.0.0.1', $port, 'administrator'), $srm.IsAssociatedWithSrm('127.0.0.1', $port, 'operator')); " +
            "[EvteTo.VimAutomation.ViCore.Interop.V1.Srm.SrmServerInterop].GetMethod('GetClient').Invoke($s, $null).ConnectivityService.Disconnect(); " +
            "@{ Users = @($s.User, $sites.User); Version = $s.Version; Matches = $matches; Connected = @($s.IsConnected, $sites.IsConnected) }", out shell);
         Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
         var table = (System.Collections.Hashtable)Assert.Single(result).BaseObject;
         Assert.Equal(new[] { "administrator", "operator" }, ((object[])table["Users"]).Cast<string>());
         Assert.Equal("6.1.0", table["Version"]);
         // Both calls use the same address and port, so only the user name separates the true
         // result for administrator from the false one for operator.
         Assert.Equal(new[] { true, false }, ((object[])table["Matches"]).Cast<bool>());
         // Only $s was disconnected, so IsConnected is false for it and true for $sites.
         Assert.Equal(new[] { false, true }, ((object[])table["Connected"]).Cast<bool>());
      }

      [Fact]
      public void SrmLoginWithAWrongPasswordIsRefused()
      {
         PowerShell shell;
         // With a wrong password for 'operator', nothing reaches the pipeline and exactly one
         // error is written.
         var result = ModuleHost.Run(ConnectSrm("srm-2") +
            "$srm.ConnectSrmServers($port, 'http', 'operator', (& $pw 'wrong'), [NullString]::Value, $null, [NullString]::Value)", out shell);
         Assert.Empty(result);
         Assert.Contains("incorrect user name or password", Assert.Single(shell.Streams.Error).ToString());
      }
   }
}
