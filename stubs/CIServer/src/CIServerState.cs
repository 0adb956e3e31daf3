// Plain stand-in for the CI server (cloud director): the state the stand-in serves, loaded from a
// sample data file (organizations, users, virtual data centers with networks, vApp templates and
// vApps, catalogs), the sessions opened on it and the tasks of the operations that create vApps.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Linq;

namespace EvteTo.CIServer.StandIn
{
   /// <summary>
   /// The organizations of the CI server stand-in, its open sessions and its tasks. Every entity is
   /// an element with a unique id; a user sees its own organization, a user of "System" sees all.
   /// </summary>
   public sealed class CIServerState
   {
      public const string SystemOrg = "System";

      private readonly object _syncRoot = new object();
      private readonly Dictionary<string, Session> _sessions = new Dictionary<string, Session>();
      private readonly XElement _root;

      /// <summary>
      /// Loads the state from a data file.
      /// </summary>
      public CIServerState(string dataFile)
      {
         _root = XDocument.Load(dataFile).Root;
      }

      /// <summary>The lock every read and change of the state takes.</summary>
      public object SyncRoot
      {
         get { return _syncRoot; }
      }

      /// <summary>
      /// Checks the user, organization and password and opens a session.
      /// </summary>
      /// <returns>The new session, or null when the login is refused.</returns>
      public Session Login(string user, string org, string password)
      {
         XElement account = _root.Elements("Org")
            .Where(o => string.Equals((string)o.Attribute("name"), org, StringComparison.OrdinalIgnoreCase))
            .Elements("User").FirstOrDefault(u => string.Equals((string)u.Attribute("name"), user, StringComparison.OrdinalIgnoreCase));
         if (account == null || (string)account.Attribute("password") != password)
         {
            return null;
         }
         var session = new Session { Key = Convert.ToBase64String(RandomNumberGenerator.GetBytes(24)), User = (string)account.Attribute("name"), Org = account.Parent };
         _sessions[session.Key] = session;
         return session;
      }

      /// <summary>The open session of a key; null when there is none.</summary>
      public Session FindSession(string key)
      {
         Session session;
         _sessions.TryGetValue(key ?? "", out session);
         return session;
      }

      /// <summary>Ends a session; its key is refused from then on.</summary>
      public void Logout(Session session)
      {
         _sessions.Remove(session.Key);
      }

      /// <summary>The organizations a session sees.</summary>
      public IEnumerable<XElement> Orgs(Session session)
      {
         return _root.Elements("Org").Where(o => session.IsSystem || o == session.Org);
      }

      /// <summary>The entities of one kind (element name) a session sees.</summary>
      public IEnumerable<XElement> Visible(Session session, string kind)
      {
         return kind == "Org" ? Orgs(session) : Orgs(session).Descendants(kind);
      }

      /// <summary>The entity of an id that a session sees; null when there is none.</summary>
      public XElement Find(Session session, string id)
      {
         return Orgs(session).DescendantsAndSelf().Concat(_root.Elements("Task"))
            .FirstOrDefault(e => (string)e.Attribute("id") == id && e.Name != "User" &&
                                 (e.Name != "Task" || session.IsSystem || (string)e.Attribute("org") == (string)session.Org.Attribute("id")));
      }

      /// <summary>
      /// Creates a vApp in a data center, busy until its task has run, and the task that creates
      /// it. The name must be new in the data center.
      /// </summary>
      /// <returns>The new vApp, or null when the name is taken.</returns>
      public XElement CreateVApp(Session session, XElement vdc, string name, string description, string operationName)
      {
         if (vdc.Elements("VApp").Any(v => string.Equals((string)v.Attribute("name"), name, StringComparison.OrdinalIgnoreCase)))
         {
            return null;
         }
         var vApp = new XElement("VApp", new XAttribute("id", Guid.NewGuid().ToString()), new XAttribute("name", name),
            new XAttribute("description", description ?? ""), new XAttribute("status", "0"), new XAttribute("owner", session.User));
         vdc.Add(vApp);
         _root.Add(new XElement("Task", new XAttribute("id", Guid.NewGuid().ToString()), new XAttribute("name", "task"), new XAttribute("operationName", operationName),
            new XAttribute("status", "running"), new XAttribute("owner", (string)vApp.Attribute("id")),
            new XAttribute("org", (string)session.Org.Attribute("id")), new XAttribute("user", session.User)));
         return vApp;
      }

      /// <summary>
      /// A task runs until it is read once more after it was started: it then succeeds and its vApp
      /// is resolved (powered off).
      /// </summary>
      public void Advance(XElement task)
      {
         if ((string)task.Attribute("status") == "running" && task.Attribute("read") != null)
         {
            task.SetAttributeValue("status", "success");
            XElement vApp = _root.Descendants("VApp").FirstOrDefault(v => (string)v.Attribute("id") == (string)task.Attribute("owner"));
            if (vApp != null)
            {
               vApp.SetAttributeValue("status", "8");
            }
         }
         task.SetAttributeValue("read", "true");
      }

      /// <summary>The task that is still creating a vApp; null when there is none.</summary>
      public XElement RunningTask(XElement vApp)
      {
         return _root.Elements("Task").FirstOrDefault(t => (string)t.Attribute("owner") == (string)vApp.Attribute("id") && (string)t.Attribute("status") == "running");
      }

      /// <summary>
      /// An open session of a user.
      /// </summary>
      public sealed class Session
      {
         public string Key { get; set; }
         public string User { get; set; }
         public XElement Org { get; set; }

         public bool IsSystem
         {
            get { return (string)Org.Attribute("name") == SystemOrg; }
         }
      }
   }
}
