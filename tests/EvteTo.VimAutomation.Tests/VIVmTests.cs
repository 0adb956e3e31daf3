/*
 * Tests VM, snapshot, question, guest, customization-spec and device operations, each written as
 * one PowerShell script that Run executes after logging on to a named server. Run puts helper
 * functions before the script: Wait for tasks, VM for lookup by name, and Failure to turn an
 * exception into text. It also demands a single hashtable and no errors on the shell. Every
 * expected failure is therefore caught by Failure as a string and kept out of the error stream.
 * Assertions then compare the hashtable entries with values from the sample inventory.
 */
using System.Collections;
using System.Linq;
using System.Management.Automation;
using Xunit;

namespace EvteTo.VimAutomation.Tests
{
   /// <summary>
   /// The VM, guest and device services of a connected VI server (the VI stand-in with its sample
   /// inventory), reached through the client of the connection as a script would.
   /// </summary>
   public class VIVmTests
   {
      /// <summary>
      /// Logs on to server and resolves the client from the Id of the connection returned by
      /// Connect-VIServer. Fails the test if the shell had any error or the script emitted anything
      /// but exactly one object, and returns that object as a Hashtable.
      /// </summary>
      private static Hashtable Run(string server, string script)
      {
         PowerShell shell;
         // Wait blocks on one task, throws when its State is 'Error' (using the task's Error, or
         // else the localized message of the server-side error), and otherwise yields its Result.
         // VM returns the first VM of that name. Failure returns 'no error', or the type name and
         // message of the innermost exception once MethodInvocationException wrappers are peeled
         // off, e.g. 'ViError: ...'; tests match that prefix with StartsWith.
         var result = ModuleHost.Run(
            "$s = Connect-VIServer -Server " + server + " -User administrator -Password StandIn-Pass1; " +
            "$client = [EvteTo.VimAutomation.ViCore.Interop.V1.ViCoreServiceFactory]::ViCoreService.ClientManager.GetClientByConnectionId($s.Id); " +
            "function Wait($t) { [EvteTo.VimAutomation.Sdk.Interop.V1.CoreServiceFactory]::CoreService.TaskService.WaitForTask([EvteTo.VimAutomation.Sdk.Interop.V1.Task.TaskInterop[]]@($t), $null); if ([string]$t.State -eq 'Error') { throw ($t.Error ?? $t.ExtensionData.Info.Error.LocalizedMessage) }; $t.Result }; " +
            "function VM($n) { $client.InventoryService.GetVM($null, $null, [string[]]@($n), $null, $true, $null)[0] }; " +
            "function Failure($block) { try { & $block; 'no error' } catch { $e = $_.Exception; while ($e.InnerException -and $e -is [System.Management.Automation.MethodInvocationException]) { $e = $e.InnerException }; $e.GetType().Name + ': ' + $e.Message } }; " +
            script, out shell);
         Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
         return (Hashtable)Assert.Single(result).BaseObject;
      }

      [Fact]
      public void VmLifecycleRunsOnTheServer()
      {
         // Creates new-01 on host-14, snapshots it with memory, reverts through UpdateVm and
         // removes the snapshot. Then web-01 goes to host-13, and new-01 to host-12 without a
         // pool, which is expected to fail. The same move naming resgroup-9 as the pool succeeds,
         // then folder group-v7, and finally new-01 is deleted.
         var r = Run("vmlife", @"
            $p = [EvteTo.VimAutomation.ViCore.Interop.V1.Service.Parameters.NewVmParameters]::new()
            $p.Name = 'new-01'; $p.ResourceContainer = $client.MoService.GetMoById('HostSystem-host-14'); $p.DiskSizes = [long[]]@(1048576)
            $p.MemorySize = 512; $p.CpuCount = 1; $p.GuestId = 'otherGuest64'
            $new = Wait $client.VmService.NewVM($p)
            $name = $new.Name
            $snap = Wait $client.VmService.CreateSnapshot($new, 'running', 'with memory', $true, $false, $false)
            $snaps = $client.VmService.GetSnapshot($new, $null, $null, $null)
            Wait $client.VmService.UpdateVm($snaps[0], $false) | Out-Null
            $reverted = (VM 'new-01').PowerState
            Wait $client.VmService.RemoveSnapshot($snaps[0], $false, $false) | Out-Null
            $left = @($client.VmService.GetSnapshot($new, $null, $null, $null)).Count
            $web = Wait $client.VmService.MoveVM((VM 'web-01'), $client.MoService.GetMoById('HostSystem-host-13'), $null, $null, $null, $false, $null)
            $otherCluster = Failure { Wait $client.VmService.MoveVM($new, $client.MoService.GetMoById('HostSystem-host-12'), $null, $null, $null, $false, $null) }
            $moved = Wait $client.VmService.MoveVM($new, $client.MoService.GetMoById('ResourcePool-resgroup-9'), $client.MoService.GetMoById('HostSystem-host-12'), $null, $null, $false, $null)
            $pool = $client.MoService.GetMoSingleProperty($moved.Id, 'resourcePool').Value
            $moved = Wait $client.VmService.MoveVM($moved, $client.MoService.GetMoById('Folder-group-v7'), $null, $null, $null, $false, $null)
            $folder = $client.MoService.GetMoSingleProperty($moved.Id, 'parent').Value
            Wait $client.VmService.RemoveVM($moved, $true, $false) | Out-Null
            @{ New = $name; Snaps = @($snaps.Name); Reverted = $reverted.ToString(); Left = $left
               WebHost = $web.VMHostId; OtherCluster = $otherCluster; Host = $moved.VMHostId; Pool = $pool; Folder = $folder; Removed = $null -eq (VM 'new-01') }");
         Assert.Equal("new-01", r["New"]);
         Assert.Equal(new object[] { "running" }, (object[])r["Snaps"]);
         // new-01 is never powered on in this script, and after reverting to its snapshot it reads
         // PoweredOff.
         Assert.Equal("PoweredOff", r["Reverted"]);
         Assert.Equal(0, r["Left"]);
         Assert.Equal("HostSystem-host-13", r["WebHost"]);
         // The move to host-12 without a pool fails with this message, while the later move that
         // also names resgroup-9 succeeds.
         Assert.Contains("resource pool of the compute resource", (string)r["OtherCluster"]);
         Assert.Equal("HostSystem-host-12", r["Host"]);
         // GetMoSingleProperty(...).Value gives the bare reference such as 'resgroup-9', without
         // the type prefix of ids like 'ResourcePool-resgroup-9' that GetMoById takes.
         Assert.Equal("resgroup-9", r["Pool"]);
         Assert.Equal("group-v7", r["Folder"]);
         Assert.Equal(true, r["Removed"]);
      }

      [Fact]
      public void QuestionOfARegisteredVmIsFoundAndAnswered()
      {
         // Registers copied.vmx as 'copied' and starts power-on through ExtensionData without
         // waiting, then polls every 100 ms until a question matching '*moved*' appears. While it
         // is pending the VM reads PoweredOff. Answer subclasses VMQuestionOptionInterop so
         // SetVMQuestion gets OptionId 2; the VM is then given up to 50 polls, about 5 seconds, to
         // reach PoweredOn.
         var r = Run("vmquestion", @"
            class Answer : EvteTo.VimAutomation.ViCore.Interop.V1.VM.VMQuestionOptionInterop { [int] $OptionId = 2 }
            $folder = $client.MoService.GetMoById('Folder-group-v3')
            $vm = Wait $client.VmService.RegisterVM('[esx-03-local] copied/copied.vmx', 'copied', $null, $folder, $client.MoService.GetMoById('HostSystem-host-14'), $null, $null, $null, $null, $false)
            $start = $vm.ExtensionData.PowerOnVM_Task($null)
            while (-not ($question = $client.VmService.GetVMQuestion($vm, '*moved*', [NullString]::Value))) { Start-Sleep -Milliseconds 100 }
            $waiting = (VM 'copied').PowerState
            $client.VmService.SetVMQuestion($question[0], [Answer]::new())
            for ($i = 0; $i -lt 50 -and ($answered = (VM 'copied').PowerState) -ne 'PoweredOn'; $i++) { Start-Sleep -Milliseconds 100 }
            @{ Waiting = $waiting.ToString(); Answered = $answered.ToString(); Pending = $client.VmService.GetVMQuestion($vm, [NullString]::Value, [NullString]::Value).Count
               Again = Failure { $client.VmService.SetVMQuestion($question[0], [Answer]::new()) } }");
         Assert.Equal("PoweredOff", r["Waiting"]);
         Assert.Equal("PoweredOn", r["Answered"]);
         Assert.Equal(0, r["Pending"]);
         // Once answered, the question is gone: Pending is 0, and a second answer fails with
         // ManagedObjectNotFound.
         Assert.StartsWith("ManagedObjectNotFound", (string)r["Again"]);
      }

      [Fact]
      public void QuestionWithBracketsInItsTextIsAnswered()
      {
         // Same flow with the VM name 'copied [2]'. Square brackets are wildcard characters in
         // PowerShell patterns, and the test checks that the answer still goes through.
         var r = Run("vmquestion2", @"
            class Answer : EvteTo.VimAutomation.ViCore.Interop.V1.VM.VMQuestionOptionInterop { [int] $OptionId = 2 }
            $vm = Wait $client.VmService.RegisterVM('[esx-03-local] copied/copied.vmx', 'copied [2]', $null, $client.MoService.GetMoById('Folder-group-v3'), $client.MoService.GetMoById('HostSystem-host-14'), $null, $null, $null, $null, $false)
            $start = $vm.ExtensionData.PowerOnVM_Task($null)
            while (-not ($question = $client.VmService.GetVMQuestion($vm, '*moved*', [NullString]::Value))) { Start-Sleep -Milliseconds 100 }
            @{ Answer = Failure { $client.VmService.SetVMQuestion($question[0], [Answer]::new()) } }");
         Assert.Equal("no error", r["Answer"]);
      }

      [Fact]
      public void GuestInfoScriptsAndCustomizationSpecs()
      {
         // Reads guest info and snapshots of db-01, then runs a Bash script in web-01 with a good
         // and a wrong guest password. For each spec type it creates a spec, adds one static NIC
         // mapping, reads both back and removes the spec. RemoveCustomizationSpec may return a
         // task or nothing, so Wait runs only on a task.
         var r = Run("vmguest", @"
            $db = VM 'db-01'
            $guest = $client.VmGuestService.GetVmGuest($db.Uid)
            $snaps = $client.VmService.GetSnapshot($db, $null, $null, $null)
            $cred = ConvertTo-SecureString 'StandIn-Guest1' -AsPlainText -Force
            $run = Wait $client.VmGuestService.RunScriptInGuest((VM 'web-01'), 'echo hello from web', [NullString]::Value, $null, 'root', $cred, 20, 'Bash')
            $badLogin = Failure { Wait $client.VmGuestService.RunScriptInGuest((VM 'web-01'), 'echo hi', [NullString]::Value, $null, 'root', (ConvertTo-SecureString 'wrong' -AsPlainText -Force), 20, 'Bash') }
            $vc = [EvteTo.VimAutomation.ViCore.Interop.V1.ViCoreServiceFactory]::ViCoreService
            $specs = @{}
            foreach ($type in 'NonPersistent', 'Persistent') {
               $spec = $vc.NewCustomizationSpec($null, $null, $false, $false, 'lab', $null, $null, 'lab.local', $null, $null, $null, $null, ""spec-$type"", $null, 'Vm', $null, 'Linux', $null, $null, $null, $null, $null, $type, $client)
               if ($type -eq 'NonPersistent') {
                  $template = $client.InventoryService.GetTemplate($null, [string[]]@('template-rhel7'), $null, $true)[0]
                  $clone = { param($name) Wait $client.VmService.NewVM($template, $null, $name, $client.MoService.GetMoById('ResourcePool-resgroup-9'), $null, $null, $null, $null, $spec, $false, $false, 'customized', $null, $null, $null, $null) }
                  $cloneHost = $client.VmGuestService.GetVmGuest($client.MoService.GetMoById([string](& $clone 'clone-01')).Uid).HostName
               }
               $vc.NewOSCustomizationNicMapping($spec, $null, $null, 'UseStaticIP', $null, '10.0.0.5', '255.255.255.0', '10.0.0.1', $null, $null, $null) | Out-Null
               $found = $vc.GetOSCustomizationSpec($null, [string[]]@(""spec-$type""), $type, $client)
               $specs[$type] = @($found.Name) + @($vc.GetOSCustomizationNicMapping($spec) | % { $_.Mapping.Adapter.Ip.IpAddress })
               if ($type -eq 'NonPersistent') { $sessionSpec = $spec; $mismatch = Failure { & $clone 'clone-02' } }
               $task = $vc.RemoveCustomizationSpec($spec)
               if ($task) { Wait $task | Out-Null }
               $specs[$type + 'Left'] = @($vc.GetOSCustomizationSpec($null, [string[]]@(""spec-$type""), $type, $client)).Count
            }
            @{ Guest = '{0} {1} {2}' -f $guest.HostName, $guest.IPAddress, $guest.GuestFamily; Snaps = @($snaps | % { '{0}<{1}>{2}' -f $_.Name, $_.Parent, $_.IsCurrent })
               Output = $run.ScriptOutput.Trim(); ExitCode = $run.ExitCode; CloneHost = $cloneHost; Mismatch = $mismatch; BadLogin = $badLogin; Specs = $specs
               Again = Failure { $vc.RemoveCustomizationSpec($sessionSpec) } }");
         Assert.Equal("db-01 10.0.10.21 windowsGuest", r["Guest"]);
         // Entries read Name<Parent>IsCurrent: 'installed' has no parent and is not current, and
         // 'before-patch' is its current child.
         Assert.Equal(new object[] { "installed<>False", "before-patch<installed>True" }, (object[])r["Snaps"]);
         Assert.Equal("hello from web", r["Output"]);
         Assert.Equal(0, r["ExitCode"]);
         Assert.Contains("guest authentication", (string)r["BadLogin"]);
         // For NonPersistent only, template-rhel7 is cloned with the spec into resgroup-9.
         // clone-01 is made before any NIC mapping exists, its task result cast to string serves
         // as an id, and its guest host name equals the VM name.
         Assert.Equal("clone-01", r["CloneHost"]);
         // clone-02 uses the same spec after one NIC mapping was added, and is refused with a
         // message about the mapping count.
         Assert.Contains("mapping count", (string)r["Mismatch"]);
         var specs = (Hashtable)r["Specs"];
         foreach (string type in new[] { "NonPersistent", "Persistent" })
         {
            // Each spec type comes back by name with the one IP from its mapping, and none remain
            // after removal.
            Assert.Equal(new object[] { "spec-" + type, "10.0.0.5" }, (object[])specs[type]);
            Assert.Equal(0, specs[type + "Left"]);
         }
         // The NonPersistent spec was already removed inside the loop, so removing it again fails
         // with a ViError.
         Assert.StartsWith("ViError", (string)r["Again"]);
      }

      [Fact]
      public void GuestNetworkInterfacesAndRoutesAreListedAndChanged()
      {
         var r = Run("vmguestnet", @"
            class Login : EvteTo.VimAutomation.ViCore.Interop.V1.VM.Guest.VixLoginInfoInterop {
               [string] $GuestUser = 'root'; [securestring] $GuestPassword = (ConvertTo-SecureString 'StandIn-Guest1' -AsPlainText -Force)
               [string] $HostUser; [securestring] $HostPassword; [int] $ToolsWaitSecs = 20 }
            $gs = $client.VmGuestService; $web = VM 'web-01'; $login = [Login]::new()
            function Nic($n) { '{0} {1}/{2} {3} {4} {5}' -f $n.Name, $n.Ip, $n.SubnetMask, $n.DefaultGateway, ($n.Dns -join ','), $n.NetworkAdapterId }
            function Routes { @($gs.GetVmGuestRoute($web, $login) | % { '{0}/{1} {2} {3}' -f $_.Destination, $_.Netmask, $_.Gateway, $_.Interface }) }
            $nics = $gs.GetVmGuestNetworkInterface($web, $login, $null)
            $listed = @($nics | % { Nic $_ }); $before = Routes
            $set = Nic $gs.SetVmGuestNetworkInterface($nics[0], '10.0.20.5', '255.255.255.0', '10.0.20.1', 'false', $null, [string[]]@('10.0.0.9'), $null, $null, $login)
            $new = $gs.NewVmGuestRoute($web, '172.16.0.0', '255.255.0.0', '10.0.20.254', 'eth0', $login)
            $added = Routes
            $gs.RemoveVmGuestRoute($new, $login)
            @{ Listed = $listed; Before = $before; Set = $set; Added = $added; Removed = Routes }");
         Assert.Equal(new object[] { "eth0 10.0.10.11/255.255.255.0 10.0.10.1 10.0.0.2,10.0.0.3 4000" }, (object[])r["Listed"]);
         Assert.Equal(new object[] { "0.0.0.0/0.0.0.0 10.0.10.1 eth0", "10.0.10.0/255.255.255.0 * eth0", "192.168.50.0/255.255.255.0 10.0.10.254 eth0" }, (object[])r["Before"]);
         Assert.Equal("eth0 10.0.20.5/255.255.255.0 10.0.20.1 10.0.0.9 4000", r["Set"]);
         Assert.Equal(new object[] { "10.0.20.0/255.255.255.0 * eth0", "0.0.0.0/0.0.0.0 10.0.20.1 eth0", "172.16.0.0/255.255.0.0 10.0.20.254 eth0" }, (object[])r["Added"]);
         // Removing the added route leaves just the two routes that came from the address change.
         Assert.Equal(new object[] { "10.0.20.0/255.255.255.0 * eth0", "0.0.0.0/0.0.0.0 10.0.20.1 eth0" }, (object[])r["Removed"]);
      }

      [Fact]
      public void GuestRouteIsCreatedWhenTheGuestListsNone()
      {
         // Removes every route the guest lists and confirms none remain, then adds a route with a
         // $null gateway. That route is the only one listed afterwards.
         var r = Run("vmguestroute", @"
            class Login : EvteTo.VimAutomation.ViCore.Interop.V1.VM.Guest.VixLoginInfoInterop {
               [string] $GuestUser = 'root'; [securestring] $GuestPassword = (ConvertTo-SecureString 'StandIn-Guest1' -AsPlainText -Force)
               [string] $HostUser; [securestring] $HostPassword; [int] $ToolsWaitSecs = 20 }
            $gs = $client.VmGuestService; $web = VM 'web-01'; $login = [Login]::new()
            $gs.GetVmGuestRoute($web, $login) | % { $gs.RemoveVmGuestRoute($_, $login) }
            $empty = @($gs.GetVmGuestRoute($web, $login)).Count
            $new = $gs.NewVmGuestRoute($web, '172.16.0.0', '255.255.0.0', $null, 'eth0', $login)
            @{ Empty = $empty; New = '{0}/{1} {2}' -f $new.Destination, $new.Netmask, $new.Interface
               Listed = @($gs.GetVmGuestRoute($web, $login) | % { '{0}/{1}' -f $_.Destination, $_.Netmask }) }");
         Assert.Equal(0, r["Empty"]);
         Assert.Equal("172.16.0.0/255.255.0.0 eth0", r["New"]);
         Assert.Equal(new object[] { "172.16.0.0/255.255.0.0" }, (object[])r["Listed"]);
      }

      [Fact]
      public void StaleNicMappingIsNotWrittenOverAnother()
      {
         var r = Run("vmnicmap", @"
            $vc = [EvteTo.VimAutomation.ViCore.Interop.V1.ViCoreServiceFactory]::ViCoreService
            $spec = $vc.NewCustomizationSpec($null, $null, $false, $false, 'lab', $null, $null, 'lab.local', $null, $null, $null, $null, 'spec-nics', $null, 'Vm', $null, 'Linux', $null, $null, $null, $null, $null, 'NonPersistent', $client)
            $first = @(foreach ($ip in '10.0.0.1', '10.0.0.2', '10.0.0.3') { $vc.NewOSCustomizationNicMapping($spec, $null, $null, 'UseStaticIP', $null, $ip, '255.255.255.0', '10.0.0.254', $null, $null, $null) })[0]
            $m = $vc.GetOSCustomizationNicMapping($spec)
            $vc.RemoveOSCustomizationNicMapping($first)
            $stale = Failure { $vc.SetOSCustomizationNicMapping($m[1], $null, $null, 'UseStaticIP', $null, '10.0.0.9', '255.255.255.0', '10.0.0.254', $null, $null, $null) | Out-Null }
            $fresh = $vc.GetOSCustomizationNicMapping($spec)[1]
            $vc.SetOSCustomizationNicMapping($fresh, $null, $null, 'UseStaticIP', $null, '10.0.0.33', '255.255.255.0', '10.0.0.254', $null, $null, $null) | Out-Null
            @{ Stale = $stale; Ips = @($vc.GetOSCustomizationNicMapping($spec) | % { $_.Mapping.Adapter.Ip.IpAddress }) }");
         Assert.StartsWith("InvalidState", (string)r["Stale"]);
         Assert.Equal(new object[] { "10.0.0.2", "10.0.0.33" }, (object[])r["Ips"]);
      }

      [Fact]
      public void DevicesAreListedAndChanged()
      {
         // Disks and Controllers list one VM's devices of a single type through the generic
         // GetVirtualDevice[T]. The script adds a ParaVirtual controller for test-01's disks and
         // changes it to 'VirtualLsiLogicSAS' with physical sharing. It grows the first disk to
         // 16777216, moves it to datastore-15, and attaches the first adapter to host-14's
         // Management Network. NoDisks, PoweredOn and Smaller catch an empty disk list, a
         // controller of db-01, and shrinking to 1024.
         var r = Run("vmdevices", @"
            $ds = $client.VirtualDeviceService
            function Disks($vm) { @($ds.GetVirtualDevice[EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice.HardDiskInterop]([string[]]@($vm.Id), $null, $null, $null)) }
            function Controllers($vm) { @($ds.GetVirtualDevice[EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice.ScsiControllerInterop]([string[]]@($vm.Id), $null, $null, $null)) }
            $db = VM 'db-01'; $test = VM 'test-01'
            $list = (Disks $db | % { '{0}={1}' -f $_.Name, $_.CapacityKB }) + @($ds.GetVirtualNetworkAdapter([string[]]@($db.Id, (VM 'web-01').Id), [string[]]@('Network*'), $null, $null) | % { '{0}={1}' -f $_.Name, $_.NetworkName })
            $disks = [System.Collections.Generic.List[EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice.HardDiskInterop]](Disks $test)
            Wait $ds.NewScsiController($test, $disks, 'ParaVirtual', 'NoSharing', $false, $null) | Out-Null
            $added = Controllers $test | % { '{0}:{1}:{2}' -f $_.Name, $_.ExtensionData.GetType().Name, ((Disks $test)[0].ExtensionData.ControllerKey -eq $_.Key) }
            Wait $ds.SetScsiController((Controllers $test)[0], 'VirtualLsiLogicSAS', 'Physical', $false) | Out-Null
            $changed = Controllers $test | % { '{0}:{1}' -f $_.ExtensionData.GetType().Name, $_.ExtensionData.SharedBus }
            $grown = Wait $ds.SetVirtualHardDisk((Disks $test)[0], 16777216, $null, $null, $null, $null, $null, $null, $null, 0, $false, $null, $null, $null, $false, $false, $false)
            $moved = Wait $ds.MoveHardDisk($grown, $client.MoService.GetMoById('Datastore-datastore-15'), $null, $false)
            $pg = @($client.VirtualNetworkService.GetVirtualPortGroup($client.MoService.GetMoById('HostSystem-host-14'))) | ? Name -eq 'Management Network'
            Wait $ds.AttachNetworkAdapter($pg, @($ds.GetVirtualNetworkAdapter([string[]]@($test.Id), $null, $null, $null))[0]) | Out-Null
            @{ List = $list; Added = $added; Changed = $changed; Disk = '{0} {1}' -f $moved.CapacityKB, $moved.Filename
               Network = @($ds.GetVirtualNetworkAdapter([string[]]@($test.Id), $null, $null, $null))[0].NetworkName
               NoDisks = Failure { $ds.NewScsiController($test, [System.Collections.Generic.List[EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice.HardDiskInterop]]::new(), 'ParaVirtual', 'NoSharing', $false, $null) }
               PoweredOn = Failure { $ds.SetScsiController((Controllers $db)[0], $null, 'Virtual', $false) }
               Smaller = Failure { Wait $ds.SetVirtualHardDisk($moved, 1024, $null, $null, $null, $null, $null, $null, $null, 0, $false, $null, $null, $null, $false, $false, $false) } }");
         // db-01 has two disks. The Network* filter yields one 'Network adapter 1' for each of the
         // two VMs: one on 'VM Network' and one whose NetworkName is 'dvportgroup-31'.
         Assert.Equal(new object[] { "Hard disk 1=41943040", "Hard disk 2=104857600", "Network adapter 1=VM Network", "Network adapter 1=dvportgroup-31" }, (object[])r["List"]);
         // The entry reads 'controller name:server type:whether the first disk's ControllerKey
         // equals the controller's Key'; True shows the existing disk now hangs on the new
         // controller.
         Assert.Equal("SCSI controller 0:ParaVirtualSCSIController:True", r["Added"]);
         Assert.Equal("VirtualLsiLogicSASController:physicalSharing", r["Changed"]);
         // The grown capacity 16777216 is kept after the move.
         Assert.Equal("16777216 [esx-01-local] test-01/test-01.vmdk", r["Disk"]);
         Assert.Equal("Management Network", r["Network"]);
         Assert.StartsWith("ViError", (string)r["NoDisks"]);
         Assert.Contains("PoweredOn", (string)r["PoweredOn"]);
         Assert.Contains("smaller", (string)r["Smaller"]);
      }
   }
}
