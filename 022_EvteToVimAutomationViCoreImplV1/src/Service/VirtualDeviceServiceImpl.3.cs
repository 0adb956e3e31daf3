namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class VirtualDeviceServiceImpl
   {
      private readonly EvteTo.VimAutomation.ViCore.Impl.V1.VimClient _client;

      public VirtualDeviceServiceImpl(EvteTo.VimAutomation.ViCore.Impl.V1.VimClient client)
      {
         _client = client;
      }
   }
}
