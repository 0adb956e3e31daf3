// Replacement of the Spring.NET REST client written for this project: an Internet media type.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Spring.Http
{
   /// <summary>
   /// An Internet media type such as "application/*+xml;version=5.6": type, subtype and parameters.
   /// Names compare without regard to case.
   /// </summary>
   public class MediaType
   {
      private const string WILDCARD = "*";
      private const string CHARSET = "charset";

      public static readonly MediaType ALL = new MediaType(WILDCARD, WILDCARD);
      public static readonly MediaType APPLICATION_XML = new MediaType("application", "xml");
      public static readonly MediaType APPLICATION_WILDCARD_XML = new MediaType("application", "*+xml");
      public static readonly MediaType APPLICATION_OCTET_STREAM = new MediaType("application", "octet-stream");
      public static readonly MediaType TEXT_PLAIN = new MediaType("text", "plain");
      public static readonly MediaType TEXT_XML = new MediaType("text", "xml");

      private readonly string _type;
      private readonly string _subtype;
      private readonly IDictionary<string, string> _parameters;

      public MediaType(string type, string subtype)
         : this(type, subtype, (IDictionary<string, string>)null)
      {
      }

      public MediaType(string type, string subtype, Encoding charSet)
         : this(type, subtype, new Dictionary<string, string> { { CHARSET, charSet.WebName } })
      {
      }

      public MediaType(string type, string subtype, IDictionary<string, string> parameters)
      {
         if (String.IsNullOrEmpty(type))
         {
            throw new ArgumentException("'type' must not be empty", "type");
         }
         if (String.IsNullOrEmpty(subtype))
         {
            throw new ArgumentException("'subtype' must not be empty", "subtype");
         }
         _type = type.Trim().ToLowerInvariant();
         _subtype = subtype.Trim().ToLowerInvariant();
         _parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
         if (parameters != null)
         {
            foreach (KeyValuePair<string, string> parameter in parameters)
            {
               _parameters[parameter.Key] = parameter.Value;
            }
         }
      }

      public string Type
      {
         get { return _type; }
      }

      public string Subtype
      {
         get { return _subtype; }
      }

      public IDictionary<string, string> Parameters
      {
         get { return _parameters; }
      }

      /// <summary>
      /// The encoding named by the charset parameter, or null when there is none.
      /// </summary>
      public Encoding CharSet
      {
         get
         {
            string charSet;
            if (_parameters.TryGetValue(CHARSET, out charSet) && !String.IsNullOrEmpty(charSet))
            {
               return Encoding.GetEncoding(charSet.Trim('"'));
            }
            return null;
         }
      }

      public bool IsWildcardType
      {
         get { return _type == WILDCARD; }
      }

      /// <summary>
      /// True for "*" and for a suffix pattern such as "*+xml".
      /// </summary>
      public bool IsWildcardSubtype
      {
         get { return _subtype == WILDCARD || _subtype.StartsWith("*+", StringComparison.Ordinal); }
      }

      /// <summary>
      /// Parses a value such as "application/xml; charset=utf-8". A bare "*" means "*/*".
      /// </summary>
      public static MediaType Parse(string mediaType)
      {
         if (String.IsNullOrWhiteSpace(mediaType))
         {
            throw new ArgumentException("'mediaType' must not be empty", "mediaType");
         }
         string[] parts = mediaType.Split(';');
         string fullType = parts[0].Trim();
         if (fullType == WILDCARD)
         {
            fullType = "*/*";
         }
         int slash = fullType.IndexOf('/');
         if (slash <= 0 || slash == fullType.Length - 1)
         {
            throw new ArgumentException(String.Format("'{0}' does not contain '/'", mediaType), "mediaType");
         }
         Dictionary<string, string> parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
         for (int i = 1; i < parts.Length; i++)
         {
            string parameter = parts[i].Trim();
            int eq = parameter.IndexOf('=');
            if (eq > 0)
            {
               parameters[parameter.Substring(0, eq).Trim()] = parameter.Substring(eq + 1).Trim();
            }
         }
         return new MediaType(fullType.Substring(0, slash), fullType.Substring(slash + 1), parameters);
      }

      /// <summary>
      /// True when this media type covers the given one: "*/*" covers all, "text/*" covers
      /// "text/plain", "application/*+xml" covers "application/vnd.x+xml". Parameters are ignored.
      /// </summary>
      public bool Includes(MediaType other)
      {
         if (other == null)
         {
            return false;
         }
         if (IsWildcardType)
         {
            return true;
         }
         if (_type != other._type)
         {
            return false;
         }
         if (_subtype == other._subtype || _subtype == WILDCARD)
         {
            return true;
         }
         return IsWildcardSubtype && SuffixOf(other._subtype) == SuffixOf(_subtype) && SuffixOf(other._subtype) != null;
      }

      /// <summary>
      /// True when either media type includes the other.
      /// </summary>
      public bool IsCompatibleWith(MediaType other)
      {
         return other != null && (Includes(other) || other.Includes(this));
      }

      public override string ToString()
      {
         StringBuilder builder = new StringBuilder();
         builder.Append(_type).Append('/').Append(_subtype);
         foreach (KeyValuePair<string, string> parameter in _parameters)
         {
            builder.Append(';').Append(parameter.Key).Append('=').Append(parameter.Value);
         }
         return builder.ToString();
      }

      public override bool Equals(object obj)
      {
         MediaType other = obj as MediaType;
         if (other == null || other._type != _type || other._subtype != _subtype || other._parameters.Count != _parameters.Count)
         {
            return false;
         }
         foreach (KeyValuePair<string, string> parameter in _parameters)
         {
            string value;
            if (!other._parameters.TryGetValue(parameter.Key, out value) || !String.Equals(value, parameter.Value, StringComparison.OrdinalIgnoreCase))
            {
               return false;
            }
         }
         return true;
      }

      public override int GetHashCode()
      {
         int hash = _type.GetHashCode() ^ _subtype.GetHashCode();
         foreach (string key in _parameters.Keys.OrderBy(k => k, StringComparer.OrdinalIgnoreCase))
         {
            hash = hash * 31 + StringComparer.OrdinalIgnoreCase.GetHashCode(key);
         }
         return hash;
      }

      private static string SuffixOf(string subtype)
      {
         int plus = subtype.LastIndexOf('+');
         return plus < 0 ? null : subtype.Substring(plus + 1);
      }
   }
}
