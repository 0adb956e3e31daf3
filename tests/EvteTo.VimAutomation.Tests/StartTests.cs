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
      }
   }
}
