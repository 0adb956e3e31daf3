using EvteTo.VimAutomation.Cloud.Views;
using EvteTo.VimAutomation.ViCore.Interop.V1;

namespace EvteTo.VimAutomation.Cloud.Interop.V1.Service
{
   /// <summary>
   /// The provider extension of the server: the VI servers registered with it.
   /// </summary>
   public interface ExtensionService
   {
      /// <summary>
      /// The registered VI server that the object's connection is made to, matched by the
      /// instance UUID of that connection; throws when none matches.
      /// </summary>
      VimServer GetVimServerByVIObjectInterop(VIObjectInterop viObject);
   }
}
