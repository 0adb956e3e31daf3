using System.Linq;
using EvteTo.Vim;
using EvteTo.VimAutomation.ViCore.Types.V1;
using OSType = EvteTo.VimAutomation.ViCore.Types.V1.OSCustomization.OSType;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// Builds the guest command lines that run a script: the shell of the script type, the
   /// script text and the file that receives the output.
   /// </summary>
   public static class RunScriptInGuestHelper
   {
      /// <summary>
      /// The command that runs a script file already in the guest with its arguments, and the
      /// shell it runs in: PowerShell for .ps1, Bat for .bat and .cmd on Windows, Bash on Linux.
      /// </summary>
      public static void GetCommandForScriptFileExecution(string scriptPathInGuest, string[] scriptParamList, OSType osType,
         out string commandToRun, out ScriptType scriptType)
      {
         string arguments = string.Concat((scriptParamList ?? new string[0]).Select(p => " \"" + p + "\""));
         if (osType == OSType.Linux)
         {
            scriptType = ScriptType.Bash;
            commandToRun = "bash \"" + scriptPathInGuest + "\"" + arguments;
         }
         else if (scriptPathInGuest.EndsWith(".ps1", System.StringComparison.OrdinalIgnoreCase))
         {
            scriptType = ScriptType.PowerShell;
            commandToRun = "& \"" + scriptPathInGuest + "\"" + arguments;
         }
         else
         {
            scriptType = ScriptType.Bat;
            commandToRun = "\"" + scriptPathInGuest + "\"" + arguments;
         }
      }

      /// <summary>
      /// The program that runs the script text in the shell of its type, with its standard
      /// output and error written to outputPath.
      /// </summary>
      public static GuestProgramSpec GetProgramSpec(string scriptText, ScriptType scriptType, string outputPath)
      {
         string redirect = " > \"" + outputPath + "\" 2>&1";
         switch (scriptType)
         {
            case ScriptType.Bash:
               return new GuestProgramSpec { ProgramPath = "/bin/bash", Arguments = "-c \"" + scriptText.Replace("\"", "\\\"") + "\"" + redirect };
            case ScriptType.PowerShell:
               return new GuestProgramSpec { ProgramPath = "powershell.exe", Arguments = "-NonInteractive -Command \"" + scriptText.Replace("\"", "\\\"") + "\"" + redirect };
            default:
               return new GuestProgramSpec { ProgramPath = "cmd.exe", Arguments = "/C \"" + scriptText + "\"" + redirect };
         }
      }
   }
}
