namespace EvteTo.VimAutomation.PCloud.Commands
{
   /// <summary>
   /// The nouns of the PI server cmdlets.
   /// </summary>
   internal static class CmdletNouns
   {
      public const string PIServer = "PIServer";
      public const string PIComputeInstance = "PIComputeInstance";
      public const string PIDatacenter = "PIDatacenter";
   }
}
