using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Management.Automation;
using Xunit;

namespace EvteTo.VimAutomation.Tests
{
   /// <summary>
   /// The VD switch cmdlets against the VI stand-in's sample inventory: switch dvSwitch-01 in
   /// datacenter DC-Lab with port groups dvPG-Production (VLAN 100, port 8 used by web-01) and
   /// dvPG-Test, uplinks dvUplink1-4, private VLANs 200/200, 200/201, 200/202 and host
   /// esx-01.lab.local as member; esx-02.lab.local and esx-03.lab.local have the free physical NIC vmnic1.
   /// </summary>
   public class VDSwitchTests
   {
      private static Collection<PSObject> Run(string script, out PowerShell shell)
      {
         // Objects of other kinds are passed as objects: by name they are looked up on every
         // server of the process, and other tests connect theirs.
         return ModuleHost.Run("Connect-VIServer -Server vd-" + Guid.NewGuid().ToString("N") + " -User administrator -Password StandIn-Pass1 | Out-Null; " +
            "$client = [EvteTo.VimAutomation.ViCore.Interop.V1.ViCoreServiceFactory]::ViCoreService.ClientManager.GetClientByConnectionId($global:DefaultVIServer.Id); " +
            "$dc = (Get-VDPortgroup dvPG-Test).Datacenter; " + script, out shell);
      }

      private static string[] Lines(Collection<PSObject> result)
      {
         // Null outputs stay null entries and do not throw.
         return result.Select(r => r?.ToString()).ToArray();
      }

      [Fact]
      public void SwitchIsCreatedGetsHostsAndIsRemoved()
      {
         PowerShell shell;
         // Hosts host-13 and host-14 are added by object, giving two members; removing host-13
         // leaves one. After Remove-VDSwitch, the port groups belong only to dvSwitch-01.
         var result = Run("$sw = New-VDSwitch -Name sw-1 -Location $dc -NumUplinkPorts 2 -Mtu 9000 -Notes lab; " +
            "'{0} {1} {2} {3}' -f $sw.Name, $sw.NumUplinkPorts, $sw.Mtu, $sw.Notes; " +
            "(Add-VDSwitchVMHost -VDSwitch sw-1 -VMHost $client.MoService.GetMoById('HostSystem-host-13'), $client.MoService.GetMoById('HostSystem-host-14') -Confirm:$false).ExtensionData.Config.Host.Count; " +
            "(Remove-VDSwitchVMHost -VDSwitch sw-1 -VMHost $client.MoService.GetMoById('HostSystem-host-13') -Confirm:$false).ExtensionData.Config.Host.Count; " +
            "Remove-VDSwitch -VDSwitch sw-1 -Confirm:$false; (Get-VDPortgroup).VDSwitch.Name | Sort-Object -Unique", out shell);
         Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
         Assert.Equal(new[] { "sw-1 2 9000 lab", "2", "1", "dvSwitch-01" }, Lines(result));
      }

      [Fact]
      public void PortgroupIsCreatedChangedAndRemoved()
      {
         PowerShell shell;
         // Set-VDPortgroup renames pg-1 to pg-2 in the pipeline, so Remove-VDPortGroup must use
         // the new name. The last line shows the switch back to its uplink group and its two port
         // groups.
         var result = Run("New-VDPortgroup -VDSwitch dvSwitch-01 -Name pg-1 -VlanId 42 -NumPorts 16 | % { '{0} {1} {2}' -f $_.Name, $_.NumPorts, $_.VlanConfiguration }; " +
            "Get-VDPortgroup -Name pg-1 -VDSwitch dvSwitch-01 | Set-VDPortgroup -Name pg-2 -NumPorts 24 -Notes web -Confirm:$false | % { '{0} {1} {2}' -f $_.Name, $_.NumPorts, $_.Notes }; " +
            "Remove-VDPortGroup -VDPortGroup pg-2 -Confirm:$false; (Get-VDPortgroup -VDSwitch dvSwitch-01).Name -join ','", out shell);
         Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
         Assert.Equal(new[] { "pg-1 16 VLAN 42", "pg-2 24 web", "dvSwitch-01-Uplinks,dvPG-Production,dvPG-Test" }, Lines(result));
      }

      [Fact]
      public void ExportedSwitchAndPortgroupAreCreatedFromTheirFiles()
      {
         // A unique temporary folder holds the exported zip files, and the finally block deletes
         // it even when an assert fails.
         string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
         Directory.CreateDirectory(folder);
         try
         {
            PowerShell shell;
            // The switch is exported, removed, and recreated from its backup with the same name
            // and Mtu, and pg-3 comes back with it. The port group backup is then imported as pg-4
            // on dvSwitch-01, keeping its trunk range 5-9.
            var result = Run("$sw = New-VDSwitch -Name sw-2 -Location $dc -Mtu 9000; New-VDPortgroup -VDSwitch $sw -Name pg-3 -VlanTrunkRange '5-9' | Out-Null; " +
               "(Export-VDSwitch -VDSwitch sw-2 -Destination '" + folder + "/sw.zip').Name; Export-VDPortGroup -VDPortGroup pg-3 -Destination '" + folder + "/pg.zip' | Out-Null; " +
               "Remove-VDSwitch -VDSwitch sw-2 -Confirm:$false; " +
               "New-VDSwitch -BackupPath '" + folder + "/sw.zip' -Location $dc | % { '{0} {1}' -f $_.Name, $_.Mtu }; " +
               "(Get-VDPortgroup -VDSwitch sw-2 -Name pg-3).VlanConfiguration.ToString(); " +
               "New-VDPortgroup -VDSwitch dvSwitch-01 -BackupPath '" + folder + "/pg.zip' -Name pg-4 | % { '{0} {1}' -f $_.Name, $_.VlanConfiguration }", out shell);
            Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
            Assert.Equal(new[] { "sw.zip", "sw-2 9000", "VLAN Trunk [5-9]", "pg-4 VLAN Trunk [5-9]" }, Lines(result));
         }
         finally
         {
            Directory.Delete(folder, true);
         }
      }

      [Fact]
      public void PhysicalAdaptersOfTwoHostsBecomeUplinksAndOneIsRemoved()
      {
         PowerShell shell;
         // $nic holds vmnic1 of each of the two hosts, and the hosts are added to sw-3 before
         // their adapters.
         var result = Run("$hosts = $client.MoService.GetMoById('HostSystem-host-13'), $client.MoService.GetMoById('HostSystem-host-14'); " +
            "$nic = $hosts | % { $client.VirtualNetworkService.GetVmHostNetwork($_).PhysicalNic | ? DeviceName -eq vmnic1 }; " +
            "$sw = New-VDSwitch -Name sw-3 -Location $dc | Add-VDSwitchVMHost -VMHost $hosts -Confirm:$false; " +
            "Add-VDSwitchPhysicalNetworkAdapter -VMHostPhysicalNic $nic -DistributedSwitch $sw -Confirm:$false; " +
            "(Get-VDPortgroup -VDSwitch sw-3).VDSwitch.ExtensionData.Config.Host | % { '{0} {1}' -f $_.Host.Value, $_.Backing.PnicSpec.PnicDevice }; " +
            "Remove-VDSwitchPhysicalNetworkAdapter -VMHostNetworkAdapter $nic[0] -Confirm:$false; " +
            "@((Get-VDPortgroup -VDSwitch sw-3).VDSwitch.ExtensionData.Config.Host.Backing.PnicSpec).Count", out shell);
         Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
         // Each host backs the switch with its vmnic1; removing $nic[0] leaves one physical NIC
         // backing, hence the count 1.
         Assert.Equal(new[] { "host-13 vmnic1", "host-14 vmnic1", "1" }, Lines(result));
      }

      [Fact]
      public void PortsAreListedAndRenamed()
      {
         PowerShell shell;
         // -ConnectedOnly lists port 8, the one web-01 uses. Set-VDPort then names that port and
         // sets its description through the pipeline.
         var result = Run("(Get-VDPort -VDPortgroup dvPG-Production -VDSwitch dvSwitch-01 -ConnectedOnly | % { $_.Key + ' ' + $_.ConnectedEntity.Name }); " +
            "Get-VDPort -VDSwitch dvSwitch-01 -Key 8 | Set-VDPort -Name web -Description 'port of web-01' -Confirm:$false | % { '{0} {1} {2}' -f $_.Key, $_.Name, $_.Description }", out shell);
         Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
         Assert.Equal(new[] { "8 web-01", "8 web port of web-01" }, Lines(result));
      }

      [Fact]
      public void PoliciesAreReadAndSetAtTheirLevel()
      {
         PowerShell shell;
         // Each policy is read and set on dvPG-Test, except traffic shaping, which is set on the
         // switch; the port group then shows PeakBandwidth 5000 as inherited. A value set on the
         // port group reads as not inherited, while untouched settings such as MAC changes stay
         // inherited.
         var result = Run("$pg = Get-VDPortgroup dvPG-Test; " +
            "$pg | Get-VDBlockedPolicy | Set-VDBlockedPolicy -Blocked $true -Confirm:$false | % { '{0} {1}' -f $_.Blocked, $_.BlockedInherited }; " +
            "$pg | Get-VDSecurityPolicy | Set-VDSecurityPolicy -AllowPromiscuous $true -Confirm:$false | % { '{0} {1} {2}' -f $_.AllowPromiscuous, $_.AllowPromiscuousInherited, $_.MacChangesInherited }; " +
            "$pg.VDSwitch | Get-VDTrafficShapingPolicy -Direction Out | Set-VDTrafficShapingPolicy -Enabled $true -PeakBandwidth 5000 -Confirm:$false | % { '{0} {1}' -f $_.Enabled, $_.PeakBandwidth }; " +
            "$pg | Get-VDTrafficShapingPolicy -Direction Out | % { '{0} {1}' -f $_.PeakBandwidth, $_.PeakBandwidthInherited }; " +
            "$pg | Get-VDUplinkLacpPolicy | Set-VDUplinkLacpPolicy -Mode Active -Confirm:$false | % { '{0} {1}' -f $_.Mode, $_.EnabledInherited }; " +
            "$pg | Get-VDUplinkTeamingPolicy | Set-VDUplinkTeamingPolicy -LoadBalancingPolicy LoadBalanceIP -ActiveUplinkPort dvUplink3 -Confirm:$false | % { '{0} {1} {2}' -f $_.LoadBalancingPolicy, ($_.ActiveUplinkPort -join ','), ($_.UnusedUplinkPort -join ',') }; " +
            "Get-VDPortgroupOverridePolicy -VDPortgroup dvPG-Test | Set-VDPortgroupOverridePolicy -UplinkTeamingOverrideAllowed $true -Confirm:$false | % { '{0} {1}' -f $_.UplinkTeamingOverrideAllowed, $_.VlanOverrideAllowed }", out shell);
         Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
         Assert.Equal(new[] { "True False", "True False True", "True 5000", "5000 True", "Active True", "LoadBalanceIP dvUplink3 dvUplink1,dvUplink2", "True True" }, Lines(result));
      }

      [Fact]
      public void VlansAreSetAndPrivateVlanIsRemoved()
      {
         PowerShell shell;
         // Each VLAN setting replaces the previous one: first a trunk range, then private VLAN
         // 202. Removing the private VLAN with secondary 201 leaves the secondaries 200 and 202.
         var result = Run("(Get-VDPortgroup dvPG-Test | Set-VDVlanConfiguration -VlanTrunkRange '10-20' -Confirm:$false).ToString(); " +
            "(Get-VDPortgroup dvPG-Test | Set-VDVlanConfiguration -PrivateVlanId 202 -Confirm:$false).ToString(); " +
            "(Get-VDPortgroup dvPG-Test).VDSwitch.PrivateVlan | ? SecondaryVlanId -eq 201 | Remove-VDSwitchPrivateVlan -Confirm:$false; " +
            "((Get-VDPortgroup dvPG-Test).VDSwitch.PrivateVlan.SecondaryVlanId) -join ','", out shell);
         Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
         Assert.Equal(new[] { "VLAN Trunk [10-20]", "Private VLAN 200/202 (Community)", "200,202" }, Lines(result));
      }

      [Fact]
      public void WrongNamesMembersAndVlansAreReported()
      {
         PowerShell shell;
         // Each Run is a new session, so Streams.Error.Single() sees only the error of that one
         // command.
         Run("Get-VDPortgroup -VDSwitch nosuch", out shell);
         Assert.Contains("Could not find VDSwitch with name 'nosuch'.", shell.Streams.Error.Single().ToString());
         Run("Remove-VDPortGroup -VDPortGroup nosuch -Confirm:$false", out shell);
         Assert.Contains("Could not find VDPortgroup with name 'nosuch'.", shell.Streams.Error.Single().ToString());
         Run("Add-VDSwitchVMHost -VDSwitch dvSwitch-01 -VMHost $client.MoService.GetMoById('HostSystem-host-12') -Confirm:$false", out shell);
         Assert.Contains("The host esx-01.lab.local is already a member of dvSwitch-01.", shell.Streams.Error.Single().ToString());
         // VlanId 5000 is above the 4094 limit, so the cmdlet reports the range error.
         Run("Get-VDPortgroup dvPG-Test | Set-VDVlanConfiguration -VlanId 5000 -Confirm:$false", out shell);
         Assert.Contains("maximum allowed range of 4094", shell.Streams.Error.Single().ToString());
         // 300 is none of the switch's private VLANs 200/200, 200/201 and 200/202.
         Run("Get-VDPortgroup dvPG-Test | Set-VDVlanConfiguration -PrivateVlanId 300 -Confirm:$false", out shell);
         Assert.Contains("The private VLAN 300 is not defined on the distributed switch dvSwitch-01.", shell.Streams.Error.Single().ToString());
      }
   }
}
