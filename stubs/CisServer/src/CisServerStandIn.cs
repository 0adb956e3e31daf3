// Plain stand-in for the CIS server: a loopback HTTPS endpoint (self-signed certificate made at
// start) that answers the session login (by user and password), the session read (which checks a
// session id), the list of services and the logout, as JSON, on users and services loaded from a
// data file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Xml.Linq;
using EvteTo.StandIn;

namespace EvteTo.CisServer.StandIn
{
   /// <summary>
   /// A CIS server stand-in listening on 127.0.0.1 over TLS. POST /api/session with Basic
   /// credentials opens a session and returns its id, which the other requests send in the
   /// evteto-api-session-id header: GET /api/session, GET /api/services, DELETE /api/session.
   /// Results are {"value": ...}, errors {"type": ..., "message": ...}; one request per connection.
   /// </summary>
   public sealed class CisServerStandIn : IDisposable
   {
      /// <summary>
      /// The environment variable with the loopback port to listen on; when not set or 0 a free port
      /// is taken.
      /// </summary>
      public const string PortSetting = "EVTETO_CIS_PORT";

      /// <summary>The name of the sample data file shipped beside the assembly.</summary>
      public const string DataFileName = "CisServerData.xml";

      private const string SessionIdHeader = "evteto-api-session-id";

      private readonly object _syncRoot = new object();
      private readonly Dictionary<string, Session> _sessions = new Dictionary<string, Session>();
      private readonly List<XElement> _users;
      private readonly List<XElement> _services;
      private readonly TlsListener _listener;

      /// <summary>
      /// Loads the data, makes the certificate and starts listening.
      /// </summary>
      /// <param name="dataFile">The data file; null for the sample data beside the assembly.</param>
      public CisServerStandIn(string dataFile = null)
      {
         XElement root = XDocument.Load(dataFile ?? Path.Combine(Path.GetDirectoryName(typeof(CisServerStandIn).Assembly.Location), DataFileName)).Root;
         _users = root.Elements("User").ToList();
         _services = root.Elements("Service").ToList();
         _listener = new TlsListener("CIS server stand-in", PortSetting, Serve);
      }

      public int Port
      {
         get { return _listener.Port; }
      }

      /// <summary>The server name to connect to, with <see cref="Port"/>.</summary>
      public string Server
      {
         get { return IPAddress.Loopback.ToString(); }
      }

      /// <summary>The SHA-256 hash of the certificate, for a client to check it by.</summary>
      public string CertificateHash
      {
         get { return _listener.Certificate.GetCertHashString(HashAlgorithmName.SHA256); }
      }

      public void Dispose()
      {
         _listener.Dispose();
      }

      private void Serve(SslStream stream)
      {
         var reader = new StreamReader(stream, Encoding.ASCII);
         string[] requestLine = (reader.ReadLine() ?? "").Split(' ');
         var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
         for (string line = reader.ReadLine(); !string.IsNullOrEmpty(line); line = reader.ReadLine())
         {
            int colon = line.IndexOf(':');
            headers[line.Substring(0, colon)] = line.Substring(colon + 1).Trim();
         }
         object body = null;
         HttpStatusCode status = requestLine.Length < 2 ? HttpStatusCode.BadRequest : Handle(requestLine[0], requestLine[1], headers, out body);
         byte[] content = body == null ? new byte[0] : JsonSerializer.SerializeToUtf8Bytes(body);
         string head = "HTTP/1.1 " + (int)status + " " + status + "\r\n" +
                       (body == null ? "" : "Content-Type: application/json\r\n") +
                       "Content-Length: " + content.Length + "\r\nConnection: close\r\n\r\n";
         stream.Write(Encoding.ASCII.GetBytes(head));
         stream.Write(content);
         stream.Flush();
      }

      private HttpStatusCode Handle(string method, string path, Dictionary<string, string> headers, out object body)
      {
         body = null;
         string authorization;
         if (method == "POST" && path == "/api/session")
         {
            string[] credentials = headers.TryGetValue("Authorization", out authorization) && authorization.StartsWith("Basic ", StringComparison.Ordinal)
               ? Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6))).Split(new[] { ':' }, 2)
               : new string[0];
            XElement user = credentials.Length < 2 ? null : _users.FirstOrDefault(u =>
               string.Equals((string)u.Attribute("name"), credentials[0], StringComparison.OrdinalIgnoreCase) && (string)u.Attribute("password") == credentials[1]);
            if (user == null)
            {
               return Error(HttpStatusCode.Unauthorized, "unauthenticated", "The user name or password is wrong.", out body);
            }
            var created = new Session { Id = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant(), User = (string)user.Attribute("name"), Created = DateTime.UtcNow };
            created.LastAccessed = created.Created;
            lock (_syncRoot)
            {
               _sessions[created.Id] = created;
            }
            body = new { value = created.Id };
            return HttpStatusCode.OK;
         }

         Session session = null;
         string sessionId;
         lock (_syncRoot)
         {
            if (headers.TryGetValue(SessionIdHeader, out sessionId) && _sessions.TryGetValue(sessionId, out session))
            {
               session.LastAccessed = DateTime.UtcNow;
            }
         }
         if (session == null)
         {
            return Error(HttpStatusCode.Unauthorized, "unauthenticated", "The session id is missing or unknown.", out body);
         }
         switch (method + " " + path)
         {
            case "GET /api/session":
               body = new { value = new { user = session.User, created_time = session.Created.ToString("o"), last_accessed_time = session.LastAccessed.ToString("o") } };
               return HttpStatusCode.OK;
            case "DELETE /api/session":
               lock (_syncRoot)
               {
                  _sessions.Remove(session.Id);
               }
               return HttpStatusCode.OK;
            case "GET /api/services":
               body = new { value = _services.Select(s => new { id = (string)s.Attribute("id"), description = (string)s.Attribute("description") }).ToArray() };
               return HttpStatusCode.OK;
            default:
               return Error(HttpStatusCode.NotFound, "not_found", "No operation " + method + " " + path + ".", out body);
         }
      }

      private static HttpStatusCode Error(HttpStatusCode status, string type, string message, out object body)
      {
         body = new { type = type, message = message };
         return status;
      }

      private sealed class Session
      {
         public string Id;
         public string User;
         public DateTime Created;
         public DateTime LastAccessed;
      }
   }
}
