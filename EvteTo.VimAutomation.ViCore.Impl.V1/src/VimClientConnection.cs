using System;
using EvteTo.VimAutomation.ViCore.Impl.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Certificate;

namespace EvteTo.VimAutomation.ViCore.Impl.V1
{
   /// <summary>
   /// The session of a client on its server: logs in through the binding client of the
   /// connectivity service, keeps the current user session and tells whether it is still alive.
   /// </summary>
   public class VimClientConnection
   {
      public enum ConnectionState
      {
         Disconnected,
         Connected
      }

      private readonly string _serviceInstanceName;
      private readonly VimClient _client;

      public VimClientConnection(string serviceInstanceName, VimClient client)
      {
         _serviceInstanceName = serviceInstanceName;
         _client = client;
         State = ConnectionState.Disconnected;
      }

      public ConnectionState State { get; private set; }

      public UserSession CurrentSession { get; private set; }

      private EvteTo.Vim.VimClient ViNetClient
      {
         get { return ((ConnectivityServiceImpl)_client.ConnectivityService).ViNetClient; }
      }

      /// <summary>
      /// Logs in with a user name and password; username receives the name the server reports.
      /// </summary>
      public void Connect(string serviceUrl, ref string username, string password,
         IViServerCertificateValidationManager certificateValidationCallback)
      {
         EvteTo.Vim.VimClient vimClient = ViNetClient;
         EvteTo.Vim.ServiceContent content = vimClient.Connect(serviceUrl);
         EvteTo.Vim.UserSession session =
            new EvteTo.Vim.SessionManager(vimClient, content.SessionManager).Login(username, password, null);
         SetSession(session);
         username = session.UserName;
      }

      /// <summary>
      /// Windows integrated login; the binding offers no SSPI exchange, so it is refused.
      /// </summary>
      public void ConnectSspi(string serviceUrl, IViServerCertificateValidationManager certificateValidationCallback,
         out string userName, out string domain)
      {
         throw new NotSupportedException("SSPI login is not supported by the connection to " + serviceUrl + ".");
      }

      /// <summary>
      /// Joins an existing session of the server by its SOAP session id.
      /// </summary>
      public void LoadSession(string serviceUrl, string soapSessionId,
         IViServerCertificateValidationManager certificateValidationCallback)
      {
         EvteTo.Vim.VimClient vimClient = ViNetClient;
         vimClient.LoadSession(serviceUrl, soapSessionId);
         EvteTo.Vim.UserSession session = ReadCurrentSession(vimClient);
         if (session == null)
         {
            throw new InvalidOperationException("The session " + soapSessionId + " is not valid on " + serviceUrl + ".");
         }
         SetSession(session);
      }

      /// <summary>
      /// Ends the session on the server.
      /// </summary>
      public void Disconnect()
      {
         try
         {
            ViNetClient.Disconnect();
         }
         finally
         {
            State = ConnectionState.Disconnected;
            CurrentSession = null;
         }
      }

      /// <summary>
      /// Asks the server whether the session still exists; a session that ended, or a server that
      /// cannot be reached, leaves the connection disconnected.
      /// </summary>
      public void RefreshConnectionStatus()
      {
         if (State != ConnectionState.Connected)
         {
            return;
         }
         EvteTo.Vim.UserSession session;
         try
         {
            session = ReadCurrentSession(ViNetClient);
         }
         catch (Exception)
         {
            session = null;
         }
         if (session == null)
         {
            State = ConnectionState.Disconnected;
            CurrentSession = null;
         }
      }

      private static EvteTo.Vim.UserSession ReadCurrentSession(EvteTo.Vim.VimClient vimClient)
      {
         var sessionManager = new EvteTo.Vim.SessionManager(vimClient, vimClient.ServiceContent.SessionManager);
         sessionManager.UpdateViewData("currentSession");
         return sessionManager.CurrentSession;
      }

      private void SetSession(EvteTo.Vim.UserSession session)
      {
         // The server's default locale is "en" when the session names none.
         string locale = string.IsNullOrEmpty(session.Locale) ? "en" : session.Locale;
         CurrentSession = new UserSessionImpl(session.FullName, session.Key, session.LastActiveTime, locale,
            session.LoginTime, locale, session.UserName, session.Key);
         State = ConnectionState.Connected;
      }
   }
}
