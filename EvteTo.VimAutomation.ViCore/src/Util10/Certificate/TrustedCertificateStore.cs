using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace EvteTo.VimAutomation.ViCore.Util10.Certificate
{
   /// <summary>
   /// The certificates the user chose to trust for a server although they do not validate: pairs
   /// of server host and certificate thumbprint, kept per user (a file in the user's
   /// application-data folder) and for all users (a file in the common application-data folder).
   /// </summary>
   public static class TrustedCertificateStore
   {
      private const string StoreFileName = "SslCertificateExceptions.xml";
      private static readonly object s_lock = new object();

      /// <summary>
      /// The file of the user store.
      /// </summary>
      public static string UserStorePath
      {
         get { return Path.Combine(SettingsManager.GetDataFolder(Environment.SpecialFolder.ApplicationData), StoreFileName); }
      }

      /// <summary>
      /// The file of the all-users store.
      /// </summary>
      public static string AllUsersStorePath
      {
         get { return Path.Combine(SettingsManager.GetDataFolder(Environment.SpecialFolder.CommonApplicationData), StoreFileName); }
      }

      /// <summary>
      /// True when the certificate with thumbprint is trusted for host in the user or the
      /// all-users store. Hosts compare without case, thumbprints without case and spaces.
      /// </summary>
      public static bool HasCertificateException(string host, string thumbprint)
      {
         if (thumbprint == null)
         {
            return false;
         }
         lock (s_lock)
         {
            return Read(UserStorePath).Contains(Key(host, thumbprint)) || Read(AllUsersStorePath).Contains(Key(host, thumbprint));
         }
      }

      /// <summary>
      /// Trusts the certificate with thumbprint for host from now on, for the current user or for
      /// all users.
      /// </summary>
      public static void AddCertificateException(string host, string thumbprint, bool allUsers)
      {
         var path = allUsers ? AllUsersStorePath : UserStorePath;
         lock (s_lock)
         {
            var entries = Read(path);
            if (entries.Add(Key(host, thumbprint)))
            {
               Write(path, entries);
            }
         }
      }

      /// <summary>
      /// Stops trusting the certificate with thumbprint for host in the given store.
      /// </summary>
      public static void RemoveCertificateException(string host, string thumbprint, bool allUsers)
      {
         var path = allUsers ? AllUsersStorePath : UserStorePath;
         lock (s_lock)
         {
            var entries = Read(path);
            if (entries.Remove(Key(host, thumbprint)))
            {
               Write(path, entries);
            }
         }
      }

      private static Tuple<string, string> Key(string host, string thumbprint)
      {
         return Tuple.Create((host ?? string.Empty).ToLowerInvariant(),
                             (thumbprint ?? string.Empty).Replace(" ", string.Empty).ToUpperInvariant());
      }

      private static HashSet<Tuple<string, string>> Read(string path)
      {
         var entries = new HashSet<Tuple<string, string>>();
         if (!File.Exists(path))
         {
            return entries;
         }
         try
         {
            foreach (var element in XDocument.Load(path).Root.Elements("Certificate"))
            {
               entries.Add(Key((string)element.Attribute("Host"), (string)element.Attribute("Thumbprint")));
            }
         }
         catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is XmlException)
         {
            // An unreadable store trusts nothing.
            entries.Clear();
         }
         return entries;
      }

      private static void Write(string path, IEnumerable<Tuple<string, string>> entries)
      {
         Directory.CreateDirectory(Path.GetDirectoryName(path));
         new XDocument(new XElement("TrustedCertificates",
               entries.OrderBy(entry => entry.Item1).ThenBy(entry => entry.Item2)
                  .Select(entry => new XElement("Certificate", new XAttribute("Host", entry.Item1), new XAttribute("Thumbprint", entry.Item2)))))
            .Save(path);
      }
   }
}
