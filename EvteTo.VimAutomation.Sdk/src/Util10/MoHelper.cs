using System;
using System.Collections;
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Interop;

namespace EvteTo.VimAutomation.Sdk.Util10
{
   /// <summary>
   /// Conversions between the versions of the model objects, and the "Type-Value" ids of server
   /// objects (e.g. "VirtualMachine-vm-42").
   /// </summary>
   public static class MoHelper
   {
      private const char IdSeparator = '-';

      /// <summary>
      /// The object as T: through <see cref="VersionedObjectInterop.ConvertToVersion{T}"/> when it is
      /// versioned, else by a cast. Null gives null.
      /// </summary>
      public static T ConvertToVersion<T>(object obj)
      {
         if (obj == null)
            return default(T);
         var versionedObject = obj as VersionedObjectInterop;
         return versionedObject != null ? versionedObject.ConvertToVersion<T>() : (T)obj;
      }

      /// <summary>
      /// Every object of the collection as T, in order. Null gives null.
      /// </summary>
      public static List<T> ConvertToVersion<T>(this IEnumerable objects)
      {
         if (objects == null)
            return null;
         var result = new List<T>();
         foreach (object obj in objects)
            result.Add(ConvertToVersion<T>(obj));
         return result;
      }

      /// <summary>
      /// Splits an id "Type-Value" at its first '-'. Throws ArgumentException for an id without one.
      /// </summary>
      public static void GetTypeAndValueById(string id, out string type, out string value)
      {
         if (id == null)
            throw new ArgumentNullException("id");
         int index = id.IndexOf(IdSeparator);
         if (index <= 0 || index == id.Length - 1)
            throw new ArgumentException(string.Format("'{0}' is not an id of the form Type-Value.", id), "id");
         type = id.Substring(0, index);
         value = id.Substring(index + 1);
      }

      public static string GetIdByTypeAndValue(string type, string value)
      {
         return string.Format("{0}{1}{2}", type, IdSeparator, value);
      }
   }
}
