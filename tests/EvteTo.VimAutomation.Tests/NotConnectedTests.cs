/*
 * Runs cmdlets in a fresh session with no server connected and checks the single error that each
 * cmdlet reports.
 */
using System.Linq;
using System.Management.Automation;
using Xunit;

namespace EvteTo.VimAutomation.Tests
{
   /// <summary>
   /// Cmdlets run with no server connected.
   /// </summary>
   public class NotConnectedTests
   {
      [Fact]
      public void ServerCmdletWithoutConnectionReportsNotConnected()
      {
         PowerShell shell;
         ModuleHost.Run("Get-LicenseDataManager", out shell);
         var error = Assert.Single(shell.Streams.Error);
         Assert.Contains("not currently connected", error.ToString());
      }

      [Fact]
      public void DisconnectWithoutConnectionReportsItsOwnError()
      {
         PowerShell shell;
         ModuleHost.Run("Disconnect-PIServer -Confirm:$false", out shell);
         var error = Assert.Single(shell.Streams.Error);
         // ErrorId is read by reflection, so the test needs no compile-time reference to the
         // exception type.
         Assert.Equal("DisconnectPIServer_NotConnectedError", error.Exception.GetType().GetProperty("ErrorId").GetValue(error.Exception));
         Assert.Equal("You are not connected.", error.Exception.Message);
      }
   }
}
