/*
 * Exercises the host networking, storage and system management services of the client for a
 * connected server, using the hosts, NICs, adapters and datastores of the sample inventory.
 * Connect logs in, stores the client for the connection in the given variable and binds $h1 to
 * host esx-01.lab.local. A test may call it twice with different variables to hold the clients of
 * two servers. Each script ends by emitting one hashtable of formatted values, which Run unwraps,
 * so one script can be checked by several keyed assertions.
 */
using System.Collections;
using System.IO;
using System.Management.Automation;
using Xunit;

namespace EvteTo.VimAutomation.Tests
{
   /// <summary>
   /// Host networking, storage and system management through the services of a connected VI
   /// server's client, against the VI stand-in and its sample inventory (host esx-01.lab.local
   /// with four physical NICs, FC and iSCSI adapters, two LUNs; VMFS and NFS datastores).
   /// </summary>
   public class VIHostTests
   {
      /// <summary>
      /// The client parameter is the PowerShell variable, including its $, that receives the
      /// client. Each call also reassigns $s and $h1, so after a second call $h1 is the host of the
      /// second server.
      /// </summary>
      private static string Connect(string server, string client = "$client")
      {
         return "$s = Connect-VIServer -Server " + server + " -User administrator -Password StandIn-Pass1; " +
                client + " = [EvteTo.VimAutomation.ViCore.Interop.V1.ViCoreServiceFactory]::ViCoreService.ClientManager.GetClientByConnectionId($s.Id); " +
                "$h1 = " + client + ".InventoryService.GetVMHost($null, [string[]]'esx-01.lab.local', $null, $true, $null, $null, $null, $null)[0]; ";
      }

      /// <summary>
      /// After failing on any error record, Run requires exactly one output object and casts its
      /// base object to Hashtable. Any stray value the script writes, such as an unassigned call
      /// result, would fail Assert.Single; this is why some calls are assigned to $null.
      /// </summary>
      private static Hashtable Run(string script)
      {
         PowerShell shell;
         var result = ModuleHost.Run(script, out shell);
         Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
         return (Hashtable)Assert.Single(result).BaseObject;
      }

      [Fact]
      public void StandardSwitchPortGroupTeamingAndNics()
      {
         // Creates vSwitch1 on vmnic3 with MTU 9000. Adds a port group and then renames it and
         // changes its VLAN, and sets the second physical NIC to 100. The $list type name turns
         // single NICs into the generic lists the teaming methods take. Teaming is set on the
         // first virtual switch with $pnic[1] active and $pnic[0] standby, and on the second port
         // group with $pnic[0] only. A vMotion adapter is added and DNS is changed. The adapter
         // names are captured before the adapter and PG-B are removed. Last, a switch is made on
         // each of the two other hosts.
         var r = Run(Connect("host-net") + "$net = $client.VirtualNetworkService; " +
            "$sw = $net.NewVirtualSwitch($h1, 'vSwitch1', [Nullable[int]]64, [string[]]'vmnic3', [Nullable[int]]9000); " +
            "$pg = $net.SetVirtualPortGroup($net.NewVirtualPortGroup($sw, 'PG-A', 20), 'PG-B', 30); " +
            "$pnic = $net.GetVMHostNetworkAdapter($h1, $true, $false, $false, $null, $null); $link = $net.SetVMHostNetworkAdapter($pnic[1], $true, 100).ExtensionData.LinkSpeed; $list = 'Collections.Generic.List[EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking.Nic.PhysicalNicInterop]'; " +
            "$team = $net.SetNicTeamingVirtualSwitchPolicy($net.GetNicTeamingPolicy(@($net.GetVirtualSwitch($h1))[0]), 'ExplicitFailover', 'BeaconProbing', 5, $false, $true, " +
            "   ($pnic[1] -as $list), ($pnic[0] -as $list), $null).ExtensionData; " +
            "$pgTeam = $net.SetNicTeamingVirtualPortGroupPolicy($net.GetNicTeamingPolicy(@($net.GetVirtualPortGroup($h1))[1]), 'LoadBalanceIP', $null, $null, $null, ($pnic[0] -as $list), $null, $null, $null, $null, $null, $null, $null).ExtensionData; " +
            "$vmk = $net.NewVMHostNetworkAdapter($h1, 'vMotion', $null, $sw, $null, $null, $null, $null, $false, $true, $null, $null, $null, $null, $null); " +
            "$dns = $net.SetVmHostNetwork($net.GetVmHostNetwork($h1), $null, $null, $null, $null, 'corp.local', 'esx-01a', $false, $null, [string[]]'dns1.corp.local', $null, $null, $null, $null, $null, $null).ExtensionData.DnsConfig; " +
            "$vnics = @($net.GetVMHostNetworkAdapter($h1, $false, $true, $true, $null, $null)).Name; $net.RemoveVmHostNetworkAdapter($vmk); $net.RemoveVirtualPortGroup($pg); " +
            "@{ Switch = '{0} {1} {2}' -f $sw.Name, ($sw.Nic -join ','), $sw.Mtu; PortGroup = '{0} {1}' -f $pg.Name, $pg.VLanId; Pnics = '{0} {1}' -f $pnic.Count, $link.SpeedMb; " +
            "   Teaming = '{0} {1}/{2} {3}' -f $team.Policy, ($team.NicOrder.ActiveNic -join ','), ($team.NicOrder.StandbyNic -join ','), $team.FailureCriteria.CheckBeacon; " +
            "   PortGroupTeaming = '{0} {1}/{2}' -f $pgTeam.Policy, ($pgTeam.NicOrder.ActiveNic -join ','), ($pgTeam.NicOrder.StandbyNic -join ','); " +
            "   Vnics = $vnics -join ','; VmkDhcp = $vmk.ExtensionData.Spec.Ip.Dhcp; PortGroups = @($net.GetVirtualPortGroup($h1)).Name -join ','; " +
            "   Dns = '{0}.{1} {2} {3}' -f $dns.HostName, $dns.DomainName, ($dns.Address -join ','), $dns.Dhcp; " +
            "   Others = ($client.InventoryService.GetVMHost($null, [string[]]('esx-02.lab.local', 'esx-03.lab.local'), $null, $true, $null, $null, $null, $null) | % { $_.Name + ':' + $net.NewVirtualSwitch($_, 'vSwitch1', $null, $null, $null).Name }) -join ',' }");
         Assert.Equal("vSwitch1 vmnic3 9000", r["Switch"]);
         Assert.Equal("PG-B 30", r["PortGroup"]);
         // Four physical NICs are listed, and the one that was set reports 100 as its speed.
         Assert.Equal("4 100", r["Pnics"]);
         // ExplicitFailover is reported as failover_explicit and beacon probing as CheckBeacon
         // True. The active and standby NICs follow the two lists passed.
         Assert.Equal("failover_explicit vmnic1/vmnic0 True", r["Teaming"]);
         // Nothing follows the slash because the port group was given no standby NIC.
         Assert.Equal("loadbalance_ip vmnic0/", r["PortGroupTeaming"]);
         // The names were taken before vmk1, the vMotion adapter, was removed, so both adapters
         // appear.
         Assert.Equal("vmk0,vmk1", r["Vnics"]);
         Assert.Equal(true, r["VmkDhcp"]);
         // PG-B is gone after its removal, while vMotion is still listed after its adapter was
         // removed.
         Assert.Equal("Management Network,VM Network,vMotion", r["PortGroups"]);
         // The host and domain names are joined into the full name, and Dhcp is False.
         Assert.Equal("esx-01a.corp.local dns1.corp.local False", r["Dns"]);
         // The same switch name, vSwitch1, is accepted on each of the other hosts.
         Assert.Equal("esx-02.lab.local:vSwitch1,esx-03.lab.local:vSwitch1", r["Others"]);
      }

      [Fact]
      public void NetworkingRejectsUnknownNicAndSwitchOfAnotherServer()
      {
         // The second Connect makes $other the client of another server and rebinds $h1 to that
         // server's host, while $sw still belongs to the first server. The unknown NIC's message
         // is two inner exceptions deep, whereas the port group's message is one.
         var r = Run(Connect("host-net-a") + "$sw = $client.VirtualNetworkService.NewVirtualSwitch($h1, 'vSwitch1', [Nullable[int]]64, $null, $null); " + Connect("host-net-b", "$other") +
            "@{ UnknownNic = try { $other.VirtualNetworkService.NewVirtualSwitch($h1, 'vSwitch2', [Nullable[int]]64, [string[]]'vmnic9', $null) } catch { $_.Exception.InnerException.InnerException.Message }; " +
            "   OtherServer = try { $other.VirtualNetworkService.NewVirtualPortGroup($sw, 'PG-A', 20) } catch { $_.Exception.InnerException.Message } }");
         Assert.Equal("The physical NIC vmnic9 was not found.", r["UnknownNic"]);
         // A switch of another server is reported as not found.
         Assert.Equal("The virtual switch vSwitch1 was not found.", r["OtherServer"]);
      }

      [Fact]
      public void DatastoresHbasLunsAndFiles()
      {
         // A temporary file with known content is the upload source. It is deleted after the
         // script runs and before the assertions.
         string file = Path.GetTempFileName();
         File.WriteAllText(file, "notes");
         // The second datastore is renamed to shared-ds-02 and given congestion threshold 25,
         // which is read back through the iormConfiguration property. The upload URL is the
         // authority of the client's own service URL plus a folder path and a dsName query, so the
         // file goes to the connected server. The same URL with an unknown datastore name must
         // fail.
         var r = Run(Connect("host-sto") + "$sto = $client.StorageService; $ds = $sto.GetDatastore(($h1 -as [EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectCoreInterop[]]), $null, $null, $false); " +
            "$nas = $sto.SetDatastore($ds[1], 'shared-ds-02', $true, 25); $hba = $sto.GetVMHostHba($h1, $null); $iscsi = $sto.SetVMHostHba($sto.GetVMHostHba($h1, 'IScsi')[0], 'Preferred', 'esx-01-chap', 'Chap-Secret1'); $lun = $sto.GetScsiLun($h1); $disk = $sto.GetVMHostDisk($lun[0])[0]; " +
            "$url = ([uri]$client.ConnectivityService.ViNetClient.VimService.Url).GetLeftPart('Authority') + '/folder/uploads/notes.txt?dsName='; $pw = ConvertTo-SecureString StandIn-Pass1 -AsPlainText -Force; " +
            "$sto.UploadFile('" + file + "', $url + 'shared-ds-02', 'administrator', $pw, $null); $item = $client.DatastoreService.GetDatastoreItem($nas.Id, '[shared-ds-02] uploads/notes.txt'); " +
            "@{ Datastores = ($ds | % { $_.Name + ':' + $_.GetType().Name }) -join ','; Nas = '{0} {1}' -f $nas.Name, $client.MoService.GetMoSingleProperty($nas.Id, 'iormConfiguration').CongestionThreshold; " +
            "   Hbas = ($hba | % { '{0}:{1}:{2}' -f $_.Device, $_.Type, $_.ScsiLunIds.Count }) -join ','; Iscsi = '{0} {1} {2}' -f $iscsi.IScsiName, $iscsi.AuthenticationProperties.ChapType, $iscsi.AuthenticationProperties.ChapName; " +
            "   Disk = '{0} {1}/{2}/{3}' -f $lun[0].Name, $disk.Cylinders, $disk.Heads, $disk.Sectors; Item = '{0} {1}' -f $item.DatastoreFullPath, $item.ItemType; " +
            "   UnknownDatastore = try { $sto.UploadFile('" + file + "', $url + 'nope-ds', 'administrator', $pw, $null) } catch { $_.Exception.InnerException.Message } }");
         File.Delete(file);
         // The first datastore comes back as a VMFS implementation and the second as an NAS
         // implementation.
         Assert.Equal("esx-01-local:VmfsDatastoreImpl,shared-ds-01:NasDatastoreImpl", r["Datastores"]);
         Assert.Equal("shared-ds-02 25", r["Nas"]);
         // Each adapter shows its device, its type and its count of LUN ids; the block adapter has
         // none.
         Assert.Equal("vmhba0:Block:0,vmhba1:FibreChannel:1,vmhba33:IScsi:1", r["Hbas"]);
         Assert.Equal("iqn.1998-01.local.lab:esx-01 Preferred esx-01-chap", r["Iscsi"]);
         // The first LUN's name is followed by its disk geometry as cylinders/heads/sectors.
         Assert.Equal("naa.600a0b80001111550000 65270/255/63", r["Disk"]);
         Assert.Equal("[shared-ds-02] uploads/notes.txt File", r["Item"]);
         // Only the 404 status is checked in the message for the unknown datastore.
         Assert.Contains("404", (string)r["UnknownDatastore"]);
      }

      [Fact]
      public void HostServicesFirewallPatchesPciSyslogAndProfiles()
      {
         // $patch polls a task every 50 ms until it leaves Running and then returns it, because
         // InstallVMHostPatch40 returns a task that is still running. The same patch is installed
         // twice; the second install is expected to finish with a non-terminating error rather
         // than throw. The profile is created from $h1 and then renamed. The advanced setting is
         // read from the server object $s.
         var r = Run(Connect("host-sys") + "$sys = $client.SystemManagementService; " +
            "$fw = $sys.SetVMHostFirewallException($sys.GetVMHostFirewallExceptions($h1, [string[]]'SSH*')[0], $true); " +
            "$patch = { param($t) while ($t.State -eq 'Running') { Start-Sleep -Milliseconds 50 }; $t }; $p1 = & $patch $sys.InstallVMHostPatch40($h1, [string[]]'http://depot.lab.local/updates/patch-01.zip'); " +
            "$p2 = & $patch $sys.InstallVMHostPatch40($h1, [string[]]'http://depot.lab.local/updates/patch-01.zip'); " +
            "$pci = [EvteTo.VimAutomation.ViCore.Impl.V1.Service.VMHostPciDeviceHelper]::new($client).GetVMHostPciDevice($null, $null, $null); " +
            "$log = $sys.SetVmHostSysLogServer($h1, [EvteTo.VimAutomation.ViCore.Types.V1.NamedIPEndPoint]::new('syslog.lab.local', 514)); " +
            "$prof = $sys.SetVMHostProfile($sys.NewVMHostProfile('prof-1', 'first', $h1, $false), 'prof-2', 'second', $null); $profiles = @($sys.GetVMHostProfile($null, $null, $null, $null, $null)).Name; " +
            "@{ Services = ($sys.GetVMHostService($h1) | % { $_.Key + ':' + $_.Running }) -join ','; Firewall = '{0} {1} {2}' -f $fw.Name, $fw.Enabled, $fw.IncomingPorts; " +
            "   Patch = '{0} {1}' -f $p1.Result[0].Id, $p1.Result[0].Installed; Reinstall = $p2.NonTerminatingErrorList.Count; Pci = ($pci | % { $_.VMHostId + ':' + $_.DeviceClass }) -join ','; " +
            "   Syslog = '{0}:{1}' -f $sys.GetVmHostSysLogServer($h1).Host, $log.Port; Profile = '{0} {1} {2}' -f $prof.Name, $prof.Description, $prof.ReferenceHostId; Profiles = $profiles -join ','; MaxAge = $sys.GetAdvancedSetting($s, 'event.maxAge')[0].Value }");
         Assert.Equal("TSM-SSH:False,ntpd:True", r["Services"]);
         Assert.Equal("SSH Server True 22", r["Firewall"]);
         Assert.Equal("patch-01 True", r["Patch"]);
         // Installing a patch that is already installed reports exactly one non-terminating error.
         Assert.Equal(1, r["Reinstall"]);
         // With $null hosts, GetVMHostPciDevice returns a single device, belonging to host-12.
         Assert.Equal("HostSystem-host-12:NetworkController", r["Pci"]);
         Assert.Equal("syslog.lab.local:514", r["Syslog"]);
         // ReferenceHostId is still $h1's id after SetVMHostProfile was passed $null for it.
         Assert.Equal("prof-2 second HostSystem-host-12", r["Profile"]);
         Assert.Equal("prof-2", r["Profiles"]);
         // MaxAge is compared with the integer 30, so the setting's value must keep its numeric
         // type.
         Assert.Equal(30, r["MaxAge"]);
      }

      [Fact]
      public void SyslogServerSetToNullIsCleared()
      {
         // The hashtable holds the result of SetVmHostSysLogServer with $null and of the read that
         // follows.
         var r = Run(Connect("host-syslog") + "$sys = $client.SystemManagementService; " +
            "$null = $sys.SetVmHostSysLogServer($h1, [EvteTo.VimAutomation.ViCore.Types.V1.NamedIPEndPoint]::new('syslog.lab.local', 514)); " +
            "@{ Set = $sys.SetVmHostSysLogServer($h1, $null); Get = $sys.GetVmHostSysLogServer($h1) }");
         // Clearing returns nothing, and the read that follows finds no server.
         Assert.Null(r["Set"]);
         Assert.Null(r["Get"]);
      }

      [Fact]
      public void PciDevicesOfTheOtherHostsAreListedWhenOneHostIsGone()
      {
         // esx-03 is removed through the MO service and polled until done. The host list fetched
         // before the removal is still passed to the PCI lookup, which must skip the missing host,
         // because Run fails on any error record.
         var r = Run(Connect("host-pci") + "$hosts = $client.InventoryService.GetVMHost($null, $null, $null, $true, $null, $null, $null, $null); " +
            "$task = $client.MoService.Remove(@($hosts | ? Name -eq 'esx-03.lab.local')[0], $null); while ($task.State -eq 'Running') { Start-Sleep -Milliseconds 50 }; " +
            "@{ Pci = ([EvteTo.VimAutomation.ViCore.Impl.V1.Service.VMHostPciDeviceHelper]::new($client).GetVMHostPciDevice($hosts, $null, $null) | % { $_.VMHostId + ':' + $_.DeviceClass }) -join ',' }");
         // Only host-12's device remains once the removed host is skipped.
         Assert.Equal("HostSystem-host-12:NetworkController", r["Pci"]);
      }

      [Fact]
      public void ProfileOfAnotherServerIsNotFound()
      {
         // The profile is created on the first server, and then its removal is tried through the
         // second server's client. The type name of the inner exception is checked, and Left shows
         // the profile is still on the first server.
         var r = Run(Connect("host-sys-a") + "$prof = $client.SystemManagementService.NewVMHostProfile('prof-1', 'first', $h1, $false); " + Connect("host-sys-b", "$other") +
            "@{ OtherServer = try { $other.SystemManagementService.RemoveVMHostProfile($prof) } catch { $_.Exception.InnerException.GetType().Name }; Left = @($client.SystemManagementService.GetVMHostProfile($null, $null, $null, $null, $null)).Count }");
         Assert.Equal("ManagedObjectNotFound", r["OtherServer"]);
         Assert.Equal(1, r["Left"]);
      }
   }
}
