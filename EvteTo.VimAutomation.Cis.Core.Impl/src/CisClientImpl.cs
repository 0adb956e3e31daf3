using System.Diagnostics;
using EvteTo.VimAutomation.Cis.Core.Impl.V1.Service;
using EvteTo.VimAutomation.Cis.Core.Interop.V1;
using EvteTo.VimAutomation.Cis.Core.Interop.V1.Service;

namespace EvteTo.VimAutomation.Cis.Core.Impl.V1
{
   /// <summary>
   /// One CIS session and its core service for the life of the client.
   /// </summary>
   internal class CisClientImpl : CisClient
   {
      public CisClientImpl()
      {
         ConnectionService = new CisConnectionServiceImpl();
         CoreService = new CisCoreServiceImpl(ConnectionService);
      }

      internal CisConnectionServiceImpl ConnectionService { get; private set; }

      CisConnectionService CisClient.ConnectionService
      {
         [DebuggerStepThrough]
         get { return ConnectionService; }
      }

      public CisCoreService CoreService { get; private set; }

      /// <summary>
      /// The connection id of the session, so two clients of the same user on the same server
      /// share a Uid.
      /// </summary>
      public string Uid
      {
         get { return ConnectionService.ConnectionId; }
      }

      public int RefCount { get; set; }
   }
}
