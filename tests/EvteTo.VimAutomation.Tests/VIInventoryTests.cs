/*
 * Checks object lookup, folder moves, server tasks and the resolution of OM resources to VI
 * objects through the inventory service of a connected client. Connect builds a prefix that logs
 * in and stores the client in $<variable>Client and its inventory service in $<variable>, so two
 * connections can coexist under different names. Each test calls ModuleHost.Run itself, and some
 * of them expect error records. Containers is a cast prefix that turns objects into the container
 * list the lookup methods take as a location.
 */
using System.Linq;
using System.Management.Automation;
using EvteTo.OMServer.StandIn;
using Xunit;

namespace EvteTo.VimAutomation.Tests
{
   /// <summary>
   /// The inventory, the tasks and the OM resources related to VI objects, through the services of
   /// the client of a connected VI server stand-in (sample inventory: datacenter DC-Lab, folders vm
   /// and vm/Production, cluster Cluster-01 with its pool and vApp-01, VMs web-01 and db-01 in
   /// Production, test-01 in vm, template template-rhel7, hosts esx-01..03).
   /// </summary>
   public class VIInventoryTests
   {
      private const string Containers = "[System.Collections.Generic.List[EvteTo.VimAutomation.ViCore.Interop.V1.Inventory.VIContainerInterop]]";

      /// <summary>
      /// The variable argument is a bare name without $. It names the inventory variable and, with
      /// Client appended, the client variable.
      /// </summary>
      private static string Connect(string server, string variable = "inv")
      {
         return "$" + variable + "Client = [EvteTo.VimAutomation.ViCore.Interop.V1.ViCoreServiceFactory]::ViCoreService.ClientManager.GetClientByConnectionId(" +
            "(Connect-VIServer -Server " + server + " -User administrator -Password StandIn-Pass1).Id); $" + variable + " = $" + variable + "Client.InventoryService; ";
      }

      [Fact]
      public void InventoryFindsObjectsByNameIdAndLocation()
      {
         PowerShell shell;
         // Names are matched as wildcards, as in DC-* and esx-0[12]*, as well as exactly. The
         // resource pool stream within the cluster yields both pools and the vApp, each with its
         // own type. The two GetVM calls on folder vm differ only in their fifth argument: $true
         // also takes in the VMs of the nested Production folder, while $false gives only test-01.
         // The last call filters VMs by datastore.
         var result = ModuleHost.Run(Connect("inv-find") +
            "$inv.GetDatacenter($null, 'DC-*', $null, $false, $null, $null, $null).Name; $inv.GetFolder($null, $null, $null, $true)[0].Name; " +
            // the call of the OM related cluster: an id, no parent, noRecursion false
            "$inv.GetCluster('ClusterComputeResource-domain-c8', $null, $null, $false, $null, $null).Name; " +
            "$cluster = " + Containers + "@($inv.GetCluster($null, 'Cluster-01', $null, $true, $null, $null)); " +
            "($inv.GetResourcePoolStream($null, $null, $cluster, $false, $null) | ForEach-Object { $_.GetType().Name + ':' + $_.Name }) -join ','; " +
            "$inv.GetTemplate($null, $null, $null, $true).Name; $inv.GetVMHost($null, [string[]]'esx-0[12]*', $null, $true, $null, $null, $null, $null).Name -join ','; " +
            "$vm = " + Containers + "@($inv.GetFolder($null, 'vm', $null, $true)); " +
            "$inv.GetVM($null, $null, $null, $vm, $true, $null).Name -join ','; $inv.GetVM($null, $null, $null, $vm, $false, $null).Name -join ','; " +
            "$inv.GetVM($null, $null, $null, $null, $true, $invClient.StorageService.GetDatastore($null, [string[]]'shared-ds-01', $null, $false)).Name -join ','", out shell);
         Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
         Assert.Equal(new[] { "DC-Lab", "Datacenters", "Cluster-01", "ResourcePoolImpl:Resources,ResourcePoolImpl:Pool-Dev,ResourcePoolImpl:Pool-Test,VAppImpl:vApp-01", "template-rhel7",
            "esx-01.lab.local,esx-02.lab.local", "web-01,db-01,test-01", "test-01", "web-01,db-01" }, result.Select(r => r.ToString()));
      }

      [Fact]
      public void TemplatesOnADatastoreClusterAreFound()
      {
         PowerShell shell;
         // The storage pod is fetched by its id and passed as a one-element list, so the template
         // is found through the datastore cluster.
         var result = ModuleHost.Run(Connect("inv-pod") +
            "$pod = [System.Collections.Generic.List[EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement.StorageResourceInterop]]@($invClient.MoService.GetMoById('StoragePod-group-p19')); " +
            "@($inv.GetTemplateStream($null, $null, $null, $pod, $true)).Name -join ','", out shell);
         Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
         Assert.Equal("template-rhel7", Assert.Single(result).ToString());
      }

      [Fact]
      public void NetworkFolderMovedToADatacenterGoesToItsNetworkFolder()
      {
         PowerShell shell;
         // Net-B is created inside Net-A under the network folder and is then moved to datacenter
         // DC-Lab. Its parent, read back by property, is the datacenter's network folder and not
         // the datacenter itself.
         var result = ModuleHost.Run(Connect("inv-netmove") +
            "$folder = $inv.NewFolder($inv.NewFolder($inv.GetFolder($null, 'network', $null, $true)[0], 'Net-A'), 'Net-B'); " +
            "$null = $inv.MoveFolder($folder, $inv.GetDatacenter($null, 'DC-Lab', $null, $false, $null, $null, $null)[0], $false); " +
            "$invClient.MoService.GetMoById($invClient.MoService.GetMoSingleProperty($folder.Id, 'parent').ToString()).Name", out shell);
         Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
         Assert.Equal("network", Assert.Single(result).ToString());
      }

      [Fact]
      public void InventoryLeavesOutUnknownNamesAndObjectsOfAnotherServer()
      {
         PowerShell shell;
         // $inv is the client of inv-mine and $other the client of inv-other. An unknown VM name
         // and a folder of the other server used as location each give zero VMs rather than an
         // error. Moving that folder into this server's vm folder writes exactly one error record.
         var result = ModuleHost.Run(Connect("inv-mine") + Connect("inv-other", "other") +
            "$foreign = " + Containers + "@($other.GetFolder($null, 'Production', $null, $true)); " +
            "$inv.GetVM($null, $null, 'no-such-vm', $null, $true, $null).Count; $inv.GetVM($null, $null, $null, $foreign, $true, $null).Count; " +
            "$inv.MoveFolder($foreign[0], $inv.GetFolder($null, 'vm', $null, $true)[0], $false)", out shell);
         Assert.Equal(new[] { "0", "0" }, result.Select(r => r.ToString()));
         Assert.Contains("cannot be moved to another server", Assert.Single(shell.Streams.Error).ToString());
      }

      [Fact]
      public void ServerTaskStartedByOneCallIsWaitedOnAndGivesItsResult()
      {
         PowerShell shell;
         // Wait hands a one-element task array to the core task service, with a callback that
         // keeps the result once done, and returns that result. $script:out is reset first so that
         // a value from an earlier wait is not returned. The switch is created with -RunAsync so
         // that its task is waited on. Moving vm into its own child Archive fails twice: once
         // through Wait, and once through WaitForTaskTerminating.
         var result = ModuleHost.Run(Connect("inv-task") +
            "function Wait($task) { $script:out = $null; [EvteTo.VimAutomation.Sdk.Interop.V1.CoreServiceFactory]::CoreService.TaskService.WaitForTask(" +
            "[EvteTo.VimAutomation.Sdk.Interop.V1.Task.TaskInterop[]]@($task), [EvteTo.VimAutomation.Sdk.Interop.V1.Task.ProgressCallback]{ param($t, $r, $done) if ($done) { $script:out = $r } }); $script:out } " +
            "(Wait (New-VDSwitch -Name sw-task -Location $invClient.MoService.GetMoById('Datacenter-datacenter-2') -RunAsync)).Name; " +
            "$vm = $inv.GetFolder($null, 'vm', $null, $true)[0]; $archive = $inv.NewFolder($vm, 'Archive'); " +
            "(Wait $inv.MoveFolder($inv.GetFolder($null, 'Production', $null, $true)[0], $archive, $true)).ExtensionData.Parent.Value -eq $archive.MoRef.Value; " +
            "@([EvteTo.VimAutomation.Sdk.Interop.V1.CoreServiceFactory]::CoreService.TaskService.GetTaskList($null, [string[]]$invClient.ConnectionId) | Where-Object Uid -like '*/Task=*').Count; " +
            "(Wait $inv.MoveFolder($vm, $archive, $true)).Message; $invClient.TaskService.WaitForTaskTerminating($inv.MoveFolder($vm, $archive, $true), $null)", out shell);
         // the new switch, the moved folder read again after its server task, the server tasks the core
         // lists; then the error of a failed server task as its result and thrown
         Assert.Equal(new[] { "sw-task", "True", "2", "A folder cannot be moved into itself." }, result.Select(r => r.ToString()));
         // Only the WaitForTaskTerminating call writes an error record; the same failure seen
         // through Wait comes back as an output value.
         Assert.Contains("A folder cannot be moved into itself.", Assert.Single(shell.Streams.Error).ToString());
      }

      [Fact]
      public void OMResourcesResolveToTheObjectsOfTheConnectedVIServer()
      {
         // The OM server exists only for this test and is disposed when the block ends.
         using (var server = new OMServerStandIn())
         {
            // The terminating scope makes the failed resolution of db01 throw, so the catch can
            // print its message. The finally block disposes the scope in either case.
            PowerShell shell;
            // web01 and esx01 are collected from the VI server stand-in, db01 from a VI server that is not connected
            var result = ModuleHost.Run("Connect-VIServer -Server inv-om -User administrator -Password StandIn-Pass1 | Out-Null; " +
               OMServerTests.Connect(server) +
               "@((Get-OMResource -Name web01).ToVirtualMachine()) + @((Get-OMResource -Name esx01).ToVMHost()) | Where-Object { $_.Uid -like '*@inv-om:*' } | ForEach-Object { $_.Name + ' ' + $_.Id }; " +
               "$scope = [EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ErrorCallbackScope]::CreateTerminatingScope(); " +
               "try { (Get-OMResource -Name db01).ToVirtualMachine() } catch { $_.Exception.InnerException.Message } finally { $scope.Dispose() }", out shell);
            // Three outputs: the two objects resolved on the connected server, kept by a Uid
            // containing @inv-om:, and then the message for db01.
            Assert.Equal(3, result.Count);
            Assert.Equal(new[] { "web-01 VirtualMachine-vm-40", "esx-01.lab.local HostSystem-host-12" }, result.Take(2).Select(r => r.ToString()));
            // Only part of the db01 message is checked.
            Assert.Contains("connection, unable to get related objects for OMResource \"db01\"", result[2].ToString());
         }
      }
   }
}
