using EvteTo.VimAutomation.Sdk.Interop.V1.Task;

namespace EvteTo.VimAutomation.Cloud.Interop.V1.Task
{
   /// <summary>
   /// The names of the cmdlet tasks of the cloud component. A task started by a cmdlet carries its
   /// name, so that the result of the server task can be converted for that cmdlet.
   /// </summary>
   public static class CmdletTaskNameListCi
   {
      public static readonly CmdletTaskName NEW_CIVAPP = new CmdletTaskName("NewCIVApp");
      public static readonly CmdletTaskName SET_CIVAPP = new CmdletTaskName("SetCIVApp");
   }
}
