using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security;
using System.Xml;

namespace EvteTo.VimAutomation.Sdk.Util10
{
   /// <summary>
   /// Helpers for collections, streams (lazy enumerables), enums and secure strings.
   /// </summary>
   public static class CommonUtil
   {
      #region Collections

      /// <summary>
      /// True when the collection is null or has no element.
      /// </summary>
      public static bool IsEmpty(this IEnumerable collection)
      {
         if (collection == null)
            return true;
         IEnumerator enumerator = collection.GetEnumerator();
         try
         {
            return !enumerator.MoveNext();
         }
         finally
         {
            var disposable = enumerator as IDisposable;
            if (disposable != null)
               disposable.Dispose();
         }
      }

      /// <summary>
      /// True when the value is null or an empty collection.
      /// </summary>
      public static bool IsEmpty(object value)
      {
         var collection = value as IEnumerable;
         return collection != null ? IsEmpty(collection) : value == null;
      }

      /// <summary>
      /// True when the collection is not null and has an element.
      /// </summary>
      public static bool HasValue(this IEnumerable collection)
      {
         return !IsEmpty(collection);
      }

      /// <summary>
      /// True when exactly one of the values is true.
      /// </summary>
      public static bool ExactlyOneIsTrue(params bool[] values)
      {
         int count = 0;
         foreach (bool value in values)
         {
            if (value)
               count++;
         }
         return count == 1;
      }

      /// <summary>
      /// Each element of the stream as TTo; null for null.
      /// </summary>
      public static List<TTo> UpcastList<TFrom, TTo>(this IEnumerable<TFrom> stream)
      {
         if (stream == null)
            return null;
         var result = new List<TTo>();
         foreach (TFrom item in stream)
            result.Add((TTo)(object)item);
         return result;
      }

      /// <summary>
      /// Each element of the stream cast to TTo (throws InvalidCastException for an element that
      /// is not one); null for null.
      /// </summary>
      public static List<TTo> DowncastList<TFrom, TTo>(this IEnumerable<TFrom> stream)
      {
         if (stream == null)
            return null;
         var result = new List<TTo>();
         foreach (TFrom item in stream)
            result.Add((TTo)(object)item);
         return result;
      }

      public static IEnumerable<TTo> UpcastStream<TFrom, TTo>(this IEnumerable<TFrom> stream)
      {
         if (stream == null)
            yield break;
         foreach (TFrom item in stream)
            yield return (TTo)(object)item;
      }

      public static IEnumerable<TTo> DowncastStream<TFrom, TTo>(this IEnumerable<TFrom> stream)
      {
         if (stream == null)
            yield break;
         foreach (TFrom item in stream)
            yield return (TTo)(object)item;
      }

      /// <summary>
      /// Each element of the stream cast to T.
      /// </summary>
      public static IEnumerable<T> CastStream<T>(this IEnumerable stream)
      {
         if (stream == null)
            yield break;
         foreach (object item in stream)
            yield return (T)item;
      }

      /// <summary>
      /// Runs the stream to its end; an empty array for null.
      /// </summary>
      public static T[] CollectStreamToArray<T>(this IEnumerable<T> stream)
      {
         return CollectStreamToList(stream).ToArray();
      }

      /// <summary>
      /// Runs the stream to its end; an empty list for null.
      /// </summary>
      public static List<T> CollectStreamToList<T>(this IEnumerable<T> stream)
      {
         return stream == null ? new List<T>() : new List<T>(stream);
      }

      /// <summary>
      /// The elements as a new list; an empty list for null.
      /// </summary>
      public static List<T> ConvertToList<T>(IEnumerable<T> items)
      {
         return CollectStreamToList(items);
      }

      /// <summary>
      /// A shallow copy of the list; null for null.
      /// </summary>
      public static List<T> CloneList<T>(IEnumerable<T> list)
      {
         return list == null ? null : new List<T>(list);
      }

      public static List<T> CreateSingleElementList<T>(T element)
      {
         return new List<T> { element };
      }

      /// <summary>
      /// The elements of the first stream, then those of the second; a null stream is empty.
      /// </summary>
      public static IEnumerable<T> JoinStreams<T>(IEnumerable<T> first, IEnumerable<T> second)
      {
         if (first != null)
         {
            foreach (T item in first)
               yield return item;
         }
         if (second != null)
         {
            foreach (T item in second)
               yield return item;
         }
      }

      /// <summary>
      /// The list without repeated elements, in the order of their first occurrence.
      /// </summary>
      public static List<T> Unique<T>(List<T> list)
      {
         if (list == null)
            return null;
         var seen = new HashSet<T>();
         var result = new List<T>();
         foreach (T item in list)
         {
            if (seen.Add(item))
               result.Add(item);
         }
         return result;
      }

      #endregion

      #region Conversions

      /// <summary>
      /// The member of T whose name is the name of value (an enum member or a string), ignoring
      /// case. Throws ArgumentException when T has no such member.
      /// </summary>
      public static T ConvertEnumNameBased<T>(object value)
      {
         if (value == null)
            throw new ArgumentNullException("value");
         return (T)Enum.Parse(typeof(T), value.ToString(), true);
      }

      public static string ConvertSecureStringToString(this SecureString secureString)
      {
         if (secureString == null)
            return null;
         IntPtr pointer = Marshal.SecureStringToGlobalAllocUnicode(secureString);
         try
         {
            return Marshal.PtrToStringUni(pointer);
         }
         finally
         {
            Marshal.ZeroFreeGlobalAllocUnicode(pointer);
         }
      }

      public static SecureString ConvertStringToSecureString(this string value)
      {
         if (value == null)
            return null;
         var result = new SecureString();
         foreach (char c in value)
            result.AppendChar(c);
         result.MakeReadOnly();
         return result;
      }

      /// <summary>
      /// The characters as a read-only secure string; null for null. The array is left as it is,
      /// for the caller to clear.
      /// </summary>
      public static SecureString ConvertStringToSecureString(this char[] value)
      {
         if (value == null)
            return null;
         var result = new SecureString();
         foreach (char c in value)
            result.AppendChar(c);
         result.MakeReadOnly();
         return result;
      }

      /// <summary>
      /// The API version that a server reports (e.g. "6.7.3") as the number of its major and
      /// minor parts (6.7). Throws FormatException when the text does not start with a number.
      /// </summary>
      public static float ParseViApiVersion(string apiVersion)
      {
         if (apiVersion == null)
            throw new ArgumentNullException("apiVersion");
         string[] parts = apiVersion.Trim().Split('.');
         int major;
         int minor = 0;
         if (!int.TryParse(parts[0], NumberStyles.None, CultureInfo.InvariantCulture, out major) ||
             (parts.Length > 1 && !int.TryParse(parts[1], NumberStyles.None, CultureInfo.InvariantCulture, out minor)))
         {
            throw new FormatException(string.Format("'{0}' is not an API version.", apiVersion));
         }
         return float.Parse(string.Format(CultureInfo.InvariantCulture, "{0}.{1}", major, minor), CultureInfo.InvariantCulture);
      }

      /// <summary>
      /// Parses the xml text. With a namespace manager the document's name table is added to it,
      /// so that prefixes registered later resolve.
      /// </summary>
      public static XmlDocument LoadXmlDocumentFromString(string xml, bool preserveWhitespace, XmlNamespaceManager namespaceManager)
      {
         var document = namespaceManager == null ? new XmlDocument() : new XmlDocument(namespaceManager.NameTable);
         document.PreserveWhitespace = preserveWhitespace;
         document.XmlResolver = null;
         document.LoadXml(xml);
         return document;
      }

      #endregion
   }
}
