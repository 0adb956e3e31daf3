using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// The result of a script run in a guest: the virtual machine, the exit code of the process
   /// and what the script wrote.
   /// </summary>
   public class VMScriptResultImpl
   {
      public VMScriptResultImpl(VirtualMachineInterop vm, int exitCode, string scriptOutput)
      {
         VM = vm;
         ExitCode = exitCode;
         ScriptOutput = scriptOutput;
      }

      public VirtualMachineInterop VM { get; private set; }

      public int ExitCode { get; private set; }

      public string ScriptOutput { get; private set; }
   }
}
