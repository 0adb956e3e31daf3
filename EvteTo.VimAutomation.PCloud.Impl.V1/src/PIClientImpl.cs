using System.Diagnostics;
using EvteTo.VimAutomation.PCloud.Impl.V1.Service;
using EvteTo.VimAutomation.PCloud.Interop;
using EvteTo.VimAutomation.PCloud.Interop.V1;
using EvteTo.VimAutomation.PCloud.Interop.V1.Service;

namespace EvteTo.VimAutomation.PCloud.Impl.V1
{
   /// <summary>
   /// One PI connection and one instance of each service for the life of the client.
   /// </summary>
   internal class PIClientImpl : PIClient
   {
      #region Constructors
      /// <summary>
      /// Creates a client that is not connected yet.
      /// </summary>
      /// <param name="connectionId">PI connection id</param>
      /// <param name="onDemand">True for an on-demand account, false for a subscription one</param>
      public PIClientImpl(string connectionId, bool onDemand)
      {
         ConnectionId = connectionId;
         OnDemand = onDemand;
         ConnectivityService = new PIConnectivityServiceImpl(this);
         BillingService = new BillingServiceImpl(this);
         PIInstanceService = new PIInstanceServiceImpl(this);
         DatacenterService = new DatacenterServiceImpl(this);
      }
      #endregion

      #region Properties
      public string ConnectionId { get; private set; }

      /// <summary>
      /// True when the session was opened on an on-demand account.
      /// </summary>
      internal bool OnDemand { get; private set; }

      public int RefCount { get; set; }

      /// <summary>
      /// Gets the connectivity service, which holds the REST client of the session.
      /// </summary>
      internal PIConnectivityServiceImpl ConnectivityService { get; private set; }

      PIConnectivityService PIClient.ConnectivityService
      {
         [DebuggerStepThrough]
         get { return ConnectivityService; }
      }

      internal BillingService BillingService { get; private set; }

      public PIInstanceService PIInstanceService { get; private set; }

      public DatacenterService DatacenterService { get; private set; }
      #endregion
   }
}
