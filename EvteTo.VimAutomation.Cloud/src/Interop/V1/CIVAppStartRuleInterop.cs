using EvteTo.VimAutomation.Cloud.Types.V1;

namespace EvteTo.VimAutomation.Cloud.Interop.V1
{
   /// <summary>
   /// How one VM of a vApp is started and stopped with the vApp.
   /// </summary>
   public interface CIVAppStartRuleInterop : CIObjectInterop
   {
      /// <summary>
      /// The vApp the rule belongs to.
      /// </summary>
      CIVApp VApp { get; }

      /// <summary>
      /// The VM the rule is for.
      /// </summary>
      CIVM VM { get; }

      /// <summary>
      /// The name of the VM, by which the rule is found in the startup section of the vApp.
      /// </summary>
      string VMName { get; }
   }
}
