// Plain stand-in for the CI server (cloud director): a loopback HTTP endpoint, relayed to from a
// loopback HTTPS one (self-signed certificate made at start), that answers the REST
// requests of the cloud views (versions, session login and logout, org list, organizations, data
// centers, networks, catalogs and their items, vApp templates, vApps, entities, queries, the
// compose, instantiate and clone actions and their tasks) on the state loaded from a data file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using EvteTo.StandIn;

namespace EvteTo.CIServer.StandIn
{
   /// <summary>
   /// A CI server stand-in listening on 127.0.0.1 under /api/. A login (POST api/sessions) takes
   /// Basic credentials "user@org:password" and returns the session key in the
   /// x-vcloud-authorization header, which every later request sends back. Every request but the
   /// versions list must accept versioned XML.
   /// </summary>
   public sealed class CIServerStandIn : IDisposable
   {
      /// <summary>
      /// The environment variable with the loopback port to listen on; when not set or 0 a free port
      /// is taken.
      /// </summary>
      public const string PortSetting = "EVTETO_CI_PORT";

      /// <summary>The environment variable with the loopback port of the same API over HTTPS; unset or 0: a free port.</summary>
      public const string HttpsPortSetting = "EVTETO_CI_HTTPS_PORT";

      /// <summary>The name of the sample data file shipped beside the assembly.</summary>
      public const string DataFileName = "CIServerData.xml";

      private const string AuthorizationHeader = "x-vcloud-authorization";
      private const string MediaPrefix = "application/vnd.evteto.vcloud.";
      private static readonly XNamespace V = "http://www.evteto.com/vcloud/v1.5";

      /// <summary>Per kind of entity: the path segment, the element of its view and its urn type.</summary>
      private static readonly Dictionary<string, string[]> Kinds = new Dictionary<string, string[]>
      {
         { "Org", new[] { "org", "Org", "org" } },
         { "Vdc", new[] { "vdc", "Vdc", "vdc" } },
         { "Network", new[] { "network", "OrgNetwork", "network" } },
         { "VAppTemplate", new[] { "vAppTemplate", "VAppTemplate", "vapptemplate" } },
         { "VApp", new[] { "vApp", "VApp", "vapp" } },
         { "Catalog", new[] { "catalog", "Catalog", "catalog" } },
         { "CatalogItem", new[] { "catalogItem", "CatalogItem", "catalogitem" } },
         { "Task", new[] { "task", "Task", "task" } },
      };

      /// <summary>Per query type: the kind of entity and the element of its records.</summary>
      private static readonly Dictionary<string, string[]> QueryTypes = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
      {
         { "vApp", new[] { "VApp", "VAppRecord" } },
         { "adminVApp", new[] { "VApp", "AdminVAppRecord" } },
         { "vAppTemplate", new[] { "VAppTemplate", "VAppTemplateRecord" } },
         { "adminVAppTemplate", new[] { "VAppTemplate", "AdminVAppTemplateRecord" } },
         { "orgVdc", new[] { "Vdc", "OrgVdcRecord" } },
         { "catalog", new[] { "Catalog", "CatalogRecord" } },
         { "catalogItem", new[] { "CatalogItem", "CatalogItemRecord" } },
         { "orgVdcNetwork", new[] { "Network", "OrgVdcNetworkRecord" } },
         { "task", new[] { "Task", "TaskRecord" } },
      };

      private readonly HttpListener _listener = new HttpListener();
      private readonly TlsListener _tls;

      /// <summary>
      /// Loads the state, makes the certificate and starts listening.
      /// </summary>
      /// <param name="dataFile">The data file; null for the sample data beside the assembly.</param>
      public CIServerStandIn(string dataFile = null)
      {
         State = new CIServerState(dataFile ?? Path.Combine(Path.GetDirectoryName(typeof(CIServerStandIn).Assembly.Location), DataFileName));
         string setting = Environment.GetEnvironmentVariable(PortSetting);
         Port = string.IsNullOrEmpty(setting) ? 0 : int.Parse(setting, CultureInfo.InvariantCulture);
         if (Port == 0)
         {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
         }
         _listener.Prefixes.Add(Url + "/");
         _listener.Start();
         _tls = new TlsListener("CI server stand-in", HttpsPortSetting, Relay);
         new Thread(Listen) { IsBackground = true, Name = "CI server stand-in" }.Start();
      }

      public CIServerState State { get; private set; }

      public int Port { get; private set; }

      /// <summary>The HTTPS port, to give to Connect-CIServer with the server 127.0.0.1.</summary>
      public int HttpsPort
      {
         get { return _tls.Port; }
      }

      /// <summary>The base address, e.g. http://127.0.0.1:5000, to give to Connect-CIServer.</summary>
      public string Url
      {
         get { return "http://" + IPAddress.Loopback + ":" + Port.ToString(CultureInfo.InvariantCulture); }
      }

      /// <summary>
      /// Starts the stand-in with the sample data, prints the address to connect to and runs until
      /// stopped (Ctrl+C).
      /// </summary>
      public static void Main()
      {
         using (var server = new CIServerStandIn())
         using (var stopped = new ManualResetEvent(false))
         {
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stopped.Set(); };
            Console.WriteLine("CI server stand-in: Connect-CIServer -Server {0} -Org EastOrg -User ann -Password ann-pass, " +
                              "over HTTPS -Server {1} -Port {2} -Force (Ctrl+C stops)", server.Url, IPAddress.Loopback, server.HttpsPort);
            stopped.WaitOne();
         }
      }

      public void Dispose()
      {
         _tls.Dispose();
         _listener.Close();
      }

      /// <summary>Relays an HTTPS connection to the HTTP endpoint, both ways, until either side closes.</summary>
      private void Relay(System.Net.Security.SslStream stream)
      {
         using (var server = new TcpClient())
         {
            server.Connect(IPAddress.Loopback, Port);
            NetworkStream plain = server.GetStream();
            stream.CopyToAsync(plain).ContinueWith(_ => server.Client.Shutdown(SocketShutdown.Send));
            plain.CopyTo(stream);
         }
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
            catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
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
            XElement body;
            HttpStatusCode status;
            lock (State.SyncRoot)
            {
               status = Handle(context.Request, response, out body);
            }
            response.StatusCode = (int)status;
            if (body != null)
            {
               byte[] bytes = Encoding.UTF8.GetBytes(new XDocument(body).ToString());
               string element = body.Name.LocalName;
               // The media type always ends in version=5.6, whatever version the Accept header
               // asked for, while the real server answers in the version that was requested.
               response.ContentType = (element == "QueryResultRecords" ? MediaPrefix + "query.records" : MediaPrefix + char.ToLowerInvariant(element[0]) + element.Substring(1)) + "+xml;version=5.6";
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

      private HttpStatusCode Handle(HttpListenerRequest request, HttpListenerResponse response, out XElement body)
      {
         body = null;
         string path = Uri.UnescapeDataString(request.Url.AbsolutePath).TrimEnd('/');
         string method = request.HttpMethod;
         // A request relayed from the HTTPS endpoint names its port in the Host header.
         string baseUrl = (new Uri("https://" + request.UserHostName).Port == HttpsPort ? "https://" + request.UserHostName
            : request.Url.GetLeftPart(UriPartial.Authority)) + "/api/";
         if (path == "/api/versions")
         {
            // The stub always lists the same four versions, while the real server lists the
            // versions its own release supports.
            body = new XElement(V + "SupportedVersions", new[] { "1.5", "5.1", "5.5", "5.6" }.Select(v =>
               new XElement(V + "VersionInfo", new XElement(V + "Version", v), new XElement(V + "LoginUrl", baseUrl + "sessions"))));
            return HttpStatusCode.OK;
         }
         string accept = request.Headers["Accept"] ?? "";
         if (!accept.Contains("xml") || !accept.Contains("version="))
         {
            return HttpStatusCode.NotAcceptable;
         }
         if (path == "/api/sessions" && method == "POST")
         {
            return Login(request, response, baseUrl, out body);
         }
         CIServerState.Session session = State.FindSession(request.Headers[AuthorizationHeader]);
         if (session == null)
         {
            return Error(HttpStatusCode.Unauthorized, "ACCESS_TO_RESOURCE_IS_FORBIDDEN", "The session is not valid.", out body);
         }

         string[] segments = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Skip(1).ToArray();
         if (path == "/api/session")
         {
            if (method == "DELETE")
            {
               State.Logout(session);
               return HttpStatusCode.NoContent;
            }
            body = SessionView(session, baseUrl);
            return HttpStatusCode.OK;
         }
         if (path == "/api/org" && method == "GET")
         {
            body = new XElement(V + "OrgList", Attr("href", baseUrl + "org/"), Attr("type", MediaPrefix + "orgList+xml"),
               State.Orgs(session).Select(o => Ref("Org", o, baseUrl)));
            return HttpStatusCode.OK;
         }
         if (path == "/api/query" && method == "GET")
         {
            return Query(session, request, baseUrl, out body);
         }
         if (segments.Length == 2 && segments[0] == "entity" && method == "GET")
         {
            XElement entity = State.Find(session, segments[1].Substring(segments[1].LastIndexOf(':') + 1));
            if (entity == null || Kinds[entity.Name.LocalName][2] != segments[1].Split(':').Reverse().Skip(1).FirstOrDefault())
            {
               return Error(HttpStatusCode.NotFound, "RESOURCE_NOT_FOUND", "No entity " + segments[1] + ".", out body);
            }
            body = new XElement(V + "Entity", Attr("href", baseUrl + "entity/" + segments[1]), Attr("id", segments[1]), Attr("name", segments[1]),
               Link("alternate", entity, baseUrl));
            return HttpStatusCode.OK;
         }

         // api/<kind>/<id>[/action/<name>]
         KeyValuePair<string, string[]> kind = Kinds.FirstOrDefault(k => segments.Length >= 2 && k.Value[0] == segments[0]);
         XElement target = kind.Key == null ? null : State.Find(session, segments[1]);
         if (target == null || target.Name != kind.Key)
         {
            return Error(HttpStatusCode.NotFound, "RESOURCE_NOT_FOUND", "No resource " + path + ".", out body);
         }
         if (segments.Length == 2 && method == "GET")
         {
            if (target.Name == "Task")
            {
               // In this stub each GET of a task moves it forward a step, so a task only finishes
               // as it is polled. On the real server, tasks run on their own whether or not anyone
               // reads them.
               State.Advance(target);
            }
            body = View(target, baseUrl);
            return HttpStatusCode.OK;
         }
         if (segments.Length == 4 && segments[2] == "action" && target.Name == "Vdc" && method == "POST")
         {
            return CreateVApp(session, target, segments[3], XDocument.Load(request.InputStream).Root, baseUrl, out body);
         }
         return Error(HttpStatusCode.MethodNotAllowed, "BAD_REQUEST", method + " is not supported on " + path + ".", out body);
      }

      private HttpStatusCode Login(HttpListenerRequest request, HttpListenerResponse response, string baseUrl, out XElement body)
      {
         string authorization = request.Headers["Authorization"] ?? "";
         string credentials = "";
         try
         {
            if (authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
               credentials = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim()));
            }
         }
         catch (FormatException)
         {
         }
         // "user@org:password"; the user name itself may hold an @.
         int colon = credentials.IndexOf(':');
         int at = colon < 0 ? -1 : credentials.LastIndexOf('@', colon);
         CIServerState.Session session = at < 0 ? null
            : State.Login(credentials.Substring(0, at), credentials.Substring(at + 1, colon - at - 1), credentials.Substring(colon + 1));
         if (session == null)
         {
            return Error(HttpStatusCode.Unauthorized, "ACCESS_TO_RESOURCE_IS_FORBIDDEN", "Invalid user name, organization or password.", out body);
         }
         response.Headers[AuthorizationHeader] = session.Key;
         body = SessionView(session, baseUrl);
         return HttpStatusCode.OK;
      }

      /// <summary>
      /// Composes an empty vApp, instantiates a vApp template or clones a vApp into the data center;
      /// the answer is the new vApp with the task that creates it.
      /// </summary>
      private HttpStatusCode CreateVApp(CIServerState.Session session, XElement vdc, string action, XElement parameters, string baseUrl, out XElement body)
      {
         string[] operation = action == "composeVApp" ? new[] { null, "vdcComposeVapp" }
            : action == "instantiateVAppTemplate" ? new[] { "VAppTemplate", "vdcInstantiateVapp" }
            : action == "cloneVApp" ? new[] { "VApp", "vdcCopyVapp" } : null;
         if (operation == null)
         {
            return Error(HttpStatusCode.NotFound, "RESOURCE_NOT_FOUND", "No action " + action + ".", out body);
         }
         XElement source = null;
         if (operation[0] != null)
         {
            string sourceHref = (string)parameters.Element(V + "Source")?.Attribute("href") ?? "";
            source = State.Find(session, sourceHref.Substring(sourceHref.LastIndexOf('/') + 1));
            if (source == null || source.Name != operation[0])
            {
               return Error(HttpStatusCode.BadRequest, "INVALID_REFERENCE", "The source " + sourceHref + " does not exist.", out body);
            }
         }
         string name = (string)parameters.Attribute("name");
         if (string.IsNullOrEmpty(name))
         {
            return Error(HttpStatusCode.BadRequest, "BAD_REQUEST", "The vApp needs a name.", out body);
         }
         string description = (string)parameters.Element(V + "Description") ?? (string)source?.Attribute("description");
         XElement vApp = State.CreateVApp(session, vdc, name, description, operation[1]);
         if (vApp == null)
         {
            return Error(HttpStatusCode.BadRequest, "DUPLICATE_NAME", "The vApp name \"" + name + "\" is already in use in " + vdc.Attribute("name").Value + ".", out body);
         }
         body = View(vApp, baseUrl);
         return HttpStatusCode.Created;
      }

      private HttpStatusCode Query(CIServerState.Session session, HttpListenerRequest request, string baseUrl, out XElement body)
      {
         string[] type;
         if (!QueryTypes.TryGetValue(request.QueryString["type"] ?? "", out type))
         {
            return Error(HttpStatusCode.BadRequest, "BAD_REQUEST", "Unknown query type.", out body);
         }
         // Only the type and filter parameters are read. Page, pageSize, sorting and format are
         // ignored, and every match comes back on a single page, where the real query service
         // splits results into pages.
         List<XElement> records = State.Visible(session, type[0]).Select(e => Record(type[1], e, baseUrl))
            .Where(r => Matches(r, request.QueryString["filter"])).ToList();
         body = new XElement(V + "QueryResultRecords", Attr("href", baseUrl + "query" + request.Url.Query), Attr("total", records.Count),
            Attr("page", 1), Attr("pageSize", Math.Max(records.Count, 1)), records);
         return HttpStatusCode.OK;
      }

      /// <summary>
      /// Filters "a==x" joined by "," (or) and ";" (and), in parentheses or not, against the
      /// record's attributes; "*" matches any text and %XX escapes a character.
      /// </summary>
      private static bool Matches(XElement record, string filter)
      {
         if (string.IsNullOrEmpty(filter))
         {
            return true;
         }
         // Only the == comparison is understood here; the real filter syntax also has other
         // operators, such as != and =gt=.
         return filter.Split(';').All(group => group.Trim('(', ')').Split(',').Any(term =>
         {
            string[] pair = term.Split(new[] { "==" }, StringSplitOptions.None);
            string value = (string)record.Attribute(pair[0]) ?? "";
            string pattern = "^" + System.Text.RegularExpressions.Regex.Escape(Uri.UnescapeDataString(pair.Length > 1 ? pair[1] : "")).Replace("\\*", ".*") + "$";
            return System.Text.RegularExpressions.Regex.IsMatch(value, pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
         }));
      }

      private XElement Record(string element, XElement e, string baseUrl)
      {
         XElement vdc = e.Ancestors("Vdc").FirstOrDefault();
         XElement org = e.Ancestors("Org").FirstOrDefault();
         XElement item = e.Name == "VAppTemplate" ? e.Ancestors("Org").Descendants("CatalogItem").FirstOrDefault(i => (string)i.Attribute("entity") == (string)e.Attribute("id")) : null;
         return new XElement(V + element, Attr("href", Href(e, baseUrl)), Attr("id", Urn(e)), Attr("name", (string)e.Attribute("name")),
            vdc == null ? null : new[] { Attr("vdc", Href(vdc, baseUrl)), Attr("vdcName", vdc.Attribute("name").Value) },
            org == null ? null : new[] { Attr("org", Href(org, baseUrl)), Attr("orgName", org.Attribute("name").Value) },
            e.Name == "VApp" ? new[] { Attr("status", StatusName((string)e.Attribute("status"))), Attr("isBusy", State.RunningTask(e) != null ? "true" : "false"),
               Attr("isDeployed", "false"), Attr("numberOfVMs", 0), Attr("ownerName", (string)e.Attribute("owner")) } : null,
            item == null ? null : new[] { Attr("catalogName", item.Parent.Attribute("name").Value), Attr("status", "RESOLVED") },
            e.Name == "Task" ? new[] { Attr("status", (string)e.Attribute("status")), Attr("operationName", (string)e.Attribute("operationName")) } : null);
      }

      private static string StatusName(string status)
      {
         return status == "8" ? "POWERED_OFF" : status == "4" ? "POWERED_ON" : status == "1" ? "RESOLVED" : "UNRESOLVED";
      }

      /// <summary>The view of an entity, with its links to parent and children.</summary>
      private XElement View(XElement e, string baseUrl)
      {
         string kind = e.Name.LocalName;
         var view = new XElement(V + Kinds[kind][1], Attr("href", Href(e, baseUrl)), Attr("type", MediaType(kind)), Attr("id", Urn(e)),
            Attr("name", (string)e.Attribute("name")));
         XElement parent = kind == "Task" ? null : e.Parent;
         if (parent != null && parent.Name != "CIServer")
         {
            view.Add(Link("up", parent, baseUrl));
         }
         view.Add(e.Elements().Where(c => Kinds.ContainsKey(c.Name.LocalName) && kind == "Org").Select(c => Link("down", c, baseUrl)));
         if (kind == "Vdc")
         {
            view.Add(new[] { "composeVApp", "instantiateVAppTemplate", "cloneVApp" }.Select(a =>
               new XElement(V + "Link", Attr("rel", "add"), Attr("href", Href(e, baseUrl) + "/action/" + a), Attr("type", MediaPrefix + a + "Params+xml"))));
         }
         if (e.Attribute("description") != null)
         {
            view.Add(new XElement(V + "Description", (string)e.Attribute("description")));
         }
         switch (kind)
         {
            case "Vdc":
               view.Add(new XElement(V + "ResourceEntities", e.Elements().Where(c => c.Name == "VApp" || c.Name == "VAppTemplate").Select(c => Ref("ResourceEntity", c, baseUrl))),
                  new XElement(V + "AvailableNetworks", e.Elements("Network").Select(c => Ref("Network", c, baseUrl))));
               break;
            case "Catalog":
               view.Add(new XElement(V + "CatalogItems", e.Elements("CatalogItem").Select(c => Ref("CatalogItem", c, baseUrl))));
               break;
            case "CatalogItem":
               view.Add(Ref("Entity", e.Parent.Parent.Descendants("VAppTemplate").First(t => (string)t.Attribute("id") == (string)e.Attribute("entity")), baseUrl));
               break;
            case "VApp":
               XElement task = State.RunningTask(e);
               // Deployed is always false here, unlike the real server, which reports whether the
               // vApp is deployed.
               view.Add(Attr("status", (string)e.Attribute("status")), Attr("deployed", "false"), task == null ? null : new XElement(V + "Tasks", View(task, baseUrl)),
                  new XElement(V + "Owner", new XElement(V + "User", Attr("name", (string)e.Attribute("owner")))));
               break;
            case "VAppTemplate":
               // Every template gets the same fixed status, where the real server reports each
               // template's own.
               view.Add(Attr("status", "8"));
               break;
            case "Task":
               // Progress is fixed at 100 once the status is success and 50 otherwise, not a
               // measured percentage as the real server reports.
               view.Add(Attr("status", (string)e.Attribute("status")), Attr("operationName", (string)e.Attribute("operationName")),
                  new XElement(V + "Owner", Attr("href", baseUrl + "vApp/" + (string)e.Attribute("owner")), Attr("type", MediaType("VApp"))),
                  new XElement(V + "User", Attr("name", (string)e.Attribute("user"))),
                  new XElement(V + "Progress", (string)e.Attribute("status") == "success" ? 100 : 50));
               break;
         }
         return view;
      }

      private XElement SessionView(CIServerState.Session session, string baseUrl)
      {
         return new XElement(V + "Session", Attr("href", baseUrl + "session/"), Attr("type", MediaPrefix + "session+xml"),
            Attr("user", session.User), Attr("org", (string)session.Org.Attribute("name")),
            new XElement(V + "Link", Attr("rel", "down"), Attr("type", MediaPrefix + "orgList+xml"), Attr("href", baseUrl + "org/")));
      }

      private static HttpStatusCode Error(HttpStatusCode status, string minorCode, string message, out XElement body)
      {
         body = new XElement(V + "Error", Attr("majorErrorCode", (int)status), Attr("minorErrorCode", minorCode), Attr("message", message));
         return status;
      }

      private static string Href(XElement e, string baseUrl)
      {
         return baseUrl + Kinds[e.Name.LocalName][0] + "/" + (string)e.Attribute("id");
      }

      private static string Urn(XElement e)
      {
         return "urn:vcloud:" + Kinds[e.Name.LocalName][2] + ":" + (string)e.Attribute("id");
      }

      private static string MediaType(string kind)
      {
         string element = Kinds[kind][1];
         return MediaPrefix + char.ToLowerInvariant(element[0]) + element.Substring(1) + "+xml";
      }

      private static XElement Ref(string element, XElement e, string baseUrl)
      {
         return new XElement(V + element, Attr("href", Href(e, baseUrl)), Attr("type", MediaType(e.Name.LocalName)), Attr("name", (string)e.Attribute("name")));
      }

      private static XElement Link(string rel, XElement e, string baseUrl)
      {
         return new XElement(V + "Link", Attr("rel", rel), Ref("Link", e, baseUrl).Attributes());
      }

      private static XAttribute Attr(string name, object value)
      {
         return value == null ? null : new XAttribute(name, value);
      }
   }
}
