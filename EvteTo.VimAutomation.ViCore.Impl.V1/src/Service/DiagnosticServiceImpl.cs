using EvteTo.VimAutomation.ViCore.Interop.V1.Service;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// The diagnostic service of the module.
   /// </summary>
   public class DiagnosticServiceImpl : DiagnosticService
   {
   }
}
