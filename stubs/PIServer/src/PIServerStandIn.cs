// Stand-in for the PI server (hosted cloud): a loopback HTTP endpoint that answers the REST
// requests of the PI views (login, session, services, compute data, instances, plans, service
// groups, sessions of the CI server, logout) on the state loaded from a data file.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace EvteTo.PIServer.StandIn
{
   /// <summary>
   /// A PI server stand-in listening on 127.0.0.1. Logins take Basic credentials and return a
   /// session token: a subscription login (POST api/vchs/sessions) in the x-vchs-authorization
   /// header, which later requests send back in the same header; an on-demand login
   /// (POST api/iam/login) in the vchs-authorization header, which later requests send as a Bearer
   /// token. Every request must accept versioned XML.
   /// </summary>
   public sealed class PIServerStandIn : IDisposable
   {
      /// <summary>
      /// The environment variable with the loopback port to listen on; when not set or 0 a free port
      /// is taken.
      /// </summary>
      public const string PortSetting = "EVTETO_PI_PORT";

      /// <summary>The name of the sample data file shipped beside the assembly.</summary>
      public const string DataFileName = "PIServerData.xml";

      private const string SubscriptionTokenHeader = "x-vchs-authorization";
      private const string OnDemandTokenHeader = "vchs-authorization";
      private const string ComputeServiceName = "com.evteto.vchs.compute";
      private static readonly XNamespace Vchs = "http://www.evteto.com/vchs";

      private readonly HttpListener _listener = new HttpListener();
      private readonly Thread _thread;

      /// <summary>
      /// Loads the state and starts listening.
      /// </summary>
      /// <param name="dataFile">The data file; null for the sample data beside the assembly.</param>
      public PIServerStandIn(string dataFile = null)
      {
         State = new PIServerState(dataFile ?? Path.Combine(Path.GetDirectoryName(typeof(PIServerStandIn).Assembly.Location), DataFileName));
         Port = ListenerPort();
         _listener.Prefixes.Add(Url + "/");
         _listener.Start();
         _thread = new Thread(Listen) { IsBackground = true, Name = "PI server stand-in" };
         _thread.Start();
      }

      public PIServerState State { get; private set; }

      /// <summary>
      /// The environment variable with the base address of the CI server (e.g. the CI stand-in's
      /// http://127.0.0.1:5001) whose sessions the data centers and compute instances hand out.
      /// </summary>
      public const string CIServerUrlSetting = "EVTETO_PI_CI_URL";

      /// <summary>The base address of the CI server; by default from <see cref="CIServerUrlSetting"/>.</summary>
      public string CIServerUrl { get; set; } = Environment.GetEnvironmentVariable(CIServerUrlSetting);

      public int Port { get; private set; }

      /// <summary>The base address, e.g. http://127.0.0.1:5000, to give to Connect-PIServer.</summary>
      public string Url
      {
         get { return "http://" + IPAddress.Loopback + ":" + Port.ToString(CultureInfo.InvariantCulture); }
      }

      public void Dispose()
      {
         _listener.Close();
      }

      private static int ListenerPort()
      {
         string setting = Environment.GetEnvironmentVariable(PortSetting);
         int port = string.IsNullOrEmpty(setting) ? 0 : int.Parse(setting, CultureInfo.InvariantCulture);
         if (port != 0)
         {
            return port;
         }
         var probe = new TcpListener(IPAddress.Loopback, 0);
         probe.Start();
         port = ((IPEndPoint)probe.LocalEndpoint).Port;
         probe.Stop();
         return port;
      }

      private void Listen()
      {
         while (_listener.IsListening)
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
            catch (ObjectDisposedException)
            {
               return;
            }
            ThreadPool.QueueUserWorkItem(_ => Answer(context));
         }
      }

      private void Answer(HttpListenerContext context)
      {
         HttpListenerResponse response = context.Response;
         try
         {
            var reply = new Reply();
            response.StatusCode = (int)Handle(context.Request, response, reply);
            if (reply.Body != null)
            {
               byte[] bytes = Encoding.UTF8.GetBytes(new XDocument(reply.Body).ToString());
               response.ContentType = "application/xml";
               response.ContentLength64 = bytes.Length;
               response.OutputStream.Write(bytes, 0, bytes.Length);
            }
         }
         catch (Exception)
         {
            response.StatusCode = (int)HttpStatusCode.InternalServerError;
         }
         finally
         {
            response.Close();
         }
      }

      private HttpStatusCode Handle(HttpListenerRequest request, HttpListenerResponse response, Reply reply)
      {
         string accept = request.Headers["Accept"] ?? "";
         if (!accept.Contains("xml") || !accept.Contains("version="))
         {
            return HttpStatusCode.NotAcceptable;
         }

         string path = request.Url.AbsolutePath.TrimEnd('/');
         string method = request.HttpMethod;
         string baseUrl = request.Url.GetLeftPart(UriPartial.Authority);

         if (path == "/api/vchs/sessions" || path == "/api/iam/login")
         {
            if (method != "POST")
            {
               return HttpStatusCode.MethodNotAllowed;
            }
            return Login(request, response, reply, path == "/api/iam/login");
         }

         PIServerState.Session session = FindSession(request);
         if (session == null)
         {
            return HttpStatusCode.Unauthorized;
         }

         string[] segments = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
         if (path == "/api/vchs/session")
         {
            if (method == "DELETE")
            {
               State.Logout(session);
               return HttpStatusCode.NoContent;
            }
            return method == "GET" ? reply.Set(new XElement(Vchs + "Session")) : HttpStatusCode.MethodNotAllowed;
         }
         if (method == "POST" && segments.Length == 7 && segments[2] == "compute" && segments[6] == "vcloudsession")
         {
            return VCloudSession(session, segments[3], segments[5], reply);
         }
         if (method != "GET")
         {
            return HttpStatusCode.MethodNotAllowed;
         }

         // Subscription accounts have services with virtual data centers; on-demand accounts have
         // instances, plans and billing service groups.
         if (path == "/api/vchs/services")
         {
            if (session.OnDemand)
            {
               return HttpStatusCode.Forbidden;
            }
            return reply.Set(new XElement(Vchs + "ServiceList",
               State.VisibleTo(session, State.Services, "serviceGroupId").Select(s =>
                  new XElement(Vchs + "Service", new XAttribute("href", ComputeHref(baseUrl, s)))).ToArray()));
         }
         if (segments.Length >= 4 && segments[0] == "api" && segments[1] == "vchs" && segments[2] == "compute")
         {
            XElement service = session.OnDemand ? null : State.VisibleTo(session, State.Services, "serviceGroupId")
               .FirstOrDefault(s => (string)s.Attribute("id") == segments[3]);
            if (service == null)
            {
               return HttpStatusCode.NotFound;
            }
            if (segments.Length == 4)
            {
               return reply.Set(new XElement(Vchs + "Compute", new XAttribute("href", ComputeHref(baseUrl, service)),
                  service.Elements("Vdc").Select(v => VdcRef(baseUrl, service, v)).ToArray()));
            }
            XElement vdc = segments.Length == 6 && segments[4] == "vdc"
               ? service.Elements("Vdc").FirstOrDefault(v => (string)v.Attribute("id") == segments[5])
               : null;
            return vdc == null ? HttpStatusCode.NotFound : reply.Set(VdcRef(baseUrl, service, vdc));
         }
         if (path == "/api/sc/instances" || path == "/api/sc/plans" || path == "/api/billing/service-groups")
         {
            if (!session.OnDemand)
            {
               return HttpStatusCode.Forbidden;
            }
            if (path == "/api/sc/instances")
            {
               // The session address of an instance on the CI server, in its JSON attributes.
               return reply.Set(new XElement(Vchs + "InstanceList",
                  State.VisibleTo(session, State.Instances, "serviceGroupId").Select(i => new XElement(Vchs + "instances",
                     Child("id", i), Child("name", i), Child("planId", i), Child("description", i),
                     Child("instanceVersion", i), Child("region", i), Child("serviceGroupId", i),
                     i.Attribute("ciOrg") == null ? null : new XElement(Vchs + "instanceAttributes", string.Format(
                        "{{\"orgName\":\"{0}\",\"sessionUri\":\"{1}/api/sessions\",\"apiVersionUri\":\"{1}/api/versions\"}}",
                        (string)i.Attribute("ciOrg"), CIServerUrl)))).ToArray()));
            }
            if (path == "/api/sc/plans")
            {
               return reply.Set(new XElement(Vchs + "PlanList",
                  State.Plans.Select(p => new XElement(Vchs + "plans",
                     Child("id", p), Child("name", p), Child("region", p), Child("description", p),
                     Child("serviceName", p), Child("planVersion", p))).ToArray()));
            }
            return reply.Set(new XElement(Vchs + "ServiceGroups",
               State.ServiceGroups.Where(g => session.ServiceGroupIds.Contains((string)g.Attribute("id"))).Select(g =>
                  new XElement(Vchs + "ServiceGroup", Child("id", g), Child("name", g))).ToArray()));
         }
         return HttpStatusCode.NotFound;
      }

      private HttpStatusCode Login(HttpListenerRequest request, HttpListenerResponse response, Reply reply, bool onDemand)
      {
         string authorization = request.Headers["Authorization"] ?? "";
         if (!authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
         {
            return HttpStatusCode.Unauthorized;
         }
         string credentials;
         try
         {
            credentials = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim()));
         }
         catch (FormatException)
         {
            return HttpStatusCode.BadRequest;
         }
         int colon = credentials.IndexOf(':');
         PIServerState.Session session = colon < 0
            ? null
            : State.Login(credentials.Substring(0, colon), credentials.Substring(colon + 1), onDemand);
         if (session == null)
         {
            return HttpStatusCode.Unauthorized;
         }
         response.Headers[onDemand ? OnDemandTokenHeader : SubscriptionTokenHeader] = session.Token;
         reply.Set(new XElement(Vchs + "Session"));
         return HttpStatusCode.Created;
      }

      /// <summary>
      /// Opens a session of the user on the CI server, in the organization of the data center, and
      /// answers with its key and the data center's address there.
      /// </summary>
      private HttpStatusCode VCloudSession(PIServerState.Session session, string serviceId, string vdcId, Reply reply)
      {
         XElement vdc = State.VisibleTo(session, State.Services, "serviceGroupId").Where(s => (string)s.Attribute("id") == serviceId)
            .Elements("Vdc").FirstOrDefault(v => (string)v.Attribute("id") == vdcId);
         if (vdc == null || vdc.Attribute("ciOrg") == null || CIServerUrl == null)
         {
            return HttpStatusCode.NotFound;
         }
         string password = (string)State.Users.First(u => (string)u.Attribute("name") == session.User).Attribute("password");
         using (var client = new System.Net.Http.HttpClient())
         using (var login = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, CIServerUrl + "/api/sessions"))
         {
            login.Headers.Add("Accept", "application/*+xml;version=5.6");
            login.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(session.User + "@" + (string)vdc.Attribute("ciOrg") + ":" + password)));
            System.Net.Http.HttpResponseMessage answer = client.Send(login);
            System.Collections.Generic.IEnumerable<string> key;
            if (!answer.IsSuccessStatusCode || !answer.Headers.TryGetValues("x-vcloud-authorization", out key))
            {
               return HttpStatusCode.BadGateway;
            }
            return reply.Set(new XElement(Vchs + "VCloudSession", new XElement(Vchs + "VdcLink",
               new XAttribute("href", CIServerUrl + "/api/org/"), new XAttribute("name", (string)vdc.Attribute("name")),
               new XAttribute("authorizationToken", key.First()))));
         }
      }

      /// <summary>
      /// The session of the token a request carries: the x-vchs-authorization header for a
      /// subscription session, a Bearer authorization for an on-demand one.
      /// </summary>
      private PIServerState.Session FindSession(HttpListenerRequest request)
      {
         string token = request.Headers[SubscriptionTokenHeader];
         if (token != null)
         {
            return State.FindSession(token, false);
         }
         string authorization = request.Headers["Authorization"] ?? "";
         return authorization.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase)
            ? State.FindSession(authorization.Substring(7).Trim(), true)
            : null;
      }

      private static string ComputeHref(string baseUrl, XElement service)
      {
         return baseUrl + "/api/vchs/compute/" + (string)service.Attribute("id");
      }

      private static XElement VdcRef(string baseUrl, XElement service, XElement vdc)
      {
         return new XElement(Vchs + "VdcRef",
            new XAttribute("href", ComputeHref(baseUrl, service) + "/vdc/" + (string)vdc.Attribute("id")),
            new XAttribute("name", (string)vdc.Attribute("name")),
            new XAttribute("status", (string)vdc.Attribute("status")));
      }

      private static XElement Child(string name, XElement source)
      {
         return new XElement(Vchs + name, (string)source.Attribute(name) ?? "");
      }

      /// <summary>
      /// The XML body of an answer, written after its status.
      /// </summary>
      private sealed class Reply
      {
         public XElement Body { get; private set; }

         public HttpStatusCode Set(XElement body)
         {
            Body = body;
            return HttpStatusCode.OK;
         }
      }
   }
}
