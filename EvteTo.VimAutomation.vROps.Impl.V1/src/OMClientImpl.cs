using EvteTo.VimAutomation.vROps.Impl.V1.Service;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Interop.V1.Service;
using EvteTo.VimAutomation.vROps.Types.V1;

using System.Diagnostics;

namespace EvteTo.VimAutomation.vROps.Impl.V1
{
   /// <summary>
   /// Holds one instance of each service for the life of the client. The services receive this
   /// client and may reach their sibling services through it.
   /// </summary>
   internal class OMClientImpl
      :OMClient
   {
      #region Constructor(s)
      public OMClientImpl()
      {
         // The connection service is created first and without this client. Uid reads its
         // ConnectionId, so it must exist before anything asks for Uid.
         ConnectionService = new OMConnectionServiceImpl();
         // Passing this from the constructor hands out a client whose later services are not yet
         // assigned. For example, the adapter service would see OmAlertService as null if it read
         // it during its own construction.
         OmAdapterService = new OMAdapterServiceImpl(this);
         OmAlertService = new OMAlertServiceImpl(this);
         OmUserService = new OMUserServiceImpl(this);
         OmResourceService = new OMResourceServiceImpl(this);
         OmStatService = new OMStatServiceImpl(this);
         OmErrorService = new OMErrorServiceImpl(this);
      }
      #endregion

      /// <summary>
      /// Gets the connection service for the server interop. 
      /// </summary>
      internal OMConnectionServiceImpl ConnectionService { get; private set; }
      /// <summary>
      /// Explicit interface members expose the services under their interface types, while internal
      /// code keeps the concrete types.
      /// </summary>
      OMConnectionService OMClient.ConnectionService
      {
         [DebuggerStepThrough]
         get { return ConnectionService; }
      }

      #region vROps Services

      /// <summary>
      /// The adapter service interface for this client
      /// </summary>
      internal OMAdapterServiceImpl OmAdapterService { get; private set; }

      /// <summary>
      /// The alert service interface for this client
      /// </summary>
      internal OMAlertServiceImpl OmAlertService { get; private set; }

      OMAlertService OMClient.OmAlertService
      {
         [DebuggerStepThrough]
         get { return OmAlertService; }
      }

      /// <summary>
      /// The user service interface for this client
      /// </summary>
      internal OMUserServiceImpl OmUserService { get; private set; }

      OMUserService OMClient.OmUserService
      {
         [DebuggerStepThrough]
         get { return OmUserService; }
      }

      /// <summary>
      /// The resource service interface for this client
      /// </summary>
      internal OMResourceServiceImpl OmResourceService { get; private set; }

      OMResourceService OMClient.OmResourceService
      {
         [DebuggerStepThrough]
         get { return OmResourceService; }
      }

      /// <summary>
      /// The error service interface for this client
      /// </summary>
      internal OMErrorServiceImpl OmErrorService { get; private set; }

      OMErrorService OMClient.OmErrorService
      {
         [DebuggerStepThrough]
         get { return OmErrorService; }
      }
      /// <summary>
      /// The stat service interface for this client
      /// </summary>
      internal OMStatServiceImpl OmStatService { get; private set; }

      OMStatService OMClient.OmStatService
      {
         [DebuggerStepThrough]
         get { return OmStatService; }
      }

      #endregion

      #region OMServer implementation
      /// <summary>
      /// The client's identity is the connection id, so two clients sharing a connection id share a
      /// Uid.
      /// </summary>
      public string Uid { get { return ConnectionService.ConnectionId; } }

      /// <summary>
      /// RefCount is never changed inside this class, and its meaning depends on the code that sets
      /// it.
      /// </summary>
      public int RefCount { get; set; }
      #endregion
   }
}
