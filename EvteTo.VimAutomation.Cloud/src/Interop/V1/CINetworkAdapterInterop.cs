using EvteTo.VimAutomation.Cloud.Types.V1;

namespace EvteTo.VimAutomation.Cloud.Interop.V1
{
   /// <summary>
   /// A network adapter of a VM of a vApp.
   /// </summary>
   public interface CINetworkAdapterInterop : CIObjectInterop
   {
      /// <summary>
      /// The VM the adapter belongs to.
      /// </summary>
      CIVM VM { get; }

      /// <summary>
      /// The index of the adapter in the VM.
      /// </summary>
      int Index { get; }

      IPAddressAllocationMode IPAddressAllocationMode { get; }
   }
}
