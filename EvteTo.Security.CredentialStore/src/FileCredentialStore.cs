/*
 * Keeps one password per host and user in an XML file, loading the whole file on every call and
 * writing it all back after each save. A missing file reads as an empty root element, so lookups
 * find nothing until the first save creates the folder and file. Saves and lookups share one host
 * filter that ignores case, while user names must match exactly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace EvteTo.Security.CredentialStore
{
   /// <summary>
   /// Credential store kept in an XML file: one "passwordEntry" element per server and user.
   /// Host names are matched without regard to case; user names exactly.
   /// </summary>
   internal class FileCredentialStore : ICredentialStore
   {
      private readonly string _file;

      public FileCredentialStore(string file)
      {
         _file = file;
      }

      public bool AddPassword(string host, string username, char[] password)
      {
         XDocument document = Load();
         // Reusing the first entry for this user makes a second save replace the password instead
         // of adding an entry.
         XElement entry = FindEntries(document, host).FirstOrDefault(e => (string)e.Element("username") == username);
         if (entry == null)
         {
            entry = new XElement("passwordEntry",
               new XElement("host", host),
               new XElement("username", username),
               new XElement("password"));
            document.Root.Add(entry);
         }
         // Stored as Base64 of the UTF-8 bytes, which GetPassword reverses; "abc" is saved as
         // "YWJj".
         entry.Element("password").Value = Convert.ToBase64String(Encoding.UTF8.GetBytes(password));

         // The folder may not exist yet when the factory was told not to create it.
         Directory.CreateDirectory(Path.GetDirectoryName(_file));
         document.Save(_file);
         return true;
      }

      public char[] GetPassword(string host, string username)
      {
         XElement entry = FindEntries(Load(), host).FirstOrDefault(e => (string)e.Element("username") == username);
         if (entry == null)
         {
            return null;
         }
         return Encoding.UTF8.GetChars(Convert.FromBase64String((string)entry.Element("password")));
      }

      public IEnumerable<string> GetUsernames(string host)
      {
         return FindEntries(Load(), host).Select(e => (string)e.Element("username")).ToList();
      }

      public void Close()
      {
      }

      private XDocument Load()
      {
         if (!File.Exists(_file))
         {
            return new XDocument(new XElement("viCredentials"));
         }
         return XDocument.Load(_file);
      }

      private static IEnumerable<XElement> FindEntries(XDocument document, string host)
      {
         return document.Root.Elements("passwordEntry")
            .Where(e => string.Equals((string)e.Element("host"), host, StringComparison.OrdinalIgnoreCase));
      }
   }
}
