namespace EvteTo.VimAutomation.Cis.Core.Types.V1 {
   using Sdk.Types.V1;

   public interface CisServer : VIConnection, CisExtensionData {
      /// <summary>
      /// Ref. count by CIS cmdlets
      /// </summary>
      int RefCount { get; }

      /// <summary>
      /// Port is nullable, so null means no explicit port was set.
      /// </summary>
      int? Port { get; }
   }
}
