using System;
using System.Management.Automation;

namespace EvteTo.VimAutomation.Sdk.Impl
{
   /// <summary>
   /// Starts the components when PowerShell imports the module, and stops them when it removes
   /// it.
   /// </summary>
   public class ModuleInitializer : IModuleAssemblyInitializer, IModuleAssemblyCleanup
   {
      public void OnImport()
      {
         AppDomain.CurrentDomain.AssemblyResolve -= ComponentManager.ResolveFromModuleDirectory;
         AppDomain.CurrentDomain.AssemblyResolve += ComponentManager.ResolveFromModuleDirectory;
         ComponentManager.Start();
      }

      public void OnRemove(PSModuleInfo psModuleInfo)
      {
         ComponentManager.Stop();
      }
   }
}
