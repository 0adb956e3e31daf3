namespace EvteTo.VimAutomation.Cis.Core.Types.V1
{
   public static class DnKeyListCis
   {
      /// <summary>
      /// DN Key List for CisServer objects
      /// </summary>
      public const string CisServer = "CisServer";
      /// <summary>
      /// These strings act as list keys, so renaming one breaks any lookup that uses the old text.
      /// </summary>
      public const string CisService = "CisService";
      public const string CisResource = "CisResource";
   }
}
