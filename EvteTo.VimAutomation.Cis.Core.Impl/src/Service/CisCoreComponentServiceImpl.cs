using EvteTo.VimAutomation.Cis.Core.Interop.V1;

namespace EvteTo.VimAutomation.Cis.Core.Impl.V1.Service
{
   /// <summary>
   /// The service of the CIS component. CisServiceFactory creates the one instance, which owns the
   /// single client manager.
   /// </summary>
   public class CisCoreComponentServiceImpl : CisCoreComponentServiceInterop
   {
      private readonly CisClientManager _clientManager;

      public CisCoreComponentServiceImpl()
      {
         _clientManager = new CisClientManagerImpl();
      }

      public CisClientManager ClientManager
      {
         get { return _clientManager; }
      }

      public string Name
      {
         // The service is registered and looked up by this fixed name.
         get { return "CisCoreComponentService"; }
      }
   }
}
