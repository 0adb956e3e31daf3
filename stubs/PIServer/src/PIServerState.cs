// Stand-in for the PI server (hosted cloud): the state the stand-in serves, loaded from a sample
// data file (users with passwords, service groups, services with their virtual data centers,
// plans, instances), and the sessions opened on it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Linq;

namespace EvteTo.PIServer.StandIn
{
   /// <summary>
   /// The accounts and inventory of the PI server stand-in and its open sessions. A user sees the
   /// services and instances of the service groups it belongs to.
   /// </summary>
   public sealed class PIServerState
   {
      private readonly object _syncRoot = new object();
      private readonly Dictionary<string, Session> _sessions = new Dictionary<string, Session>();

      /// <summary>
      /// Loads the state from a data file.
      /// </summary>
      /// <param name="dataFile">Path of the data file.</param>
      public PIServerState(string dataFile)
      {
         XElement root = XDocument.Load(dataFile).Root;
         Users = root.Elements("User").ToList();
         ServiceGroups = root.Elements("ServiceGroup").ToList();
         Services = root.Elements("Service").ToList();
         Plans = root.Elements("Plan").ToList();
         Instances = root.Elements("Instance").ToList();
      }

      public List<XElement> Users { get; private set; }
      public List<XElement> ServiceGroups { get; private set; }
      public List<XElement> Services { get; private set; }
      public List<XElement> Plans { get; private set; }
      public List<XElement> Instances { get; private set; }

      /// <summary>
      /// Checks the user and password and opens a session.
      /// </summary>
      /// <returns>The new session, or null when the user is unknown or the password is wrong.</returns>
      public Session Login(string user, string password, bool onDemand)
      {
         XElement account = Users.FirstOrDefault(u => string.Equals((string)u.Attribute("name"), user, StringComparison.OrdinalIgnoreCase));
         if (account == null || (string)account.Attribute("password") != password)
         {
            return null;
         }
         var session = new Session
         {
            Token = Convert.ToBase64String(RandomNumberGenerator.GetBytes(24)),
            User = (string)account.Attribute("name"),
            OnDemand = onDemand,
            ServiceGroupIds = ((string)account.Attribute("serviceGroups") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
         };
         lock (_syncRoot)
         {
            _sessions[session.Token] = session;
         }
         return session;
      }

      /// <summary>
      /// The open session of a token of the given kind; null when there is none.
      /// </summary>
      public Session FindSession(string token, bool onDemand)
      {
         Session session;
         lock (_syncRoot)
         {
            _sessions.TryGetValue(token ?? "", out session);
         }
         return session != null && session.OnDemand == onDemand ? session : null;
      }

      /// <summary>
      /// Ends a session; its token is refused from then on.
      /// </summary>
      public void Logout(Session session)
      {
         lock (_syncRoot)
         {
            _sessions.Remove(session.Token);
         }
      }

      /// <summary>
      /// The elements (services, instances, service groups) that belong to the service groups of the
      /// session's user.
      /// </summary>
      public IEnumerable<XElement> VisibleTo(Session session, IEnumerable<XElement> elements, string groupAttribute)
      {
         return elements.Where(e => session.ServiceGroupIds.Contains((string)e.Attribute(groupAttribute)));
      }

      /// <summary>
      /// An open session of a user.
      /// </summary>
      public sealed class Session
      {
         public string Token { get; set; }
         public string User { get; set; }
         public bool OnDemand { get; set; }
         public string[] ServiceGroupIds { get; set; }
      }
   }
}
