using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Certificate;

namespace EvteTo.VimAutomation.ViCore.Impl.V1
{
   /// <summary>
   /// The configuration of a client connection: the service URL, the server and port as given,
   /// and either a user name and password or the id of an existing SOAP session. The connection
   /// writes back the user name the server reports and how the session was made.
   /// </summary>
   public class VimClientConfig
   {
      /// <summary>
      /// The timeout of the calls to the server in milliseconds, the default of the SOAP client.
      /// </summary>
      public const int DefaultTimeout = 100000;

      public VimClientConfig(string serviceUrl, string server, int port, string username, string password,
         IViServerCertificateValidationManager certificateValidationCallback)
      {
         ServiceUrl = serviceUrl;
         Server = server;
         Port = port;
         Username = username;
         Password = password;
         CertificateValidationCallback = certificateValidationCallback;
         AuthenticationType = AuthenticationType.Password;
         Timeout = DefaultTimeout;
      }

      public VimClientConfig(string serviceUrl, string server, int port, string soapSessionId,
         IViServerCertificateValidationManager certificateValidationCallback)
         : this(serviceUrl, server, port, null, null, certificateValidationCallback)
      {
         SoapSessionId = soapSessionId;
         AuthenticationType = AuthenticationType.SoapSessionId;
      }

      public string ServiceUrl { get; private set; }

      public string Server { get; private set; }

      public int Port { get; private set; }

      public string Username { get; set; }

      public string Password { get; private set; }

      /// <summary>
      /// The password as a read-only secure string, for logins to other servers of the session.
      /// </summary>
      public System.Security.SecureString SecurePassword
      {
         get
         {
            var secure = new System.Security.SecureString();
            foreach (char c in Password ?? string.Empty)
            {
               secure.AppendChar(c);
            }
            secure.MakeReadOnly();
            return secure;
         }
      }

      public string SoapSessionId { get; private set; }

      public IViServerCertificateValidationManager CertificateValidationCallback { get; private set; }

      public AuthenticationType AuthenticationType { get; set; }

      public int Timeout { get; set; }
   }
}
