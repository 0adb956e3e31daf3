namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class VmGuestServiceImpl
   {
      private readonly EvteTo.VimAutomation.ViCore.Impl.V1.VimClient _client;

      public VmGuestServiceImpl(EvteTo.VimAutomation.ViCore.Impl.V1.VimClient client)
      {
         _client = client;
      }
   }
}
