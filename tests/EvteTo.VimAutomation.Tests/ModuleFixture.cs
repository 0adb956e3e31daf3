using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Management.Automation;
using System.Management.Automation.Runspaces;

// The module's services are process-wide (one PowerShell session at a time in real use), so the
// test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace EvteTo.VimAutomation.Tests
{
   /// <summary>
   /// Runs PowerShell with the module imported from the build's module folder, as the start command does.
   /// </summary>
   public static class ModuleHost
   {
      public static string ModuleFolder
      {
         get
         {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "EvteTo.VimAutomation.sln")))
            {
               dir = Path.GetDirectoryName(dir);
            }
            return Path.Combine(dir, "out", "EvteTo.VimAutomation");
         }
      }

      public static Collection<PSObject> Run(string script, out PowerShell shell)
      {
         var iss = InitialSessionState.CreateDefault2();
         shell = PowerShell.Create(iss);
         // Each test is a new session: the connections that earlier tests left in the process are forgotten.
         shell.AddScript("Import-Module '" + Path.Combine(ModuleFolder, "EvteTo.VimAutomation.psd1") + "' -ErrorAction Stop; " +
            "$connections = [EvteTo.VimAutomation.Sdk.Interop.V1.CoreServiceFactory]::CoreService.ConnectionService; " +
            "@($connections.ConnectionList) | ForEach-Object { $connections.UnregisterConnection($_.Uid) }").Invoke();
         shell.Commands.Clear();
         return shell.AddScript(script).Invoke();
      }
   }
}
