/*
 * Keeps the state of one connection to an OM server over HTTPS and opens it in one of two ways: by
 * acquiring a token with a user name and password, or by adopting a given token and proving it
 * with one version call. Both connects build a fresh ViewClient, make a blocking call on it, and
 * only on success hand it to SetConnected, which records the server, port, token, user and
 * connection id. Failures of the server calls pass through ConvertConnectException. Disconnect
 * clears the flag before releasing the token and clears the token afterwards.
 */
using System;
using System.Net.Security;
using System.Security;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.vROps.Impl.Resources;
using EvteTo.VimAutomation.vROps.Interop.V1.Service;
using EvteTo.VimAutomation.vROps.Types.V1;
using EvteTo.VimAutomation.VROps.Views;
using ErrorCategory = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory;
using VimExceptionSeverity = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimExceptionSeverity;

namespace EvteTo.VimAutomation.vROps.Impl.V1.Service
{
   /// <summary>
   /// The session of one client with its server at https://server:port/. A login acquires a token
   /// (POST api/auth/token/acquire) that is then sent with every request and is the session
   /// secret; a connect with a secret reuses the token and checks it with one call
   /// (GET api/versions/current). Disconnect releases the token.
   /// </summary>
   internal class OMConnectionServiceImpl : OMConnectionService
   {
      /// <summary>
      /// Set only by SetConnected; null until the first connect, so an earlier session error names
      /// no server.
      /// </summary>
      private string _server;

      /// <summary>
      /// Null until a connect succeeds.
      /// </summary>
      internal ViewClient ViewClient { get; private set; }

      public bool IsConnected { get; private set; }

      public string ConnectionId { get; private set; }

      public Uri ServiceUri { get; private set; }

      public int Port { get; private set; }

      public string SessionId { get; private set; }

      public string User { get; private set; }

      public string AuthSource { get; private set; }

      public void AssertConnected()
      {
         // Throws unless a connect has succeeded and no Disconnect has run since.
         if (!IsConnected)
         {
            throw new OMException(
               "OM_ConnectivityServiceImpl_ServerSessionError",
               ErrorCategory.ConnectionError,
               string.Format(Strings.OM_ConnectivityServiceImpl_ServerSessionError, _server),
               VimExceptionSeverity.Error);
         }
      }

      public void Connect(string server, int port, string username, SecureString password, string authSource,
         RemoteCertificateValidationCallback certificateValidationCallback)
      {
         // Built outside the try, so an empty server throws ArgumentNullException directly instead
         // of an OMException.
         var viewClient = CreateViewClient(server, port, certificateValidationCallback);

         AuthToken token;
         try
         {
            // GetAwaiter().GetResult() blocks until the token arrives and rethrows the call's own
            // exception rather than an AggregateException.
            token = viewClient.ServerApi.AcquireTokenAsync(new UsernamePassword
               {
                  Username = username,
                  Password = password == null ? null : password.ConvertSecureStringToString(),
                  AuthSource = string.IsNullOrEmpty(authSource) ? null : authSource
               }).GetAwaiter().GetResult();
         }
         catch (Exception ex)
         {
            throw ConvertConnectException(server, ex);
         }

         // Stored only after the acquire call, so that request went out without an Authorization
         // header; every later request carries the token.
         viewClient.Token = token.Token;
         SetConnected(server, port, viewClient, token.Token, username, authSource,
            OMClientManagerImpl.GetClientConnectionId(server, username, authSource, port));
      }

      /// <summary>
      /// Reuses an existing token as the session secret, so no user name or password is needed.
      /// </summary>
      public void Connect(string server, int port, string sessionId,
         RemoteCertificateValidationCallback certificateValidationCallback)
      {
         var viewClient = CreateViewClient(server, port, certificateValidationCallback);
         // Set before the check so the version call is made under this token.
         viewClient.Token = sessionId;

         try
         {
            // Any call fails for an unknown or expired token.
            viewClient.ServerApi.GetApiCurrentVersionsAsync().GetAwaiter().GetResult();
         }
         catch (Exception ex)
         {
            throw ConvertConnectException(server, ex);
         }

         // The user behind a secret is not known, so the connection gets an id of its own.
         SetConnected(server, port, viewClient, sessionId, null, null,
            OMClientManagerImpl.GenerateClientGuidConnectionId(server, Guid.NewGuid(), port));
      }

      /// <summary>
      /// The connection counts as closed even when releasing the token fails; that failure is
      /// thrown.
      /// </summary>
      public void Disconnect()
      {
         if (!IsConnected)
         {
            return;
         }

         // Cleared before the release, so a failed release still leaves the connection closed and
         // a second Disconnect returns at once.
         IsConnected = false;
         try
         {
            ViewClient.ServerApi.ReleaseTokenAsync().GetAwaiter().GetResult();
         }
         catch (Exception ex)
         {
            throw ConvertConnectException(_server, ex);
         }
         finally
         {
            // Runs whether the release succeeds or throws, so later requests through this client
            // carry no token.
            ViewClient.Token = null;
         }
      }

      private static ViewClient CreateViewClient(string server, int port,
         RemoteCertificateValidationCallback certificateValidationCallback)
      {
         if (string.IsNullOrEmpty(server))
         {
            throw new ArgumentNullException("server");
         }

         var serviceUri = new UriBuilder(Uri.UriSchemeHttps, server, port, "/").Uri;
         return new ViewClient(serviceUri, certificateValidationCallback);
      }

      private void SetConnected(string server, int port, ViewClient viewClient, string sessionId, string user,
         string authSource, string connectionId)
      {
         _server = server;
         ViewClient = viewClient;
         ServiceUri = new UriBuilder(Uri.UriSchemeHttps, server, port, "/").Uri;
         Port = port;
         SessionId = sessionId;
         User = user;
         AuthSource = authSource;
         ConnectionId = connectionId;
         // Set last, after every other field is recorded.
         IsConnected = true;
      }

      private OMException ConvertConnectException(string server, Exception ex)
      {
         // On a failed connect, ConnectionId still holds whatever the last successful SetConnected
         // stored, or null if none.
         var viewException = ex as ViewException;
         if (viewException != null)
         {
            return Util.ExceptionHelper.ConvertViewException("OM_ConnectivityServiceImpl_ServerSessionError",
               viewException, ConnectionId);
         }

         // Any non-view failure becomes the inner exception of a generic session error naming the
         // server passed in.
         return new OMException(
            "OM_ConnectivityServiceImpl_ServerSessionError",
            ErrorCategory.ConnectionError,
            string.Format(Strings.OM_ConnectivityServiceImpl_ServerSessionError, server),
            VimExceptionSeverity.Error,
            targetObj: null,
            innerEx: ex);
      }
   }
}
