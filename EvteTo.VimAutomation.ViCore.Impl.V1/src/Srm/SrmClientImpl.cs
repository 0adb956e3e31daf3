/*
 * Wraps an SrmClient together with the logged-in user name and connection id, all fixed at
 * construction and read-only afterwards. The constructor builds one SrmConnectivityServiceImpl
 * over this instance, and that single object is handed out both through the public typed property
 * and through the SrmClientInterop interface.
 */
using EvteTo.Vim;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Srm;
using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
using System.Security;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Srm
{  
   using System.Diagnostics;


/// <summary>
   /// SRM client implementation.
   /// </summary>
   internal class SrmClientImpl : SrmClientInterop
   {
      readonly SrmClient _client;
      readonly string _loggedInUser;
      readonly string _connectionId;

      readonly SrmConnectivityServiceImpl _connectivityService;

      internal SrmClient SrmClient
      {
         [DebuggerStepThrough]
         get
         {
            return _client;
         }
      }
      /// <summary>
      /// Constructor.
      /// </summary>
      public SrmClientImpl(SrmClient client, string loggedInUser, string connectionId)
      {
         _client = client;
         _loggedInUser = loggedInUser;
         _connectionId = connectionId;

         // Created last and given this instance, so the client, user and connection id fields are
         // already assigned when the service is constructed.
         _connectivityService = new SrmConnectivityServiceImpl(this);
      }

      public SrmConnectivityServiceImpl ConnectivityService
      {
         [DebuggerStepThrough]
         get
         {
            return _connectivityService;
         }
      }

      /// <summary>
      /// Explicit interface implementation that returns the same object as the public property,
      /// only typed as the interface.
      /// </summary>
      SrmConnectivityService SrmClientInterop.ConnectivityService
      {
         [DebuggerStepThrough]
         get
         {
            return _connectivityService;
         }
      }

      public string ConnectionId
      {
         [DebuggerStepThrough]
         get
         {
            return _connectionId;
         }
      }

      public string LoggedInUser
      {
         [DebuggerStepThrough]
         get
         {
            return _loggedInUser;
         }
      }
   }
}
