using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using EvteTo.VimAutomation.ViCore.Util10;

namespace EvteTo.VimAutomation.ViCore.Util10Ps.Certificate
{
   /// <summary>
   /// The servers recently connected to, per group of servers (e.g. "OM"), most recent first. The
   /// list is kept in a file in the user's application-data folder.
   /// </summary>
   public static class RecentServerManager
   {
      /// <summary>
      /// How many servers a group keeps.
      /// </summary>
      public const int MaxServerCount = 10;

      private const string FileName = "RecentServerList.xml";
      private static readonly object s_lock = new object();

      public static string FilePath
      {
         get { return Path.Combine(SettingsManager.GetDataFolder(Environment.SpecialFolder.ApplicationData), FileName); }
      }

      /// <summary>
      /// The recent servers of group, most recent first; empty when there are none.
      /// </summary>
      public static string[] GetRecentServerList(string group)
      {
         lock (s_lock)
         {
            List<string> servers;
            return Read().TryGetValue(group ?? string.Empty, out servers) ? servers.ToArray() : new string[0];
         }
      }

      /// <summary>
      /// Records a connection to server: it moves to the front of the list of group.
      /// </summary>
      public static void RegisterRecentServerHit(string server, string group)
      {
         if (string.IsNullOrEmpty(server))
         {
            return;
         }
         lock (s_lock)
         {
            var groups = Read();
            List<string> servers;
            if (!groups.TryGetValue(group ?? string.Empty, out servers))
            {
               servers = new List<string>();
               groups[group ?? string.Empty] = servers;
            }
            servers.RemoveAll(existing => string.Equals(existing, server, StringComparison.OrdinalIgnoreCase));
            servers.Insert(0, server);
            if (servers.Count > MaxServerCount)
            {
               servers.RemoveRange(MaxServerCount, servers.Count - MaxServerCount);
            }
            Write(groups);
         }
      }

      private static Dictionary<string, List<string>> Read()
      {
         var groups = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
         if (!File.Exists(FilePath))
         {
            return groups;
         }
         try
         {
            foreach (var groupElement in XDocument.Load(FilePath).Root.Elements("Group"))
            {
               groups[(string)groupElement.Attribute("Name") ?? string.Empty] =
                  groupElement.Elements("Server").Select(element => (string)element.Attribute("Name")).Where(name => name != null).ToList();
            }
         }
         catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is XmlException)
         {
            groups.Clear();
         }
         return groups;
      }

      private static void Write(Dictionary<string, List<string>> groups)
      {
         Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
         new XDocument(new XElement("RecentServers",
               groups.Select(group => new XElement("Group", new XAttribute("Name", group.Key),
                  group.Value.Select(server => new XElement("Server", new XAttribute("Name", server)))))))
            .Save(FilePath);
      }
   }
}
