using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Net;
using System.Reflection;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using ErrorCategory = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory;

namespace EvteTo.VimAutomation.ViCore.Util10Ps
{
   /// <summary>
   /// Helpers of the ViCore cmdlets and services: filtering by wildcard and server addresses.
   /// </summary>
   public static class CommonUtil
   {
      /// <summary>
      /// The objects of stream whose property propertyName (Name when null) matches one of
      /// patterns, reporting the patterns that matched no object; see the four-argument overload.
      /// </summary>
      public static IEnumerable<T> FilterStream<T>(this IEnumerable<T> stream, string propertyName, IEnumerable<string> patterns)
      {
         return FilterStream(stream, propertyName ?? "Name", patterns, true, true);
      }

      /// <summary>
      /// The objects of stream whose property propertyName matches one of patterns (wildcards,
      /// without case). No patterns means every object. With reportErrorIfNotFound, each pattern
      /// that matched no object is reported to the error service as a not-found error after the
      /// stream has ended.
      /// </summary>
      public static IEnumerable<T> FilterStream<T>(this IEnumerable<T> stream, string propertyName, IEnumerable<string> patterns, bool reportErrorIfNotFound)
      {
         return FilterStream(stream, propertyName, patterns, reportErrorIfNotFound, true);
      }

      /// <summary>
      /// Like the four-argument overload; with useWildcards false the patterns are compared as
      /// plain text (without case).
      /// </summary>
      public static IEnumerable<T> FilterStream<T>(this IEnumerable<T> stream, string propertyName, IEnumerable<string> patternList, bool reportErrorIfNotFound, bool useWildcards)
      {
         if (stream == null)
         {
            yield break;
         }
         var patterns = patternList != null ? patternList.ToArray() : null;
         if (patterns == null || patterns.Length == 0)
         {
            foreach (var item in stream)
            {
               yield return item;
            }
            yield break;
         }
         var matchers = patterns.Select(pattern => useWildcards
            ? new WildcardPattern(pattern ?? string.Empty, WildcardOptions.IgnoreCase)
            : new WildcardPattern(WildcardPattern.Escape(pattern ?? string.Empty), WildcardOptions.IgnoreCase)).ToArray();
         var found = new bool[patterns.Length];
         foreach (var item in stream)
         {
            var value = GetPropertyText(item, propertyName);
            var matched = false;
            for (var i = 0; i < matchers.Length; i++)
            {
               if (value != null && matchers[i].IsMatch(value))
               {
                  found[i] = true;
                  matched = true;
               }
            }
            if (matched)
            {
               yield return item;
            }
         }
         if (reportErrorIfNotFound)
         {
            for (var i = 0; i < patterns.Length; i++)
            {
               // A wildcard that matches nothing is not an error; a name that matches nothing is.
               if (!found[i] && !(useWildcards && WildcardPattern.ContainsWildcardCharacters(patterns[i])))
               {
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(new VimException(
                     "Core_CommonUtil_FilterStream_ObjectNotFound", ErrorCategory.ObjectNotFound,
                     string.Format("Could not find {0} with {1} '{2}'.", typeof(T).Name, propertyName, patterns[i]),
                     VimExceptionSeverity.Error, patterns[i]));
               }
            }
         }
      }

      private static string GetPropertyText(object item, string propertyName)
      {
         if (item == null)
         {
            return null;
         }
         var property = FindProperty(item.GetType(), propertyName);
         var value = property != null ? property.GetValue(item, null) : null;
         return value != null ? value.ToString() : null;
      }

      private static PropertyInfo FindProperty(Type type, string propertyName)
      {
         var property = type.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
         if (property != null)
         {
            return property;
         }
         // Interface properties that the class implements explicitly.
         return type.GetInterfaces()
            .Select(iface => iface.GetProperty(propertyName))
            .FirstOrDefault(candidate => candidate != null);
      }

      /// <summary>
      /// The URL of a server: protocol://server[:port][/path]. A negative port leaves the port of
      /// the protocol; an IPv6 address is bracketed.
      /// </summary>
      public static Types.V1.NamedIPEndPoint TryParseAddress(string address)
      {
         // "host", "host:port", "[v6 address]:port" or a bare v6 address; a part after the last
         // colon that is no port keeps the whole text as the host.
         if (string.IsNullOrEmpty(address))
         {
            return null;
         }

         address = address.Trim();
         var host = address;
         int? port = null;
         if (address.StartsWith("[", StringComparison.Ordinal))
         {
            var end = address.IndexOf(']');
            if (end > 0)
            {
               host = address.Substring(1, end - 1);
               int value;
               if (end + 1 < address.Length && address[end + 1] == ':' && int.TryParse(address.Substring(end + 2), out value))
               {
                  port = value;
               }
            }
         }
         else if (address.IndexOf(':') == address.LastIndexOf(':') && address.IndexOf(':') > 0)
         {
            var colon = address.IndexOf(':');
            int value;
            if (int.TryParse(address.Substring(colon + 1), out value))
            {
               host = address.Substring(0, colon);
               port = value;
            }
         }

         return new Types.V1.NamedIPEndPoint(host, port);
      }

      public static string BuildServerUrl(string protocol, string server, int port, string path)
      {
         var host = server;
         IPAddress address;
         if (IPAddress.TryParse(server, out address) && address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6 && !server.StartsWith("["))
         {
            host = "[" + server + "]";
         }
         var url = string.Format("{0}://{1}", protocol, host);
         if (port >= 0)
         {
            url += ":" + port;
         }
         if (!string.IsNullOrEmpty(path))
         {
            url += path.StartsWith("/") ? path : "/" + path;
         }
         return url;
      }
   }
}
