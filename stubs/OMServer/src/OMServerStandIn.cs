// Stand-in for the OM server: a loopback HTTPS endpoint (self-signed certificate made at start)
// that answers the REST requests of the OM views (token acquire/release, current version,
// adapter instances, resources, resource properties, stats and stat keys, alert types, alert definitions, recommendations,
// alerts and alert actions, users)
// on the state loaded from a data file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Text;
using System.Xml.Linq;
using EvteTo.StandIn;

namespace EvteTo.OMServer.StandIn
{
   /// <summary>
   /// An OM server stand-in listening on 127.0.0.1 over TLS with a self-signed certificate (so
   /// clients must accept an untrusted certificate). A login (POST api/auth/token/acquire) returns
   /// a token that every other request sends as "Authorization: OpsToken &lt;token&gt;". Bodies are
   /// XML in the OM namespace; one request is served per connection.
   /// </summary>
   public sealed class OMServerStandIn : IDisposable
   {
      /// <summary>
      /// The environment variable with the loopback port to listen on; when not set or 0 a free port
      /// is taken.
      /// </summary>
      public const string PortSetting = "EVTETO_OM_PORT";

      /// <summary>The name of the sample data file shipped beside the assembly.</summary>
      public const string DataFileName = "OMServerData.xml";

      private const string TokenScheme = "OpsToken ";
      private static readonly XNamespace Ops = "http://webservice.evteto.com/vRealizeOpsMgr/1.0/";

      private readonly TlsListener _listener;

      /// <summary>
      /// Loads the state, makes the certificate and starts listening.
      /// </summary>
      /// <param name="dataFile">The data file; null for the sample data beside the assembly.</param>
      public OMServerStandIn(string dataFile = null)
      {
         State = new OMServerState(dataFile ?? Path.Combine(Path.GetDirectoryName(typeof(OMServerStandIn).Assembly.Location), DataFileName));
         _listener = new TlsListener("OM server stand-in", PortSetting, Serve);
      }

      public OMServerState State { get; private set; }

      public int Port
      {
         get { return _listener.Port; }
      }

      /// <summary>The server name to give to Connect-OMServer, with -Port.</summary>
      public string Server
      {
         get { return IPAddress.Loopback.ToString(); }
      }

      public void Dispose()
      {
         _listener.Dispose();
      }

      private void Serve(SslStream stream)
      {
         var request = Request.Read(stream);
         if (request == null)
         {
            return;
         }
         XElement body;
         HttpStatusCode status;
         try
         {
            status = Handle(request, out body);
         }
         catch (Exception ex)
         {
            status = HttpStatusCode.InternalServerError;
            body = Error(status, ex.Message);
         }
         byte[] content = body == null ? new byte[0] : Encoding.UTF8.GetBytes(new XDocument(body).ToString());
         var head = new StringBuilder();
         head.Append("HTTP/1.1 ").Append((int)status).Append(' ').Append(status).Append("\r\n");
         if (body != null)
         {
            head.Append("Content-Type: application/xml; charset=utf-8\r\n");
         }
         head.Append("Content-Length: ").Append(content.Length).Append("\r\n");
         head.Append("Connection: close\r\n\r\n");
         byte[] headBytes = Encoding.ASCII.GetBytes(head.ToString());
         stream.Write(headBytes, 0, headBytes.Length);
         stream.Write(content, 0, content.Length);
         stream.Flush();
      }

      private HttpStatusCode Handle(Request request, out XElement body)
      {
         body = null;
         string path = request.Path.TrimEnd('/');

         if (request.Method == "POST" && path == "/api/auth/token/acquire")
         {
            XElement login = XElement.Parse(request.Body);
            OMServerState.Session session = State.Login((string)login.Element(Ops + "username"), (string)login.Element(Ops + "password"));
            if (session == null)
            {
               body = Error(HttpStatusCode.Unauthorized, "Invalid username or password.");
               return HttpStatusCode.Unauthorized;
            }
            body = new XElement(Ops + "authToken",
               new XElement(Ops + "token", session.Token),
               new XElement(Ops + "validity", OMServerState.ToApiTime(session.ExpiresAt)),
               new XElement(Ops + "expiresAt", session.ExpiresAt.ToString("R", CultureInfo.InvariantCulture)));
            return HttpStatusCode.OK;
         }

         string authorization = request.Header("Authorization");
         OMServerState.Session current = authorization != null && authorization.StartsWith(TokenScheme, StringComparison.Ordinal)
            ? State.FindSession(authorization.Substring(TokenScheme.Length))
            : null;
         if (current == null)
         {
            body = Error(HttpStatusCode.Unauthorized, "The session token is missing, unknown or expired.");
            return HttpStatusCode.Unauthorized;
         }

         switch (request.Method + " " + path)
         {
            case "POST /api/auth/token/release":
               State.Logout(current.Token);
               return HttpStatusCode.OK;
            case "GET /api/versions/current":
               // The release name and the 1.0 version are fixed here, whereas a real server
               // reports its own release.
               body = new XElement(Ops + "applicationVersion",
                  new XElement(Ops + "releaseName", "OM server stand-in"),
                  new XElement(Ops + "major", 1),
                  new XElement(Ops + "minor", 0));
               return HttpStatusCode.OK;
            case "GET /api/resources":
               body = new XElement(Ops + "resourceDtoList", Page(request, FilterResources(request)).Select(ResourceXml));
               return HttpStatusCode.OK;
            case "GET /api/adapters":
               body = new XElement(Ops + "adapterInstancesInfoDto", Having(request, "adapterKindKey", State.Resources.Where(r => (string)r.Attribute("isAdapterInstance") == "true"), "adapterKind")
                  .Select(r => new XElement(Ops + "adapterinstance", ResourceXml(r).Element(Ops + "resourceKey"), new XElement(Ops + "id", (string)r.Attribute("id")))));
               return HttpStatusCode.OK;
            case "GET /api/adapterkinds":
               body = new XElement(Ops + "adapterKinds", State.AdapterKinds.Select(a => new XElement(Ops + "adapterkind",
                  new XElement(Ops + "name", (string)a.Attribute("name")),
                  new XElement(Ops + "description", (string)a.Attribute("description")),
                  a.Elements("resourceKind").Select(r => new XElement(Ops + "resourceKinds", (string)r.Attribute("key"))),
                  new XElement(Ops + "key", (string)a.Attribute("key")))));
               return HttpStatusCode.OK;
            case "GET /api/resources/stats":
               body = new XElement(Ops + "resourcesStats", StatsXml(request));
               return HttpStatusCode.OK;
            case "GET /api/alerts/types":
               body = new XElement(Ops + "alertTypes", State.AlertTypes.Select(AlertTypeXml));
               return HttpStatusCode.OK;
            case "GET /api/alertdefinitions":
               body = new XElement(Ops + "alertDefinitions",
                  Page(request, Having(request, "id", State.AlertDefinitions, "id")).Select(AlertDefinitionXml));
               return HttpStatusCode.OK;
            case "GET /api/alerts":
               body = AlertsXml(Page(request, Having(request, "resourceId", Having(request, "id", State.Alerts, "id"), "resourceId")));
               return HttpStatusCode.OK;
            case "POST /api/alerts":
               return ChangeAlerts(request, current, out body);
            case "GET /api/recommendations":
               body = new XElement(Ops + "recommendations",
                  Having(request, "id", State.Recommendations, "id").Select(r => new XElement(Ops + "recommendation",
                     new XElement(Ops + "id", (string)r.Attribute("id")),
                     new XElement(Ops + "description", (string)r.Attribute("description")))));
               return HttpStatusCode.OK;
            case "GET /api/auth/users":
               body = new XElement(Ops + "userlist",
                  Having(request, "username", Having(request, "id", State.Users, "id"), "username").Select(UserXml));
               return HttpStatusCode.OK;
         }

         string[] segments = path.Split('/');
         XElement resource = request.Method == "GET" && segments.Length == 5 && path.StartsWith("/api/resources/", StringComparison.Ordinal)
            ? State.Resources.FirstOrDefault(r => (string)r.Attribute("id") == segments[3])
            : null;
         if (resource != null && segments[4] == "statkeys")
         {
            body = new XElement(Ops + "statKeyList", resource.Elements("stat").Select(stat =>
               new XElement(Ops + "statkey", new XElement(Ops + "key", (string)stat.Attribute("key")))));
            return HttpStatusCode.OK;
         }
         if (resource != null && segments[4] == "properties")
         {
            body = new XElement(Ops + "resourceProperties", new XElement(Ops + "resourceId", segments[3]), resource.Elements("property").Select(p =>
               new XElement(Ops + "property", new XElement(Ops + "name", (string)p.Attribute("name")), new XElement(Ops + "value", (string)p.Attribute("value")))));
            return HttpStatusCode.OK;
         }

         XElement adapterKind = segments.Length >= 5 && segments[2] == "adapterkinds" && segments[4] == "resourcekinds"
            ? State.AdapterKinds.FirstOrDefault(a => (string)a.Attribute("key") == segments[3])
            : null;
         if (request.Method == "GET" && adapterKind != null && segments.Length == 5)
         {
            body = new XElement(Ops + "resourceKinds", Page(request, adapterKind.Elements("resourceKind")).Select(r => new XElement(Ops + "resourcekind",
               new XElement(Ops + "name", (string)r.Attribute("name")),
               new XElement(Ops + "adapterKind", (string)adapterKind.Attribute("key")),
               new XElement(Ops + "key", (string)r.Attribute("key")))));
            return HttpStatusCode.OK;
         }
         XElement resourceKind = adapterKind != null && segments.Length == 7 && segments[6] == "statkeys"
            ? adapterKind.Elements("resourceKind").FirstOrDefault(r => (string)r.Attribute("key") == segments[5])
            : null;
         if (request.Method == "GET" && resourceKind != null)
         {
            body = new XElement(Ops + "resourceTypeAttributeList", resourceKind.Elements("statKey").Select(k => new XElement(Ops + "resourcekindattribute",
               new XElement(Ops + "key", (string)k.Attribute("key")),
               new XElement(Ops + "unit", (string)k.Attribute("unit")),
               new XElement(Ops + "description", (string)k.Attribute("description")))));
            return HttpStatusCode.OK;
         }

         body = Error(HttpStatusCode.NotFound, "No such resource: " + request.Method + " " + path);
         return HttpStatusCode.NotFound;
      }

      private HttpStatusCode ChangeAlerts(Request request, OMServerState.Session session, out XElement body)
      {
         string[] ids = XElement.Parse(request.Body).Elements(Ops + "uuids").Select(e => e.Value).ToArray();
         var alerts = State.Alerts.Where(a => ids.Contains((string)a.Attribute("id"))).ToList();
         if (alerts.Count != ids.Length)
         {
            body = Error(HttpStatusCode.NotFound, "Unknown alert id.");
            return HttpStatusCode.NotFound;
         }
         string minutesText = request.Query("minutes").FirstOrDefault();
         int? minutes = minutesText == null ? (int?)null : int.Parse(minutesText, CultureInfo.InvariantCulture);
         foreach (XElement alert in alerts)
         {
            if (!State.ChangeAlert(alert, request.Query("action").FirstOrDefault(), minutes, session.UserId))
            {
               body = Error(HttpStatusCode.BadRequest, "Unknown alert action.");
               return HttpStatusCode.BadRequest;
            }
         }
         body = AlertsXml(alerts);
         return HttpStatusCode.OK;
      }

      /// <summary>
      /// The name filter matches a part of the name, ignoring case; the other filters match whole
      /// values.
      /// </summary>
      private IEnumerable<XElement> FilterResources(Request request)
      {
         string[] names = request.Query("name");
         IEnumerable<XElement> resources = State.Resources.Where(r => names.Length == 0 ||
            names.Any(n => ((string)r.Attribute("name")).IndexOf(n, StringComparison.OrdinalIgnoreCase) >= 0));
         resources = Having(request, "resourceKind", resources, "resourceKind");
         resources = Having(request, "adapterKind", resources, "adapterKind");
         resources = Having(request, "adapterInstanceId", resources, "adapterInstance");
         return Having(request, "resourceId", resources, "id");
      }

      /// <summary>Keeps the items whose attribute is one of the values of the query parameter, if given.</summary>
      private static IEnumerable<XElement> Having(Request request, string parameter, IEnumerable<XElement> items, string attribute)
      {
         string[] values = request.Query(parameter);
         return values.Length == 0 ? items : items.Where(i => values.Contains((string)i.Attribute(attribute), StringComparer.OrdinalIgnoreCase));
      }

      /// <summary>Page numbers start at 0; a page past the end is empty.</summary>
      private static IEnumerable<XElement> Page(Request request, IEnumerable<XElement> items)
      {
         string page = request.Query("page").FirstOrDefault();
         string pageSize = request.Query("pageSize").FirstOrDefault();
         int size = pageSize == null ? 1000 : int.Parse(pageSize, CultureInfo.InvariantCulture);
         int number = page == null ? 0 : int.Parse(page, CultureInfo.InvariantCulture);
         return items.Skip(number * size).Take(size).ToList();
      }

      private static XElement ResourceXml(XElement resource)
      {
         // dtEnabled is always written as true here rather than read from the data file, whereas a
         // real server reports each resource's own setting.
         return new XElement(Ops + "resource",
            new XElement(Ops + "resourceKey",
               new XElement(Ops + "name", (string)resource.Attribute("name")),
               new XElement(Ops + "adapterKindKey", (string)resource.Attribute("adapterKind")),
               new XElement(Ops + "resourceKindKey", (string)resource.Attribute("resourceKind")),
               new XElement(Ops + "resourceIdentifiers",
                  new XElement(Ops + "identifierType", new XElement(Ops + "name", "Name")),
                  new XElement(Ops + "value", (string)resource.Attribute("name"))),
               resource.Attribute("entityId") == null ? null : new XElement(Ops + "resourceIdentifiers",
                  new XElement(Ops + "identifierType", new XElement(Ops + "name", "VMEntityObjectID")),
                  new XElement(Ops + "value", (string)resource.Attribute("entityId")))),
            new XElement(Ops + "resourceStatusStates",
               new XElement(Ops + "adapterInstanceId", (string)resource.Attribute("adapterInstance") ?? "adapter-" + (string)resource.Attribute("adapterKind")),
               new XElement(Ops + "resourceStatus", (string)resource.Attribute("status")),
               new XElement(Ops + "resourceState", (string)resource.Attribute("state"))),
            new XElement(Ops + "resourceHealth", (string)resource.Attribute("health")),
            new XElement(Ops + "resourceHealthValue", (string)resource.Attribute("healthValue")),
            new XElement(Ops + "dtEnabled", "true"),
            new XElement(Ops + "creationTime", (string)resource.Attribute("created")),
            new XElement(Ops + "identifier", (string)resource.Attribute("id")));
      }

      /// <summary>
      /// The samples of the asked resources and stat keys (all keys when none is asked) that lie
      /// between begin and end, as stored (no roll-up, so the interval unit is empty).
      /// </summary>
      private IEnumerable<XElement> StatsXml(Request request)
      {
         string beginText = request.Query("begin").FirstOrDefault();
         string endText = request.Query("end").FirstOrDefault();
         long begin = beginText == null ? long.MinValue : long.Parse(beginText, CultureInfo.InvariantCulture);
         long end = endText == null ? long.MaxValue : long.Parse(endText, CultureInfo.InvariantCulture);
         foreach (XElement resource in Having(request, "resourceId", State.Resources, "id"))
         {
            var stats = new List<XElement>();
            foreach (XElement stat in Having(request, "statKey", resource.Elements("stat"), "key"))
            {
               string[] times = ((string)stat.Attribute("times")).Split(' ');
               string[] data = ((string)stat.Attribute("data")).Split(' ');
               int[] kept = Enumerable.Range(0, times.Length)
                  .Where(i => long.Parse(times[i], CultureInfo.InvariantCulture) >= begin && long.Parse(times[i], CultureInfo.InvariantCulture) <= end)
                  .ToArray();
               if (kept.Length > 0)
               {
                  stats.Add(new XElement(Ops + "statlist",
                     new XElement(Ops + "timestamps", string.Join(" ", kept.Select(i => times[i]))),
                     new XElement(Ops + "statKey", new XElement(Ops + "key", (string)stat.Attribute("key"))),
                     new XElement(Ops + "intervalUnit"),
                     new XElement(Ops + "data", string.Join(" ", kept.Select(i => data[i])))));
               }
            }
            yield return new XElement(Ops + "statsofresource",
               new XElement(Ops + "resourceId", (string)resource.Attribute("id")),
               stats);
         }
      }

      private static XElement AlertTypeXml(XElement type)
      {
         return new XElement(Ops + "alertType",
            new XElement(Ops + "id", (string)type.Attribute("id")),
            new XElement(Ops + "name", (string)type.Attribute("name")),
            new XElement(Ops + "description", (string)type.Attribute("description")),
            type.Elements("subType").Select(s => new XElement(Ops + "subTypes",
               new XElement(Ops + "id", (string)s.Attribute("id")),
               new XElement(Ops + "name", (string)s.Attribute("name")),
               new XElement(Ops + "description", (string)s.Attribute("description")))));
      }

      private static XElement AlertDefinitionXml(XElement definition)
      {
         // waitCycles and cancelCycles are fixed at 1 for every definition rather than taken from
         // the data file, whereas a real server returns each definition's configured values.
         return new XElement(Ops + "alertdefinition",
            new XElement(Ops + "id", (string)definition.Attribute("id")),
            new XElement(Ops + "name", (string)definition.Attribute("name")),
            new XElement(Ops + "description", (string)definition.Attribute("description")),
            new XElement(Ops + "adapterKindKey", (string)definition.Attribute("adapterKind")),
            new XElement(Ops + "resourceKindKey", (string)definition.Attribute("resourceKind")),
            new XElement(Ops + "waitCycles", 1),
            new XElement(Ops + "cancelCycles", 1),
            new XElement(Ops + "type", (string)definition.Attribute("type")),
            new XElement(Ops + "subType", (string)definition.Attribute("subType")),
            new XElement(Ops + "states",
               new XElement(Ops + "impact",
                  new XElement(Ops + "impactType", "BADGE"),
                  new XElement(Ops + "detail", (string)definition.Attribute("impact"))),
               definition.Elements("recommendation").Select(r => new XElement(Ops + "recommendationPriorityMap",
                  new XElement(Ops + "key", (string)r.Attribute("key")),
                  new XElement(Ops + "value", (string)r.Attribute("priority")))),
               new XElement(Ops + "severity", (string)definition.Attribute("severity"))));
      }

      private XElement AlertsXml(IEnumerable<XElement> alerts)
      {
         return new XElement(Ops + "alerts", alerts.Select(alert =>
         {
            XElement definition = State.AlertDefinitions.FirstOrDefault(d => (string)d.Attribute("id") == (string)alert.Attribute("definitionId"));
            return new XElement(Ops + "alert",
               new XElement(Ops + "alertId", (string)alert.Attribute("id")),
               new XElement(Ops + "resourceId", (string)alert.Attribute("resourceId")),
               new XElement(Ops + "alertLevel", (string)alert.Attribute("level")),
               definition == null ? null : new XElement(Ops + "type", (string)definition.Attribute("type")),
               definition == null ? null : new XElement(Ops + "subType", (string)definition.Attribute("subType")),
               new XElement(Ops + "status", (string)alert.Attribute("status")),
               new XElement(Ops + "startTimeUTC", (string)alert.Attribute("start")),
               new XElement(Ops + "cancelTimeUTC", (string)alert.Attribute("cancel") ?? "0"),
               new XElement(Ops + "updateTimeUTC", (string)alert.Attribute("update") ?? (string)alert.Attribute("start")),
               new XElement(Ops + "suspendUntilTimeUTC", (string)alert.Attribute("suspendUntil") ?? "0"),
               new XElement(Ops + "controlState", (string)alert.Attribute("controlState")),
               alert.Attribute("ownerId") == null ? null : new XElement(Ops + "ownerId", (string)alert.Attribute("ownerId")),
               new XElement(Ops + "alertDefinitionId", (string)alert.Attribute("definitionId")),
               definition == null ? null : new XElement(Ops + "alertDefinitionName", (string)definition.Attribute("name")));
         }));
      }

      private static XElement UserXml(XElement user)
      {
         // Every user is reported as enabled, whatever the data file holds, whereas a real server
         // reports each account's actual state.
         return new XElement(Ops + "user",
            new XElement(Ops + "id", (string)user.Attribute("id")),
            new XElement(Ops + "username", (string)user.Attribute("username")),
            new XElement(Ops + "firstName", (string)user.Attribute("firstName")),
            new XElement(Ops + "lastName", (string)user.Attribute("lastName")),
            new XElement(Ops + "enabled", "true"));
      }

      private static XElement Error(HttpStatusCode status, string message)
      {
         return new XElement(Ops + "error",
            new XAttribute(Ops + "httpStatusCode", (int)status),
            new XAttribute(Ops + "apiErrorCode", (int)status),
            new XElement(Ops + "message", message));
      }

      /// <summary>One HTTP/1.1 request: method, path, query parameters (repeatable), headers, body.</summary>
      private sealed class Request
      {
         private readonly Dictionary<string, List<string>> _query = new Dictionary<string, List<string>>();
         private readonly Dictionary<string, string> _headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

         public string Method { get; private set; }

         public string Path { get; private set; }

         public string Body { get; private set; }

         public string[] Query(string name)
         {
            List<string> values;
            return _query.TryGetValue(name, out values) ? values.ToArray() : new string[0];
         }

         public string Header(string name)
         {
            string value;
            return _headers.TryGetValue(name, out value) ? value : null;
         }

         public static Request Read(Stream stream)
         {
            string requestLine = ReadLine(stream);
            if (string.IsNullOrEmpty(requestLine))
            {
               return null;
            }
            string[] parts = requestLine.Split(' ');
            var request = new Request { Method = parts[0] };
            string target = parts[1];
            int question = target.IndexOf('?');
            request.Path = Uri.UnescapeDataString(question < 0 ? target : target.Substring(0, question));
            if (question >= 0)
            {
               foreach (string pair in target.Substring(question + 1).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
               {
                  int equals = pair.IndexOf('=');
                  string name = WebUtility.UrlDecode(equals < 0 ? pair : pair.Substring(0, equals));
                  string value = equals < 0 ? string.Empty : WebUtility.UrlDecode(pair.Substring(equals + 1));
                  List<string> values;
                  if (!request._query.TryGetValue(name, out values))
                  {
                     request._query[name] = values = new List<string>();
                  }
                  values.Add(value);
               }
            }
            string line;
            while (!string.IsNullOrEmpty(line = ReadLine(stream)))
            {
               int colon = line.IndexOf(':');
               request._headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            // Only a Content-Length body is read; a request sent with chunked transfer encoding
            // gets an empty body here, whereas an HTTP/1.1 server must accept chunked request
            // bodies.
            string lengthText = request.Header("Content-Length");
            int length = lengthText == null ? 0 : int.Parse(lengthText, CultureInfo.InvariantCulture);
            var body = new byte[length];
            int read = 0;
            while (read < length)
            {
               int count = stream.Read(body, read, length - read);
               if (count == 0)
               {
                  break;
               }
               read += count;
            }
            request.Body = Encoding.UTF8.GetString(body, 0, read);
            return request;
         }

         private static string ReadLine(Stream stream)
         {
            var bytes = new List<byte>();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
            {
               if (b != '\r')
               {
                  bytes.Add((byte)b);
               }
            }
            return Encoding.ASCII.GetString(bytes.ToArray());
         }
      }
   }
}
