/*
 * Drives the compute, role, permission and custom-attribute services of the module's client object
 * through PowerShell scripts and checks their printed results in order. Each test builds one
 * script. Connect prepends a login to a server whose name differs per test, fetches the client for
 * that connection, binds the inventory and compute services and Cluster-01, and defines a Wait
 * helper. Run executes the script, fails on any error record and returns the pipeline output.
 * Assertions compare each output object's string form, so the order of statements in a script
 * fixes the order of the expected values.
 */
using System.Linq;
using System.Management.Automation;
using Xunit;

namespace EvteTo.VimAutomation.Tests
{
   /// <summary>
   /// Compute resources (clusters, scheduling rules, resource pools), roles, permissions and custom
   /// attributes through the services of the client of a server connected to the VI server stand-in.
   /// </summary>
   public class VIComputeTests
   {
      /// <summary>A user account (the module has no account lookup the services could give).</summary>
      private const string Account = "Invoke-Expression 'class Account : EvteTo.VimAutomation.ViCore.Interop.V1.PermissionManagement.VIAccountInterop { [string] $Name }'; ";

      /// <summary>
      /// Returns the script prefix every test here starts with. The server name is distinct per
      /// test, so a change one test makes, such as renaming Cluster-01, is not met by another test.
      /// Wait blocks on the task through the client's task service and then emits the task object,
      /// so callers can read its State, Result or Error.
      /// </summary>
      private static string Connect(string server)
      {
         return "$server = Connect-VIServer -Server " + server + " -User administrator -Password StandIn-Pass1; " +
            "$client = [EvteTo.VimAutomation.ViCore.Interop.V1.ViCoreServiceFactory]::ViCoreService.ClientManager.GetClientByConnectionId($server.Id); " +
            "$inv = $client.InventoryService; $crs = $client.ComputeResourceService; " +
            "$cl = $inv.GetCluster($null, @('Cluster-01'), $null, $false, $null, $null)[0]; " +
            "function Wait($t) { $client.TaskService.WaitForTask($t, $null); $t }; ";
      }

      /// <summary>
      /// When the shell recorded any error, the test fails with all error records joined by
      /// newlines as the message. Otherwise the output is returned as an array, so tests can
      /// compare it position by position.
      /// </summary>
      private static PSObject[] Run(string script)
      {
         PowerShell shell;
         var result = ModuleHost.Run(script, out shell);
         Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
         return result.ToArray();
      }

      [Fact]
      public void ClusterNameEvcHaDrsSettingsChangeAndKeepSchedulingRules()
      {
         // SetCluster returns a task that Wait completes. The cluster is then fetched again under
         // its new name Cluster-A, so a failed rename would leave $c null. The last value read is
         // the names of the cluster's existing scheduling rules, which must survive the
         // reconfiguration.
         var result = Run(Connect("cl-ha") +
            "$t = Wait $crs.SetCluster($cl, 'Cluster-A', $true, $false, 2, 'High', 'PowerOff', 'InHostDatastore', $true, 'Manual', $null, $null, $true, 'intel-nehalem'); " +
            "$c = $inv.GetCluster($null, @('Cluster-A'), $null, $false, $null, $null)[0]; " +
            "$t.State; $c.EVCMode; $c.HAAdmissionControlEnabled; $c.HAFailoverLevel; $c.HARestartPriority; $c.HAIsolationResponse; $c.VMSwapfilePolicy; $c.DrsAutomationLevel; " +
            "$c.ExtensionData.ConfigurationEx.Rule.Name");
         // The expected values follow the script's output order: the task state, then the eight
         // cluster properties in the order printed, then the one rule name.
         Assert.Equal(new[] { "Success", "intel-nehalem", "False", "2", "High", "PowerOff", "InHostDatastore", "Manual", "web-db-apart" },
            result.Select(r => r.ToString()));
      }

      [Fact]
      public void ResourcePoolMovesIntoPoolAndBackToClusterThenIsRemoved()
      {
         // Pool-Test is moved under Pool-Dev and then back to the cluster. After each move the
         // task's Result is read, so the parent printed is the one seen after that move.
         var result = Run(Connect("cl-rp") +
            "$dev, $test = $inv.GetResourcePool($null, @('Pool-Dev', 'Pool-Test'), $null, $true, $null); " +
            "(Wait $crs.MoveResourcePool($test, $dev, $false)).Result.ExtensionData.Parent.Value; " +
            "(Wait $crs.MoveResourcePool($test, $cl, $false)).Result.ExtensionData.Parent.Value; $crs.GetRootResourcePool($cl).Id; " +
            "(Wait $crs.RemoveResourcePool($test, $false)).State; $inv.GetResourcePool($null, @('Pool-Test'), $null, $true, $null).Count");
         // resgroup-9 appears both as the parent after the move back and inside the root pool's
         // id, so moving a pool to the cluster places it in the cluster's root pool. The final 0
         // shows the removed pool is no longer found by name.
         Assert.Equal(new[] { "resgroup-50", "resgroup-9", "ResourcePool-resgroup-9", "Success", "0" },
            result.Select(r => r.ToString()));
      }

      [Fact]
      public void ClusterSettingsAndHostMoveReportTheirErrors()
      {
         // The first SetCluster, with failover level 7, throws at once, so its message is read
         // from the inner exception of the method-invocation wrapper. The next two calls run as
         // tasks and report through the task's Error instead. A second connection, cl-err2,
         // supplies a host of another server so that MoveVMHost meets the cross-server case.
         var result = Run(Connect("cl-err") +
            "try { $crs.SetCluster($cl, $null, $null, $null, 7, $null, $null, $null, $null, $null, $false) } catch { $_.Exception.InnerException.Message }; " +
            "(Wait $crs.SetCluster($cl, $null, $false, $true, $null, $null, $null, $null, $null, $null, $false)).Error.Message; " +
            "(Wait $crs.SetCluster($cl, $null, $null, $true, 2, $null, $null, $null, $null, $null, $false)).Error.Message; " +
            "$inv.GetCluster($null, @('Cluster-01'), $null, $false, $null, $null)[0].HAFailoverLevel; " +
            "$client2 = [EvteTo.VimAutomation.ViCore.Interop.V1.ViCoreServiceFactory]::ViCoreService.ClientManager.GetClientByConnectionId((Connect-VIServer -Server cl-err2 -User administrator -Password StandIn-Pass1).Id); " +
            "$host2 = $client2.InventoryService.GetVMHost([string[]]$null, [string[]]@('esx-03.lab.local'), $null, $true, $null, $null, $null, $null)[0]; " +
            "try { $crs.MoveVMHost($cl, $host2, $false) } catch { $_.Exception.InnerException.Message }");
         // The 1 read after the three failed calls shows that none of them changed the cluster's
         // HA failover level.
         Assert.Equal(new[]
         {
            "The HA failover level 7 is out of range; it must be from 1 to 4.",
            "HA settings cannot be set while HA is being disabled.",
            "Could not update the cluster Cluster-01.",
            "1",
            "The host and the destination must be on the same server."
         }, result.Select(r => r.ToString()));
      }

      [Fact]
      public void RoleIsMadeChangedGrantedAndRemoved()
      {
         // $role is replaced by the result of SetRole, so the permission and the later removal use
         // the renamed role.
         var result = Run(Connect("cl-role") +
            Account +
            "$role = $inv.NewRole('Operators', $inv.GetPrivilege($false, $true, $null, @('Folder.Create'))); " +
            "$role = $inv.SetRole($role, 'FolderOps', $inv.GetPrivilege($false, $true, $null, @('Folder.Delete')), $null); $role.PrivilegeList -join ','; " +
            "$dc = $inv.GetDatacenter($null, @('DC-Lab'), $null, $false, $null, $null, $null)[0]; " +
            "$perm = $inv.NewPermission($dc, [Account]@{ Name = 'operator' }, $role, $true); $perm.Role; " +
            "$perm = $inv.SetPermission($perm, $inv.GetRole(@('ReadOnly'), $null)[0], $false); " +
            "$inv.GetPermission([EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectInterop[]]$dc, $null) | ForEach-Object { $_.Principal + ':' + $_.Role + ':' + $_.Propagate }; " +
            "$inv.RemovePermission($perm); $inv.RemoveRole($role, $false); " +
            "$inv.GetPermission([EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectInterop[]]$dc, $null).Count; $inv.GetRole(@('FolderOps'), $null).Count");
         // The privilege list holds three System privileges besides the two granted, and
         // Folder.Create is still there after SetRole passed Folder.Delete. The permission reports
         // ReadOnly and Propagate False after SetPermission. The two zeros show that both the
         // permission and the role are gone.
         Assert.Equal(new[]
         {
            "System.Anonymous,System.View,System.Read,Folder.Create,Folder.Delete",
            "FolderOps", "operator:ReadOnly:False", "0", "0"
         }, result.Select(r => r.ToString()));
      }

      [Fact]
      public void CustomAttributeIsDeclaredRenamedSetOnMachineAndRemoved()
      {
         // NewAnnotation with two target types returns a collection, so SetAnnotation renames only
         // its first element. Owner is not declared in this script but already accepts a value.
         var result = Run(Connect("cl-attr") +
            "$ca = $inv.NewAnnotation('CostCenter', @('VirtualMachine', 'VMHost')); $ca.TargetType -join ','; " +
            "$ca = $inv.SetAnnotation($ca[0], 'Budget'); $vm = $inv.GetVM($null, $null, @('web-01'), $null, $false, $null)[0]; " +
            "$null = $inv.SetAnnotationValue($vm, 'Budget', 'B-17'); $null = $inv.SetAnnotationValue($vm, 'Owner', 'alice'); " +
            "$inv.GetAnnotationValue(@('Budget', 'Owner'), $vm, $true) | ForEach-Object { $_.Name + '=' + $_.Value }; " +
            "$inv.RemoveAnnotation($ca); $inv.GetAnnotation($null, $null, $null, $false) | Where-Object Name -in 'Budget', 'CostCenter' | ForEach-Object { $_.Name + ':' + $_.TargetType }");
         // GetAnnotationValue yields Owner before Budget, even though Budget was asked for first.
         // After RemoveAnnotation only CostCenter for VMHost is left, so NewAnnotation made one
         // attribute per target type, and the rename and removal touched only the VirtualMachine
         // one.
         Assert.Equal(new[] { "VirtualMachine,VMHost", "Owner=alice", "Budget=B-17", "CostCenter:VMHost" },
            result.Select(r => r.ToString()));
      }

      [Fact]
      public void RoleAttributeAndPermissionErrorsNameTheCause()
      {
         // Each failing call is wrapped in try/catch that writes the inner exception's message, so
         // the expected list checks both that the call fails and how it is worded. VMOperator is
         // removed before the next three calls, so they are made with a role that no longer
         // exists.
         var result = Run(Connect("cl-perr") +
            "try { $inv.NewRole('Admin', $null) } catch { $_.Exception.InnerException.Message }; " +
            "$role = $inv.GetRole(@('VMOperator'), $null)[0]; $inv.RemoveRole($role, $true); " +
            "try { $inv.GetPrivilege($role, $null, $null) } catch { $_.Exception.InnerException.Message }; " +
            "try { $inv.SetRole($role, 'Other', $null, $null) } catch { $_.Exception.InnerException.Message }; " +
            "$vm = $inv.GetVM($null, $null, @('web-01'), $null, $false, $null)[0]; " +
            "try { $inv.SetAnnotationValue($vm, 'NoSuchAttr', 'x') } catch { $_.Exception.InnerException.Message }; " +
            Account +
            "try { $inv.NewPermission($crs.GetRootResourcePool($cl), [Account]@{ Name = 'operator' }, $inv.GetRole(@('ReadOnly'), $null)[0], $true) } catch { $_.Exception.InnerException.Message }");
         // GetPrivilege names the removed role, while SetRole reports it by its id 1001. The
         // cluster's root resource pool, named Resources, is refused as the entity of a
         // permission.
         Assert.Equal(new[]
         {
            "A role named Admin already exists on https://cl-perr/sdk.",
            "The role VMOperator does not exist.",
            "The role with id 1001 was not found.",
            "The annotation NoSuchAttr was not found.",
            "The root resource pool Resources cannot be used here."
         }, result.Select(r => r.ToString()));
      }
   }
}
