using System;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security;
using System.Text;
using System.Text.Json;
using EvteTo.VimAutomation.Cis.Core.Impl.Resources;
using EvteTo.VimAutomation.Cis.Core.Interop.V1.Service;
using EvteTo.VimAutomation.Cis.Core.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Util10;
using ErrorCategory = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory;

namespace EvteTo.VimAutomation.Cis.Core.Impl.V1.Service
{
   /// <summary>
   /// The session of one client with its server, JSON over https://server:port/api/. A login
   /// (POST session with Basic credentials) returns the session id, which every later request
   /// sends in the evteto-api-session-id header; a login by session id checks it by reading the
   /// session (GET session), which names its user. Logout is DELETE session. Replies carry their
   /// result in "value"; errors have a "type" and a "message".
   /// </summary>
   internal class CisConnectionServiceImpl : CisConnectionService
   {
      internal const string SessionIdHeader = "evteto-api-session-id";

      private HttpClient _httpClient;
      private Secret _sessionId;

      #region Properties

      public bool IsConnected { get; private set; }

      /// <summary>
      /// A copy of the session id for each caller, so clearing it does not end the session.
      /// </summary>
      public char[] SessionId
      {
         get { return _sessionId == null ? null : (char[])_sessionId.Value.Clone(); }
      }

      public string ServerName { get; private set; }

      public string ServiceUri { get; private set; }

      public string User { get; private set; }

      public int Port { get; private set; }

      public string ConnectionId { get; private set; }

      /// <summary>
      /// The session as the server reported it at login.
      /// </summary>
      internal PSObject Session { get; private set; }

      #endregion

      #region Commands

      public void Login(string serverUrl, int port, string user, SecureString password,
                        RemoteCertificateValidationCallback certificateValidationCallback)
      {
         Open(serverUrl, port, certificateValidationCallback);
         string credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password.ConvertSecureStringToString()));
         var sessionId = (string)Send(HttpMethod.Post, "session", new AuthenticationHeaderValue("Basic", credentials));
         SetConnected(sessionId.ToCharArray());
      }

      public void Login(string serverUrl, int port, string sessionSecret,
                        RemoteCertificateValidationCallback certificateValidationCallback)
      {
         Open(serverUrl, port, certificateValidationCallback);
         SetConnected(sessionSecret.ToCharArray());
      }

      /// <summary>
      /// The connection counts as closed even when the server fails to end the session; that
      /// failure is thrown.
      /// </summary>
      public void Logout()
      {
         if (!IsConnected)
         {
            return;
         }
         IsConnected = false;
         try
         {
            Send(HttpMethod.Delete, "session", null);
         }
         finally
         {
            _sessionId.Clear();
            _sessionId = null;
            _httpClient.Dispose();
         }
      }

      public void AssertConnected()
      {
         if (!IsConnected)
         {
            throw new CisException("CisConnectionServiceImpl_AssertConnected_NotConnected",
                                   ErrorCategory.ResourceUnavailable,
                                   string.Format(Strings.CisConnectionServiceImpl_AssertConnected_NotConnected, ServerName),
                                   connectionId: ConnectionId);
         }
      }

      /// <summary>
      /// Sends a request of the session and returns the "value" of the reply: a PSObject for a
      /// JSON object, an object[] for an array.
      /// </summary>
      internal object Invoke(HttpMethod method, string path)
      {
         AssertConnected();
         return Send(method, path, null);
      }

      #endregion

      #region Methods

      private void Open(string serverUrl, int port, RemoteCertificateValidationCallback certificateValidationCallback)
      {
         if (string.IsNullOrEmpty(serverUrl))
         {
            throw new ArgumentNullException("serverUrl");
         }
         ServerName = serverUrl;
         Port = port;
         ServiceUri = new UriBuilder(Uri.UriSchemeHttps, serverUrl, port, "/api/").Uri.ToString();
         var handler = new SocketsHttpHandler();
         if (certificateValidationCallback != null)
         {
            string acceptedHash = GetAcceptedCertificateHash(certificateValidationCallback);
            handler.SslOptions.RemoteCertificateValidationCallback = (sender, certificate, chain, errors) => certificate.GetCertHashString(HashAlgorithmName.SHA256) == acceptedHash;
         }
         _httpClient = new HttpClient(handler) { BaseAddress = new Uri(ServiceUri) };
      }

      /// <summary>
      /// The HTTP client checks certificates on pool threads, where a script block callback has no
      /// runspace; so the callback judges the server certificate once, here on the caller's thread,
      /// and the session accepts only that certificate.
      /// </summary>
      private string GetAcceptedCertificateHash(RemoteCertificateValidationCallback certificateValidationCallback)
      {
         try
         {
            using (var tcpClient = new TcpClient(ServerName, Port))
            using (var sslStream = new SslStream(tcpClient.GetStream(), false, certificateValidationCallback))
            {
               sslStream.AuthenticateAsClient(ServerName);
               return sslStream.RemoteCertificate.GetCertHashString(HashAlgorithmName.SHA256);
            }
         }
         catch (Exception ex) when (ex is SocketException || ex is IOException || ex is AuthenticationException)
         {
            throw ConnectionError(ex);
         }
      }

      /// <summary>
      /// The session names its user, also for a login by session id, so both logins of a user to
      /// a server share the connection id "/CisServer=user@server:port".
      /// </summary>
      private void SetConnected(char[] sessionId)
      {
         _sessionId = sessionId;
         Session = (PSObject)Send(HttpMethod.Get, "session", null);
         User = (string)Session.Properties["user"].Value;
         ConnectionId = DistinguishedName.AppendRdn(DistinguishedName.RootDn, DnKeyListCis.CisServer,
            string.Format("{0}@{1}:{2}", User.ToLower(), ServerName.ToLower(), Port));
         IsConnected = true;
      }

      private CisException ConnectionError(Exception ex)
      {
         return new CisException("CisConnectionServiceImpl_ConnectionError", ErrorCategory.ConnectionError,
                                 string.Format(Strings.CisConnectionServiceImpl_ConnectionError, ServiceUri, ex.Message),
                                 innerException: ex, connectionId: ConnectionId);
      }

      /// <summary>
      /// Sends synchronously, so the certificate callback runs on the caller's thread.
      /// </summary>
      private object Send(HttpMethod method, string path, AuthenticationHeaderValue authorization)
      {
         var request = new HttpRequestMessage(method, path);
         if (authorization != null)
         {
            request.Headers.Authorization = authorization;
         }
         else
         {
            request.Headers.Add(SessionIdHeader, new string(_sessionId.Value));
         }
         HttpResponseMessage response;
         try
         {
            response = _httpClient.Send(request);
         }
         catch (HttpRequestException ex)
         {
            throw ConnectionError(ex);
         }
         using (response)
         {
            string text = new StreamReader(response.Content.ReadAsStream()).ReadToEnd();
            var body = text.Length == 0 ? null : ToObject(JsonDocument.Parse(text).RootElement) as PSObject;
            if (!response.IsSuccessStatusCode)
            {
               string message = body == null ? response.ReasonPhrase : (string)body.Properties["message"].Value;
               throw new CisServerException("CisConnectionServiceImpl_ServerError", GetErrorCategory(response.StatusCode),
                                            string.Format(Strings.CisConnectionServiceImpl_ServerError, ServiceUri, message),
                                            body, connectionId: ConnectionId);
            }
            return body == null ? null : body.Properties["value"].Value;
         }
      }

      private static ErrorCategory GetErrorCategory(HttpStatusCode status)
      {
         switch (status)
         {
            case HttpStatusCode.Unauthorized:
            case HttpStatusCode.Forbidden:
               return ErrorCategory.SecurityError;
            case HttpStatusCode.NotFound:
               return ErrorCategory.ObjectNotFound;
            default:
               return ErrorCategory.ServerError;
         }
      }

      private static object ToObject(JsonElement element)
      {
         switch (element.ValueKind)
         {
            case JsonValueKind.Object:
               var result = new PSObject();
               foreach (JsonProperty property in element.EnumerateObject())
               {
                  result.Properties.Add(new PSNoteProperty(property.Name, ToObject(property.Value)));
               }
               return result;
            case JsonValueKind.Array:
               return element.EnumerateArray().Select(ToObject).ToArray();
            case JsonValueKind.String:
               return element.GetString();
            case JsonValueKind.Number:
               long number;
               return element.TryGetInt64(out number) ? (object)number : element.GetDouble();
            case JsonValueKind.True:
            case JsonValueKind.False:
               return element.GetBoolean();
            default:
               return null;
         }
      }

      #endregion
   }
}
