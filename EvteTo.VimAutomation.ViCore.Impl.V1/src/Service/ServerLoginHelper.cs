/*
 * Connects a VIAutomation client to a server, choosing how to authenticate from what the caller
 * supplied. DoLogin first creates a fresh client by reflection for the requested API version. It
 * then uses a session ID or an explicit password if given; with neither, it tries the credential
 * store, then SSPI, then a credential prompt callback, in that order. Each path looks for an
 * already registered client in the ClientManager, by connection ID or by server, port and SSPI
 * type. If that client is still connected, it is returned instead of logging in again, with
 * RefCount optionally incremented under a lock on the client. wasReused tells the caller whether
 * the returned object is that shared client or the fresh one.
 */
using System;
using System.Linq;
using System.Security;
using System.Runtime.CompilerServices;

using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.ViCore.Impl.V1;
using EvteTo.VimAutomation.ViCore.Impl.Resources;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.Logging.SoapInterceptor;
using EvteTo.VimAutomation.ViCore.Interop.V1.Certificate;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// Internal helper class used for simplifying the login logic.
   /// </summary>
   internal static class ServerLoginHelper
   {
      public static VIAutomation DoLogin(float apiVersion, string serverAddress, int? port, string protocol,
         ref string user, ref string password, string sessionId, bool incrementConnectionRefCount,
         IViServerCertificateValidationManager certificateValidator, out bool wasReused, CredentialPromptCallback credentialPromptCallback)
      {
         // The fresh client is created before any path runs and is only dropped when a path swaps
         // in an existing client.
         VIAutomation client = NewClient(apiVersion);
         wasReused = false;

         // Logging starts before any login attempt; DoLoginUseUserPass reads this log back on
         // failure to emit debug output.
         LoggingHelper.StartLogging();

         // An explicit port wins; otherwise the default port for the protocol is used.
         int portNum = (port != null) ? (int)port : ClientManagerImpl.GetDefaultProtocolPort(protocol);

         // A non-empty session ID takes precedence, and user and password are then ignored.
         if (!string.IsNullOrEmpty(sessionId))
         {
            client = DoLoginUseSessionId(protocol, sessionId, client, serverAddress, portNum, incrementConnectionRefCount, certificateValidator, out wasReused);
         }
         else if (password != null) // user/pass login
         {
            client = DoLoginUseUserPass(protocol, serverAddress, portNum, client, incrementConnectionRefCount, password, user, certificateValidator, out wasReused);
         }
         else // creds not specified
         {
            //try Use Credential Store
            bool succArgs = false;
            // Exceptions other than ViServerConnectionException are swallowed here so the
            // fallbacks below can run. Examples are the InvalidOperationException thrown when
            // appdata is unset, or a ViError from the store lookup.
            try
            {
               DoLoginUseCredentialStore(ref client, serverAddress, portNum, user, protocol,
                  incrementConnectionRefCount, certificateValidator, out wasReused);
               succArgs = true;
            }
            catch (Exception ex)
            {
               if (ex is ViServerConnectionException)
               {
                  throw;
               }
            }
            // SSPI is tried only when no user name was given; with a user name, the fallback goes
            // straight to the prompt.
            if (!succArgs && user == null) // try SSPI
            {
               try
               {
                  ExceptionHelper.WriteVerbose(
                     "ViCore_ServerLoginHelper_DoLogin_Sspi_Started",
                     Strings.ViCore_ServerLoginHelper_Sspi_Started);

                  client = DoLoginUseSspi(protocol, client, serverAddress, portNum, incrementConnectionRefCount, certificateValidator, out wasReused);

                  ExceptionHelper.WriteVerbose(
                     "ViCore_ServerLoginHelper_DoLogin_Sspi_Succeeded",
                     Strings.ViCore_ServerLoginHelper_Sspi_Succeeded_Message);

                  succArgs = true;
               }
               catch (VimException ex)
               {
                  ExceptionHelper.WriteVerbose(
                     "ViCore_ServerLoginHelper_DoLogin_Sspi_Failed",
                     Strings.ViCore_ServerLoginHelper_Sspi_Failed_Message);

                  // Other VimException types are swallowed so the prompt can still be tried;
                  // exceptions that are not VimException propagate.
                  if (ex is ViServerConnectionException)
                  {
                     throw;
                  }
               }
            }

            if (!succArgs && credentialPromptCallback != null)
            {
               SecureString pw = null;
               // The callback may fill in both user and password. Because both are ref parameters
               // of DoLogin, the caller receives the prompted name and the password as a plain
               // string. A null password means nothing was supplied, and control falls through to
               // the error below.
               credentialPromptCallback(null, ref user, out pw);

               if (pw != null)
               {
                  password = CommonUtil.ConvertSecureStringToString(pw);
                  client = DoLoginUseUserPass(protocol, serverAddress, portNum, client, incrementConnectionRefCount, password, user, certificateValidator, out wasReused);
                  succArgs = true;
               }
            }

            // Reached when the store, SSPI and prompt were each skipped or failed without a
            // ViServerConnectionException.
            if (!succArgs)
            {
               throw new ViServerConnectionException(
                  "ViCore_Login_CredentialNotFound",
                  ErrorCategory.InvalidArgument,
                  string.Format(Strings.ViCore_Login_CredentialNotFound, serverAddress),
                  null, null, null, null);
            }
         }

         return client;
      }

      private static VIAutomation DoLoginUseSessionId(string protocol, string sessionId,
         VIAutomation client,
         string serverAddress, int portNum,
         bool incrementConnectionRefCount,
         IViServerCertificateValidationManager certificateValidator,
         out bool wasReused)
      {
         // The session is loaded into the fresh client first, because the connection ID lookup
         // below needs the user name from that session.
         client.ConnectivityService.LoadSession(protocol, serverAddress, portNum, sessionId, certificateValidator);
         
         // Search for an existing client by connection ID. Then, validate the reused connection
         UriBuilder uriBuilder = new UriBuilder(protocol, serverAddress, portNum);
         var connectionId = ViCoreServiceFactory.ViCoreService.ClientManager.GetClientConnectionId(uriBuilder.Uri.Host, portNum, client.ConnectivityService.CurrentUserSession.UserName);
         var existingClient = ViCoreServiceFactory.ViCoreService.ClientManager.GetClientByConnectionId(connectionId);
         // Unlike the other paths, this one checks IsConnected without first calling
         // RefreshConnectionStatus.
         if (existingClient != null && existingClient.ConnectivityService.IsConnected)
         {
            wasReused = true;
            client = existingClient; // Update the return value - reuse the existing client object

            // Increment its ref count, if requested
            if (incrementConnectionRefCount)
            {
               lock (client)
               {
                  client.RefCount++;
               }
            }
         }
         else
         {
            wasReused = false;
         }
         return client;
      }

      /// <summary>
      /// Requires a user name. The reuse check runs twice: once by the supplied user before logging
      /// in, and again after Login using LoggedInUser, since only then can the full connection ID
      /// be formed.
      /// </summary>
      private static VIAutomation DoLoginUseUserPass(string protocol, string serverAddress, int portNum,
         VIAutomation client,
         bool incrementConnectionRefCount,
         string password, string user,
         IViServerCertificateValidationManager certificateValidator,
         out bool wasReused)
      {
         if (user == null)
         {
            throw new ViServerConnectionException(
               "ViCore_ClientManager_Login_UserPass_NoUser",
               ErrorCategory.ResourceUnavailable,
               Strings.ViCore_ClientManager_Login_UserPass_NoUser,
               null, null, null, null);
         }

         try
         {
            // Search for an existing client by connection ID to enable connection reuse. Perform preliminary validation of the
            // reused connection object.
            UriBuilder uriBuilder = new UriBuilder(protocol, serverAddress, portNum);
            var connectionId = ViCoreServiceFactory.ViCoreService.ClientManager.GetClientConnectionId(uriBuilder.Uri.Host, portNum, user);
            var existingClient = ViCoreServiceFactory.ViCoreService.ClientManager.GetClientByConnectionId(connectionId);
            if (existingClient != null)
            {
               // Initializes the lazily evaluated field and validates the connection
               ((ConnectivityServiceImpl)existingClient.ConnectivityService).RefreshConnectionStatus();
            }
            // Reuse needs the client to be registered, connected and accepting this password. A
            // matching ID with a different password leads to a fresh login.
            wasReused = ReuseExistingClient(existingClient, ref client, incrementConnectionRefCount, password);

            if (!wasReused)
            {
               // After this login on the fresh client, the second lookup may still find a
               // connected registered client that verifies the same password. In that case the
               // fresh client is replaced by it.
               client.ConnectivityService.Login(protocol, serverAddress, portNum, user, password, certificateValidator);

               // Reset the connection ID, as its server-side UUID part is populated after login
               existingClient = ViCoreServiceFactory.ViCoreService.ClientManager.GetClientByConnectionId(
                  ViCoreServiceFactory.ViCoreService.ClientManager.GetClientConnectionId(uriBuilder.Uri.Host, portNum, client.ConnectivityService.LoggedInUser));

               // Now, validations are complete - reuse the already created connection object if it is good
               wasReused = ReuseExistingClient(existingClient, ref client, incrementConnectionRefCount, password);
            }
         }
         catch (Exception)
         {
            // On failure, each log chunk is written as debug output until ReadLog returns null or
            // empty. The bare throw then rethrows the original exception unchanged.
            string log = LoggingHelper.ReadLog();
            while(!string.IsNullOrEmpty(log))
            {
               ExceptionHelper.WriteDebug("EvteTo.VimAutomation.ViCore.Impl.V1.Service.DoLoginUseUserPass.WriteDebug", log);
               log = LoggingHelper.ReadLog();
            }

            throw;
         }

         return client;
      }

      /// <summary>
      /// Reuses the connection in existingClient and sets it to the output parameter client, respecting
      /// the incrementConnectionRefCount parameter.
      /// </summary>
      /// <param name="existingClient">The existing client.</param>
      /// <param name="client">The client.</param>
      /// <param name="incrementConnectionRefCount">if set to <c>true</c> [increment connection reference count].</param>
      /// <param name="password">The user password.</param>
      /// <returns>True, if the connection was reused, and false otherwise.</returns>
      private static bool ReuseExistingClient(VIAutomation existingClient, ref VIAutomation client, bool incrementConnectionRefCount, string password)
      {
         bool wasReused = false;
         // Short-circuit evaluation means VerifyUserPassword runs only for a client that exists
         // and is connected.
         if (existingClient != null && existingClient.ConnectivityService.IsConnected &&
             ((ConnectivityServiceImpl)existingClient.ConnectivityService).VerifyUserPassword(password))
         {
            wasReused = true;
            client = existingClient; // Update the return value - reuse the existing client object

            // Increment its ref count, if requested
            if (incrementConnectionRefCount)
            {
               // Locking on the client object serializes this increment with the other RefCount
               // increments in this class, which lock the same object.
               lock (client)
               {
                  client.RefCount++;
               }
            }
         }
         return wasReused;
      }

      private static void DoLoginUseCredentialStore(ref VIAutomation client, string serverAddress, int portNum,
         string user, string protocol,
         bool incrementConnectionRefCount,
         IViServerCertificateValidationManager certificateValidator,
         out bool wasReused)
      {
         // Without an appdata environment variable, the store is not attempted; DoLogin catches
         // this exception and moves on to its fallbacks.
         if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("appdata")))
            throw new InvalidOperationException();

         EvteTo.Security.CredentialStore.ICredentialStore store = null;
         try
         {
            store = EvteTo.Security.CredentialStore.CredentialStoreFactory.CreateCredentialStore();
            // The resolved user name is local to this method, because user is not passed by ref.
            // The caller's user stays null after a store login.
            user = GetCredentialStoreUserIfNotSpecified(store, serverAddress, user);

            char[] password = store.GetPassword(serverAddress, user);
            // A null password means the store holds no entry for this server and user pair.
            if (password == null)
            {
               throw new ViError(
                  "Core_GetViServer_DoLoginUseCredentialStore_CouldntFindCredentialsForThisUser",
                  ErrorCategory.ResourceUnavailable,
                  Strings.Core_GetViServer_DoLoginUseCredentialStore_CouldntFindCredentialsForThisUser,
                  VimExceptionSeverity.Error,
                  null, null, null, client.ConnectionId);
            }

            // Search for an existing client by connection ID to enable connection reuse. Perform preliminary validation of the
            // reused connection object.
            UriBuilder uriBuilder = new UriBuilder(protocol, serverAddress, portNum);
            var connectionId = ViCoreServiceFactory.ViCoreService.ClientManager.GetClientConnectionId(uriBuilder.Uri.Host, portNum, user);
            var existingClient = ViCoreServiceFactory.ViCoreService.ClientManager.GetClientByConnectionId(connectionId);
            if (existingClient != null)
            {
               // Validates the connection
               ((ConnectivityServiceImpl)existingClient.ConnectivityService).RefreshConnectionStatus();
            }
            // Reuse here depends only on connection status; the stored password is not verified
            // against the existing client.
            if (existingClient != null && existingClient.ConnectivityService.IsConnected)
            {
               wasReused = true;
               client = existingClient; // Update the return value - reuse the existing client object

               // Increment its ref count, if requested
               if (incrementConnectionRefCount)
               {
                  lock (client)
                  {
                     client.RefCount++;
                  }
               }
            }
            else
            {
               wasReused = false;
               // The password is converted to a string only for the Login call.
               client.ConnectivityService.Login(protocol, serverAddress, portNum, user, new string(password), certificateValidator);
            }

            // Wipes the password characters after use on both the reuse and login branches.
            Array.Clear(password, 0, password.Length);
         }
         finally
         {
            // The store is closed in the finally block whether the lookup or the login succeeded
            // or threw.
            if (store != null)
               store.Close();
         }
      }

      private static VIAutomation DoLoginUseSspi(string protocol,
         VIAutomation client,
         string serverAddress, int portNum,
         bool incrementConnectionRefCount,
         IViServerCertificateValidationManager certificateValidator,
         out bool wasReused)
      {
         VIAutomation existingClient = null;
         // No user name is available on this path, so the lookup scans ClientList for the first
         // client with the same server, the same port and SSPI authentication.
         foreach (VimClient tmpClient in ViCoreServiceFactory.ViCoreService.ClientManager.ClientList)
         {
            // The server is compared as the raw serverAddress string, whereas the other paths
            // build connection IDs from the Uri host.
            if (tmpClient.Config.Server == serverAddress && tmpClient.Config.Port == portNum &&
                tmpClient.Config.AuthenticationType == AuthenticationType.SSPI)
            {
               existingClient = tmpClient;
               break;
            }
         }
         if (existingClient != null)
         {
            ((ConnectivityServiceImpl)existingClient.ConnectivityService).RefreshConnectionStatus();
         }
         if (existingClient != null && existingClient.ConnectivityService.IsConnected)
         {
            wasReused = true;
            client = existingClient; // Update the return value - reuse the existing client object

            // Increment its ref count, if requested
            if (incrementConnectionRefCount)
            {
               lock (client)
               {
                  client.RefCount++;
               }
            }
         }
         else
         {
            wasReused = false;
            // With no connected SSPI client to reuse, the fresh client logs in through SSPI.
            client.ConnectivityService.LoginBySspi(protocol, serverAddress, portNum, certificateValidator);
         }

         return client;
      }

      /// <summary>
      /// An explicit user name is returned unchanged, even if the store has no entry for it. With a
      /// null user, exactly one stored name for the server is required. For example, one stored
      /// name is returned, while zero or two names throw ViError.
      /// </summary>
      private static string GetCredentialStoreUserIfNotSpecified(EvteTo.Security.CredentialStore.ICredentialStore store, string serverAddress, string user)
      {
         // The usernames are read from the store even when user is already set.
         var userNames = store.GetUsernames(serverAddress).ToList();
         if (user == null)
         {
            if (userNames.Count == 1)
            {
               user = userNames[0];
            }
            else
            {
               throw new ViError(
                  "Core_GetViServer_DoLoginUseCredentialStore_CouldntFindUserCredentialsInCredentialStore",
                  ErrorCategory.ResourceUnavailable,
                  Strings.Core_GetViServer_DoLoginUseCredentialStore_CouldntFindUserCredentialsInCredentialStore,
                  VimExceptionSeverity.Error,
                  null, null, null, null);
            }
         }
         return user;
      }

      /// <summary>
      /// Creates a client instance by reflection. The type must have a public parameterless
      /// constructor; otherwise a client-side ViError exception is thrown, as it is when no type is
      /// found.
      /// </summary>
      private static VIAutomation NewClient(float apiVersion)
      {
         Type clientType;

         ClientManager cmgr = ViCoreServiceFactory.ViCoreService.ClientManager;
         // -1 is a sentinel for the least client type the manager offers; any other value asks for
         // the type registered for that exact API version.
         if (apiVersion == -1f)
         {
            clientType = cmgr.GetLeastClientType();
         }
         else
         {
            clientType = cmgr.GetClientType(apiVersion);
         }

         if (clientType == null)
         {
            throw ExceptionHelper.CreateClientSideException("Core_GetViServer_NewClient_NullClientType", ErrorCategory.NotImplemented, null, null, typeof(ViError), ResourceHelper.ResourceService, null);
         }

         var c = clientType.GetConstructor(new Type[0]);
         if (c == null)
         {
            throw ExceptionHelper.CreateClientSideException("Core_GetViServer_NewClient_NullConnectionInfo", ErrorCategory.NotImplemented, null, null, typeof(ViError), ResourceHelper.ResourceService, null);
         }

         return (VIAutomation)c.Invoke(new object[0]);
      }
   }
}
