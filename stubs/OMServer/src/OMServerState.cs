// Stand-in for the OM server: the state it works on (adapter and resource kinds, users, resources with stats, alert types,
// alert definitions, recommendations, alerts and the issued session tokens), loaded from a data file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace EvteTo.OMServer.StandIn
{
   /// <summary>
   /// The data of the OM server stand-in. The sample file holds the root element omServer with the
   /// elements adapterKind (with resourceKind children, these with statKey children), user, resource (with stat children), alertType (with subType children),
   /// alertDefinition (with recommendation children: key and priority), recommendation and alert,
   /// their fields as attributes.
   /// </summary>
   public sealed class OMServerState
   {
      private readonly object _syncRoot = new object();
      private readonly Dictionary<string, Session> _sessions = new Dictionary<string, Session>();

      public OMServerState(string dataFile)
      {
         XElement root = XDocument.Load(dataFile).Root;
         AdapterKinds = root.Elements("adapterKind").ToList();
         Users = root.Elements("user").ToList();
         Resources = root.Elements("resource").ToList();
         AlertTypes = root.Elements("alertType").ToList();
         AlertDefinitions = root.Elements("alertDefinition").ToList();
         Recommendations = root.Elements("recommendation").ToList();
         Alerts = root.Elements("alert").ToList();
         TokenLifetime = TimeSpan.FromMinutes(30);
      }

      /// <summary>The adapter kinds, with resourceKind children that hold the statKey elements they describe.</summary>
      public IList<XElement> AdapterKinds { get; private set; }

      public IList<XElement> Users { get; private set; }

      public IList<XElement> Resources { get; private set; }

      public IList<XElement> AlertTypes { get; private set; }

      public IList<XElement> AlertDefinitions { get; private set; }

      public IList<XElement> Recommendations { get; private set; }

      /// <summary>The alerts; their state changes with the alert actions.</summary>
      public IList<XElement> Alerts { get; private set; }

      public TimeSpan TokenLifetime { get; set; }

      /// <summary>
      /// Checks the credentials and issues a token; null for an unknown user or a wrong password.
      /// </summary>
      public Session Login(string username, string password)
      {
         XElement user = Users.FirstOrDefault(u =>
            string.Equals((string)u.Attribute("username"), username, StringComparison.OrdinalIgnoreCase) &&
            (string)u.Attribute("password") == password);
         if (user == null)
         {
            return null;
         }
         var session = new Session(Guid.NewGuid().ToString("N"), (string)user.Attribute("id"), DateTime.UtcNow + TokenLifetime);
         lock (_syncRoot)
         {
            _sessions[session.Token] = session;
         }
         return session;
      }

      /// <summary>The live session of a token; null for an unknown, released or expired token.</summary>
      public Session FindSession(string token)
      {
         lock (_syncRoot)
         {
            Session session;
            if (token == null || !_sessions.TryGetValue(token, out session))
            {
               return null;
            }
            if (session.ExpiresAt <= DateTime.UtcNow)
            {
               _sessions.Remove(token);
               return null;
            }
            return session;
         }
      }

      public void Logout(string token)
      {
         lock (_syncRoot)
         {
            _sessions.Remove(token);
         }
      }

      /// <summary>
      /// Applies an alert action: SUSPENSION (for the given minutes), OWNERSHIP_TAKE (by the user),
      /// OWNERSHIP_RELEASE or CANCELLATION. Returns false for an unknown action.
      /// </summary>
      public bool ChangeAlert(XElement alert, string action, int? minutes, string userId)
      {
         long now = ToApiTime(DateTime.UtcNow);
         lock (_syncRoot)
         {
            switch (action)
            {
               case "SUSPENSION":
                  alert.SetAttributeValue("controlState", "SUSPENDED");
                  alert.SetAttributeValue("suspendUntil", now + (long)(minutes ?? 0) * 60000);
                  break;
               case "OWNERSHIP_TAKE":
                  alert.SetAttributeValue("controlState", "ASSIGNED");
                  alert.SetAttributeValue("ownerId", userId);
                  break;
               case "OWNERSHIP_RELEASE":
                  alert.SetAttributeValue("controlState", "OPEN");
                  alert.SetAttributeValue("ownerId", null);
                  break;
               case "CANCELLATION":
                  alert.SetAttributeValue("status", "CANCELED");
                  alert.SetAttributeValue("cancel", now);
                  break;
               default:
                  return false;
            }
            alert.SetAttributeValue("update", now);
            return true;
         }
      }

      public static long ToApiTime(DateTime utc)
      {
         return (long)(utc - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
      }

      /// <summary>A token issued to a user.</summary>
      public sealed class Session
      {
         public Session(string token, string userId, DateTime expiresAt)
         {
            Token = token;
            UserId = userId;
            ExpiresAt = expiresAt;
         }

         public string Token { get; private set; }

         public string UserId { get; private set; }

         public DateTime ExpiresAt { get; private set; }
      }
   }
}
