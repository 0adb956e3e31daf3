/*
 * Keeps the client that the service's members use for all their server calls.
 */
namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class SystemManagementServiceImpl
   {
      private readonly EvteTo.VimAutomation.ViCore.Impl.V1.VimClient _client;

      public SystemManagementServiceImpl(EvteTo.VimAutomation.ViCore.Impl.V1.VimClient client)
      {
         _client = client;
      }
   }
}
