using System.Linq;
using System.Management.Automation;
using Xunit;

namespace EvteTo.VimAutomation.Tests
{
   public class StartTests
   {
      [Fact]
      public void ModuleImportsWithoutErrors()
      {
         PowerShell shell;
         var modules = ModuleHost.Run("Get-Module EvteTo.VimAutomation", out shell);
         Assert.False(shell.HadErrors, string.Join("\n", shell.Streams.Error.Select(e => e.ToString())));
         Assert.Single(modules);
         // the cmdlets of the command assemblies present are exported by the module
         Assert.Contains(ModuleHost.Run("(Get-Command -Module EvteTo.VimAutomation).Name", out shell),
            name => name.ToString() == "New-VDSwitch");
         // the ViCore component was started at import: it gave the ViCore service its task provider
         Assert.Equal(true, Assert.Single(ModuleHost.Run("$null -ne [EvteTo.VimAutomation.ViCore.Interop.V1.ViCoreServiceFactory]::ViCoreService.TaskProvider", out shell)).BaseObject);
      }
   }
}
