namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
   /// <summary>
   /// Base of the services of a cloud client: each works for one client (one connection).
   /// </summary>
   internal abstract class BaseServiceImpl
   {
      protected BaseServiceImpl(CIClientImpl client)
      {
         Client = client;
      }

      /// <summary>
      /// The client (connection) the service works for.
      /// </summary>
      public CIClientImpl Client { get; private set; }

      /// <summary>
      /// True when the user of the connection administers the provider side.
      /// </summary>
      protected bool IsSysAdmin
      {
         get { return Client.ConnectivityService.IsSysAdmin(); }
      }
   }
}
