namespace EvteTo.VimAutomation.Cis.Core.Types.V1
{
   using System.Management.Automation;

   /// <summary>
   /// Both properties expose the raw server-side objects as PSObject, so their shape depends on the
   /// server rather than on a compiled type.
   /// </summary>
   public interface CisExtensionData
   {
      /// <summary>
      /// CIS extension object that represents a CIS resource (e.g. CIS server)
      /// </summary>
      PSObject CisResource { get; }

      /// <summary>
      /// CIS object that represents the state of a CIS resource (e.g. CIS server)
      /// </summary>
      PSObject CisResourceState { get; }
   }
}
