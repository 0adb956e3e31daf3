using System;
using System.Collections.Generic;
using System.Text;

namespace EvteTo.VimAutomation.Sdk.Types.V1
{
   /// <summary>
   /// The Uids of the model are distinguished names: a sequence of relative names "/Key=Value",
   /// the first of which names the connection, e.g.
   /// "/SrmServer=admin@srm1:9086/SrmProtectionGroup=pg-7". Backslash, slash and equals sign
   /// inside a value are escaped with a backslash.
   /// </summary>
   public static class DistinguishedName
   {
      private const char Separator = '/';
      private const char Assign = '=';
      private const char Escape = '\\';

      /// <summary>
      /// The parent of every connection name.
      /// </summary>
      public static string RootDn
      {
         get { return string.Empty; }
      }

      /// <summary>
      /// The connection name of the objects that exist only on the client.
      /// </summary>
      public static string LocalRootDn
      {
         get { return "/LocalRoot=Local"; }
      }

      /// <summary>
      /// dn with the relative name key=value appended.
      /// </summary>
      public static string AppendRdn(string dn, string key, string value)
      {
         if (dn == null)
            throw new ArgumentNullException("dn");
         if (string.IsNullOrEmpty(key))
            throw new ArgumentNullException("key");

         var result = new StringBuilder(dn);
         result.Append(Separator).Append(EscapeValue(key)).Append(Assign).Append(EscapeValue(value ?? string.Empty));
         return result.ToString();
      }

      /// <summary>
      /// The name of the connection the object with this Uid belongs to (its first relative
      /// name); null when uid is not a distinguished name.
      /// </summary>
      public static string GetConnectionDn(string uid)
      {
         List<KeyValuePair<string, string>> rdnList = Parse(uid);
         if (rdnList == null)
            return null;
         return AppendRdn(RootDn, rdnList[0].Key, rdnList[0].Value);
      }

      /// <summary>
      /// The key of the last relative name, e.g. "VirtualMachine".
      /// </summary>
      public static string GetRdnKey(string dn)
      {
         List<KeyValuePair<string, string>> rdnList = ParseOrThrow(dn);
         return rdnList[rdnList.Count - 1].Key;
      }

      /// <summary>
      /// The value of the last relative name.
      /// </summary>
      public static string GetRdnValue(string dn)
      {
         List<KeyValuePair<string, string>> rdnList = ParseOrThrow(dn);
         return rdnList[rdnList.Count - 1].Value;
      }

      /// <summary>
      /// The value of the last relative name with this key; null when dn has none.
      /// </summary>
      public static string GetRdnValue(string dn, string key)
      {
         List<KeyValuePair<string, string>> rdnList = ParseOrThrow(dn);
         for (int i = rdnList.Count - 1; i >= 0; i--)
         {
            if (rdnList[i].Key == key)
               return rdnList[i].Value;
         }
         return null;
      }

      /// <summary>
      /// True when uid belongs to a connection whose name has the key connectionKey and, unless
      /// connectionValue is null, the value connectionValue (compared ignoring case).
      /// </summary>
      public static bool IsOnConnection(string uid, string connectionKey, string connectionValue)
      {
         List<KeyValuePair<string, string>> rdnList = Parse(uid);
         if (rdnList == null || rdnList[0].Key != connectionKey)
            return false;
         return connectionValue == null || string.Equals(rdnList[0].Value, connectionValue, StringComparison.OrdinalIgnoreCase);
      }

      public static bool IsDistinguishedName(string value)
      {
         return Parse(value) != null;
      }

      private static List<KeyValuePair<string, string>> ParseOrThrow(string dn)
      {
         List<KeyValuePair<string, string>> rdnList = Parse(dn);
         if (rdnList == null)
            throw new ArgumentException(string.Format("'{0}' is not a distinguished name.", dn), "dn");
         return rdnList;
      }

      /// <summary>
      /// The relative names of dn in order, or null when dn is not a distinguished name.
      /// </summary>
      private static List<KeyValuePair<string, string>> Parse(string dn)
      {
         if (string.IsNullOrEmpty(dn) || dn[0] != Separator)
            return null;

         var rdnList = new List<KeyValuePair<string, string>>();
         var part = new StringBuilder();
         string key = null;
         for (int i = 1; i <= dn.Length; i++)
         {
            if (i == dn.Length || dn[i] == Separator)
            {
               if (key == null || key.Length == 0)
                  return null;
               rdnList.Add(new KeyValuePair<string, string>(key, part.ToString()));
               key = null;
               part.Clear();
            }
            else if (dn[i] == Escape)
            {
               if (++i == dn.Length)
                  return null;
               part.Append(dn[i]);
            }
            else if (dn[i] == Assign && key == null)
            {
               key = part.ToString();
               part.Clear();
            }
            else
            {
               part.Append(dn[i]);
            }
         }
         return rdnList;
      }

      private static string EscapeValue(string value)
      {
         var result = new StringBuilder(value.Length);
         foreach (char c in value)
         {
            if (c == Escape || c == Separator || c == Assign)
               result.Append(Escape);
            result.Append(c);
         }
         return result.ToString();
      }
   }
}
