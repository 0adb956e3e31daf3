/*
 * Checks the license data manager that Get-LicenseDataManager returns after the connect built by
 * VIServerTests.Connect. Start prefixes every script with that connect, with $ldm, and with a
 * MoRef helper that builds a ManagedObjectReference from a type and a value. Run unwraps each
 * output to its base object, so the asserts compare plain numbers and strings.
 */
using System.Linq;
using System.Management.Automation;
using Xunit;

namespace EvteTo.VimAutomation.Tests
{
   /// <summary>
   /// The license data jobs after Connect-VIServer to the VI server stand-in, whose sample has
   /// license data on the root folder (group-d1), cluster domain-c8 (with host host-12) and host host-14. Each test
   /// connects to its own stand-in.
   /// </summary>
   public class LicenseTests
   {
      private static string Start()
      {
         // MoRef lets a script name an entity as (MoRef HostSystem host-14) instead of building
         // the reference field by field.
         return VIServerTests.Connect() + "$ldm = Get-LicenseDataManager; " +
            "function MoRef($type, $value) { $r = New-Object EvteTo.Vim.ManagedObjectReference; $r.Type = $type; $r.Value = $value; $r }; ";
      }

      private static object[] Run(string script)
      {
         PowerShell shell;
         var result = ModuleHost.Run(Start() + script, out shell);
         Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error));
         // Null outputs stay null in the array instead of throwing.
         return result.Select(r => r?.BaseObject).ToArray();
      }

      [Fact]
      public void QueryGivesEntityAssociatedAndEffectiveData()
      {
         var result = Run(
            "$ldm.QueryEntityLicenseData().Count; " +
            "$ldm.QueryAssociatedLicenseData((MoRef HostSystem host-14)).LicenseKeys[0].LicenseKey; " +
            "($ldm.QueryEffectiveLicenseData((MoRef HostSystem host-12)).LicenseKeys | % TypeId | Sort-Object) -join ','");
         Assert.Equal(3, result[0]);
         Assert.Equal("H2A3B-4C5D6-E7F8G-9H0J1-K2L3M", result[1]);
         Assert.Equal("host,server,storage", result[2]);
      }

      [Fact]
      public void UpdateThenApplyShowsTheChange()
      {
         var result = Run(
            "$key = New-Object EvteTo.VimAutomation.License.Types.LicenseKeyEntry -Property @{ TypeId = 'host'; LicenseKey = 'NEW00-11111-22222-33333-44444' }; " +
            "$data = New-Object EvteTo.VimAutomation.License.Types.LicenseData -Property @{ LicenseKeys = @($key) }; " +
            "$ldm.UpdateAssociatedLicenseData((MoRef HostSystem host-14), $data); " +
            "$ldm.QueryAssociatedLicenseData((MoRef HostSystem host-14)).LicenseKeys[0].LicenseKey; " +
            "$ldm.ApplyAssociatedLicenseData((MoRef HostSystem host-14)); $ldm.QueryEntityLicenseData().Count");
         Assert.Equal("NEW00-11111-22222-33333-44444", result[0]);
         // The update is visible before Apply is called, and after Apply the number of entities
         // with data is still three.
         Assert.Equal(3, result[1]);
      }

      [Fact]
      public void UnknownEntityGivesTheImplementationsError()
      {
         PowerShell shell;
         ModuleHost.Run(Start() + "$ldm.QueryAssociatedLicenseData((MoRef HostSystem host-999))", out shell);
         // The error text is matched by substring, and the script must write exactly one error.
         Assert.Contains("HostSystem-host-999 has already been deleted", Assert.Single(shell.Streams.Error).ToString());
      }
   }
}
