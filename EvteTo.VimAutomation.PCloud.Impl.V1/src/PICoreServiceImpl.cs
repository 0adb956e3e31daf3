using EvteTo.VimAutomation.PCloud.Interop.V1;

namespace EvteTo.VimAutomation.PCloud.Impl.V1
{
   /// <summary>
   /// The service of the PI component. PIServiceFactory creates the one instance, which owns the
   /// single client manager.
   /// </summary>
   public class PICoreServiceImpl : PICoreServiceInterop
   {
      private readonly PIClientManager _clientManager;

      public PICoreServiceImpl()
      {
         _clientManager = new PIClientManagerImpl();
      }

      public PIClientManager ClientManager
      {
         get { return _clientManager; }
      }

      public string Name
      {
         // The service is registered and looked up by this fixed name.
         get { return "PICoreService"; }
      }
   }
}
