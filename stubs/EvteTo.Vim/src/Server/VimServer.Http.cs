// Stand-in for the VI server (EvteTo.Vim): the loopback HTTP endpoint of a server stand-in. It
// answers the SOAP calls of the generated proxies of the server's internal APIs (the internal VI
// API and the inventory service) on the same state and sessions as the client binding.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace EvteTo.Vim.Server
{
   internal sealed partial class VimServer
   {
      /// <summary>
      /// The environment variable that names the loopback port the first server stand-in listens
      /// on; further servers, and all when it is not set or 0, take a free port.
      /// </summary>
      public const string PortSetting = "EVTETO_VIM_PORT";

      /// <summary>The namespace of the internal VI API.</summary>
      public const string InternalVimNamespace = "urn:internalvim25";

      /// <summary>The namespace of the inventory service API.</summary>
      public const string InventoryServiceNamespace = "urn:inventoryservice";

      /// <summary>
      /// The other cookie that carries the session key, as the license and disaster-recovery
      /// code send it (its value may be in quotes).
      /// </summary>
      public const string SoapSessionCookieName = "evteto_soap_session";

      /// <summary>The fault types of the internal VI API (those its proxy knows).</summary>
      private static readonly HashSet<string> _internalVimFaults = new HashSet<string>
      {
         "MethodFault", "RuntimeFault", "VimFault", "InvalidArgument", "ManagedObjectNotFound", "NotSupported",
         "SecurityError", "NoPermission", "NotAuthenticated", "NotFound", "InvalidState"
      };

      private HttpListener _listener;

      /// <summary>The loopback port the server answers on.</summary>
      public int Port { get; private set; }

      /// <summary>The URL on the server's loopback port with the path of the given URL.</summary>
      public string LoopbackUrl(Uri url)
      {
         return new UriBuilder(Uri.UriSchemeHttp, IPAddress.Loopback.ToString(), Port, url.AbsolutePath).Uri.ToString();
      }

      /// <summary>The URL of the loopback port without a path.</summary>
      private string LoopbackBase
      {
         get { return "http://" + IPAddress.Loopback + ":" + Port.ToString(CultureInfo.InvariantCulture); }
      }

      /// <summary>The port for the listener of a new server: the setting if still free, else any free port.</summary>
      private static int ListenerPort()
      {
         string setting = Environment.GetEnvironmentVariable(PortSetting);
         int port = string.IsNullOrEmpty(setting) ? 0 : int.Parse(setting, CultureInfo.InvariantCulture);
         if (port != 0 && !_listening.ContainsKey(port))
         {
            return port;
         }
         var probe = new TcpListener(IPAddress.Loopback, 0);
         probe.Start();
         port = ((IPEndPoint)probe.LocalEndpoint).Port;
         probe.Stop();
         return port;
      }

      private void StartListener(int port)
      {
         _listener = new HttpListener();
         _listener.Prefixes.Add("http://" + IPAddress.Loopback + ":" + port.ToString(CultureInfo.InvariantCulture) + "/");
         _listener.Start();
         Port = port;
         new Thread(Listen) { IsBackground = true, Name = "VI server stand-in " + Address }.Start();
      }

      private void Listen()
      {
         while (true)
         {
            HttpListenerContext context;
            try
            {
               context = _listener.GetContext();
            }
            catch (HttpListenerException)
            {
               return;
            }
            ThreadPool.QueueUserWorkItem(_ => Answer(context));
         }
      }

      /// <summary>
      /// Answers one request: a GET of a login path logs in to the inventory service, a POST is a
      /// SOAP call routed by the namespace of its operation.
      /// </summary>
      private void Answer(HttpListenerContext context)
      {
         try
         {
            HttpListenerRequest request = context.Request;
            if (request.Url.AbsolutePath == "/guestFile")
            {
               AnswerGuestFile(context);
               return;
            }
            if (request.Url.AbsolutePath.StartsWith("/folder/", StringComparison.Ordinal))
            {
               AnswerDatastoreFile(context);
               return;
            }
            if (request.HttpMethod == "GET" && request.Url.AbsolutePath.EndsWith("/login", StringComparison.Ordinal))
            {
               AnswerInventoryServiceLogin(context);
               return;
            }
            if (request.HttpMethod == "POST" && request.Url.AbsolutePath.EndsWith("/secure/query", StringComparison.Ordinal))
            {
               AnswerInventoryQuery(context);
               return;
            }
            if (request.HttpMethod == "GET" && request.Url.AbsolutePath == LookupServicePath)
            {
               AnswerLookupService(context);
               return;
            }
            if (request.HttpMethod != "POST")
            {
               WriteText(context, 405, "The VI server stand-in answers SOAP calls (POST) and inventory service logins.");
               return;
            }
            XElement operation;
            try
            {
               operation = SoapXml.Operation(XDocument.Load(request.InputStream));
            }
            catch (XmlException e)
            {
               WriteText(context, 400, "The request is not a SOAP envelope: " + e.Message);
               return;
            }
            string ns = operation?.Name.NamespaceName;
            if (ns == InternalVimNamespace)
            {
               AnswerInternalVim(context, operation);
            }
            else if (ns == InventoryServiceNamespace)
            {
               AnswerInventoryService(context, operation);
            }
            else if (ns == SrmNamespace)
            {
               AnswerSrm(context, operation);
            }
            else
            {
               WriteSoap(context, 500, SoapXml.Fault(true, "The VI server stand-in does not answer operations of '" + ns + "' over HTTP.", null, null, null));
            }
         }
         catch (Exception e)
         {
            // A request that cannot be read or run: the client gets a server fault saying why.
            try
            {
               WriteSoap(context, 500, SoapXml.Fault(false, e.Message, null, null, null));
            }
            catch (Exception)
            {
               context.Response.Abort();
            }
         }
      }

      /// <summary>
      /// Runs an operation of the internal VI API within the session of the request's cookie, as
      /// the client binding runs the operations of the main API.
      /// </summary>
      private void AnswerInternalVim(HttpListenerContext context, XElement operation)
      {
         XNamespace ns = operation.Name.Namespace;
         string sessionKey = RequestSession(context.Request);
         string sentKey = sessionKey;
         var target = (ManagedObjectReference)SoapXml.Read(SoapXml.Parameter(operation, "_this"), typeof(ManagedObjectReference));
         object result;
         try
         {
            result = Invoke(ref sessionKey, target, operation.Name.LocalName, parameters => parameters.Skip(1)
               .Select(p => SoapXml.Read(SoapXml.Parameter(operation, p.Name), p.ParameterType))
               .ToArray());
         }
         catch (VimFaultException e)
         {
            Type wireType = e.Fault.GetType();
            while (!_internalVimFaults.Contains(wireType.Name))
            {
               wireType = wireType.BaseType;
            }
            WriteSoap(context, 500, SoapXml.Fault(false, e.Message, ns, wireType.Name, SoapXml.Members(ns, e.Fault, wireType, typeof(MethodFault))));
            return;
         }
         if (sessionKey != sentKey)
         {
            context.Response.AppendHeader("Set-Cookie", SessionCookieName + "=" + sessionKey + "; Path=/");
         }
         WriteSoap(context, 200, SoapXml.Envelope(new XElement(ns + (operation.Name.LocalName + "Response"), SoapXml.Write(ns + "returnval", result))));
      }

      /// <summary>
      /// The session key the request's cookies carry: the binding's session cookie when it names
      /// a session, else the other session cookie.
      /// </summary>
      private string RequestSession(HttpListenerRequest request)
      {
         string key = RequestCookie(request, SessionCookieName);
         lock (_lock)
         {
            if (key != null && _sessions.ContainsKey(key))
            {
               return key;
            }
         }
         return RequestCookie(request, SoapSessionCookieName) ?? key;
      }

      /// <summary>The value of the request's cookie of that name without quotes, or null.</summary>
      private static string RequestCookie(HttpListenerRequest request, string name)
      {
         string header = request.Headers["Cookie"];
         if (header == null)
         {
            return null;
         }
         foreach (string part in header.Split(';', ','))
         {
            int equals = part.IndexOf('=');
            if (equals > 0 && part.Substring(0, equals).Trim() == name)
            {
               return part.Substring(equals + 1).Trim().Trim('"');
            }
         }
         return null;
      }

      private static void WriteSoap(HttpListenerContext context, int status, XDocument envelope)
      {
         byte[] body;
         using (var stream = new MemoryStream())
         {
            using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
               envelope.Save(writer);
            }
            body = stream.ToArray();
         }
         context.Response.StatusCode = status;
         context.Response.ContentType = "text/xml; charset=utf-8";
         context.Response.Close(body, false);
      }

      private static void WriteText(HttpListenerContext context, int status, string text)
      {
         context.Response.StatusCode = status;
         context.Response.ContentType = "text/plain; charset=utf-8";
         context.Response.Close(Encoding.UTF8.GetBytes(text), false);
      }
   }
}
