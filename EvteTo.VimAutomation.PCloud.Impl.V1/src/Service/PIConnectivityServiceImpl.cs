using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using EvteTo.VimAutomation.PCloud.Impl.Resources;
using EvteTo.VimAutomation.PCloud.Interop;
using EvteTo.VimAutomation.PCloud.Types.V1;
using EvteTo.VimAutomation.PCloud.Views;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.PCloud.Impl.V1.Service
{
   /// <summary>
   /// PIConnectivityService implementation: holds the REST session of one client.
   /// </summary>
   internal class PIConnectivityServiceImpl : PIConnectivityService
   {
      private readonly PIClientImpl _client;
      private RemoteCertificateValidationCallback _certificateValidationCallback;
      private string _acceptedCertificateHash;

      #region Constructors
      /// <summary>
      /// Initializes an instance
      /// </summary>
      /// <param name="client">PowerCLI client.</param>
      public PIConnectivityServiceImpl(PIClientImpl client)
      {
         _client = client;
      }
      #endregion

      #region Properties
      /// <summary>
      /// The REST client of the session; null until Connect succeeds.
      /// </summary>
      internal PCloudClient ViewClient { get; private set; }

      /// <summary>
      /// The session token the server returned at login.
      /// </summary>
      internal string SessionSecret
      {
         get { return ViewClient.SessionKey; }
      }

      public bool IsConnected
      {
         get { return ViewClient != null && ViewClient.IsConnected; }
      }

      public string LoggedInUser { get; private set; }

      public Uri ServiceUri { get; private set; }
      #endregion

      #region Methods
      /// <summary>
      /// Logs in to the server; on-demand selects the on-demand login instead of the subscription
      /// one. The callback decides on the server certificate.
      /// </summary>
      /// <param name="serviceUri">Base address of the server, ending with a slash.</param>
      /// <param name="user">User name.</param>
      /// <param name="password">Password.</param>
      /// <param name="onDemand">True for on-demand, false for subscription.</param>
      /// <param name="certificateValidationCallback">Decides on the server certificate.</param>
      internal void Connect(Uri serviceUri, string user, string password, bool onDemand,
                            RemoteCertificateValidationCallback certificateValidationCallback)
      {
         ServiceUri = serviceUri;
         LoggedInUser = user;
         _certificateValidationCallback = certificateValidationCallback;
         // The REST client creates its own web requests, which take the process-wide callback.
         ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;

         PCloudClient viewClient = new PCloudClient();
         try
         {
            viewClient.Connect(serviceUri.ToString(), user, password, onDemand);
         }
         catch (Exception ex)
         {
            throw ExceptionUtil.ConvertException(ex,
                                                 "PIConnectivityServiceImpl_Connect",
                                                 _client.ConnectionId);
         }
         ViewClient = viewClient;
      }

      public void AssertIsConnected()
      {
         if (!IsConnected)
         {
            throw new PIException("PIConnectivityServiceImpl_AssertIsConnected_NotConnected",
                                 ErrorCategory.ResourceUnavailable,
                                 string.Format(Strings.PIConnectivityServiceImpl_AssertIsConnected_NotConnected, ServiceUri),
                                 VimExceptionSeverity.Error,
                                 null,
                                 null,
                                 null,
                                 _client.ConnectionId);
         }
      }

      public void Disconnect()
      {
         try
         {
            ViewClient.Disconnect();
         }
         catch (Exception ex)
         {
            throw ExceptionUtil.ConvertException(ex,
                                                 "PIConnectivityServiceImpl_Disconnect",
                                                 _client.ConnectionId);
         }
      }

      /// <summary>
      /// Each web request opens its own secure connection, so the certificate is checked on every
      /// call; a certificate the callback accepted once is not put to it again.
      /// </summary>
      private bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
      {
         string certificateHash = certificate.GetCertHashString();
         if (certificateHash == _acceptedCertificateHash)
         {
            return true;
         }

         bool accepted = _certificateValidationCallback(sender, certificate, chain, sslPolicyErrors);
         if (accepted)
         {
            _acceptedCertificateHash = certificateHash;
         }
         return accepted;
      }
      #endregion
   }
}
