// Stand-in for the VI server and its client binding (EvteTo.Vim): property access by name and path,
// shared by the views and the server stand-in.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;

namespace EvteTo.Vim
{
   /// <summary>
   /// Reads and writes the properties of views and data objects by name (any case) and by
   /// dotted path, and copies data objects.
   /// </summary>
   internal static class Reflect
   {
      private static readonly ConcurrentDictionary<(Type, string), PropertyInfo> _properties =
         new ConcurrentDictionary<(Type, string), PropertyInfo>();

      private static readonly ConcurrentDictionary<Type, PropertyInfo[]> _allProperties =
         new ConcurrentDictionary<Type, PropertyInfo[]>();

      /// <summary>
      /// The public instance property of that name in any case; the one of the most derived class
      /// wins when a class hides a property of its base. Null when there is none.
      /// </summary>
      public static PropertyInfo FindProperty(Type type, string name)
      {
         return _properties.GetOrAdd((type, name.ToLowerInvariant()), key =>
         {
            // A settable property wins over a read-only one of the same name in another case.
            for (Type t = key.Item1; t != null && t != typeof(object); t = t.BaseType)
            {
               PropertyInfo[] candidates = Array.FindAll(
                  t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                  p => p.GetIndexParameters().Length == 0 && string.Equals(p.Name, key.Item2, StringComparison.OrdinalIgnoreCase));
               if (candidates.Length > 0)
               {
                  return Array.Find(candidates, p => p.CanWrite) ?? candidates[0];
               }
            }
            return null;
         });
      }

      /// <summary>The readable and writable properties of a data object, one per name.</summary>
      public static PropertyInfo[] DataProperties(Type type)
      {
         return _allProperties.GetOrAdd(type, t =>
         {
            var result = new List<PropertyInfo>();
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (Type c = t; c != null && c != typeof(object); c = c.BaseType)
            {
               foreach (PropertyInfo p in c.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
               {
                  if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && seen.Add(p.Name))
                  {
                     result.Add(p);
                  }
               }
            }
            return result.ToArray();
         });
      }

      /// <summary>Splits a dotted property path.</summary>
      public static string[] SplitPath(string path)
      {
         return path.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
      }

      /// <summary>
      /// Follows the path from the object; null when a step is missing or null.
      /// </summary>
      public static object GetPath(object target, string[] segments, int start)
      {
         object current = target;
         for (int i = start; i < segments.Length && current != null; i++)
         {
            PropertyInfo p = FindProperty(current.GetType(), segments[i]);
            if (p == null)
            {
               return null;
            }
            current = p.GetValue(current);
         }
         return current;
      }

      /// <summary>
      /// Sets the value at the path, creating the data objects on the way that are still null.
      /// Returns false when a step names no property.
      /// </summary>
      public static bool SetPath(object target, string[] segments, object value)
      {
         object current = target;
         for (int i = 0; i < segments.Length - 1; i++)
         {
            PropertyInfo step = FindProperty(current.GetType(), segments[i]);
            if (step == null || !step.CanRead)
            {
               return false;
            }
            object next = step.GetValue(current);
            if (next == null)
            {
               Type stepType = step.PropertyType;
               if (!step.CanWrite || stepType.IsArray || stepType.IsAbstract || stepType.IsValueType
                  || stepType == typeof(string) || stepType.GetConstructor(Type.EmptyTypes) == null)
               {
                  return false;
               }
               next = Activator.CreateInstance(stepType);
               step.SetValue(current, next);
            }
            current = next;
         }
         PropertyInfo last = FindProperty(current.GetType(), segments[segments.Length - 1]);
         if (last == null || !last.CanWrite)
         {
            return false;
         }
         last.SetValue(current, ConvertTo(value, last.PropertyType));
         return true;
      }

      /// <summary>
      /// Converts a value read from the server to the declared type: arrays element by element,
      /// enums from their names, numbers between widths.
      /// </summary>
      public static object ConvertTo(object value, Type type)
      {
         if (value == null)
         {
            return null;
         }
         if (type.IsInstanceOfType(value))
         {
            return value;
         }
         Type underlying = Nullable.GetUnderlyingType(type) ?? type;
         if (type.IsArray && value is IEnumerable items && !(value is string))
         {
            var list = new ArrayList();
            foreach (object item in items)
            {
               list.Add(ConvertTo(item, type.GetElementType()));
            }
            Array array = Array.CreateInstance(type.GetElementType(), list.Count);
            list.CopyTo(array);
            return array;
         }
         if (underlying.IsEnum)
         {
            return Enum.Parse(underlying, value.ToString(), true);
         }
         if (underlying == typeof(string))
         {
            return value.ToString();
         }
         if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(underlying))
         {
            return System.Convert.ChangeType(value, underlying, System.Globalization.CultureInfo.InvariantCulture);
         }
         return value;
      }

      /// <summary>
      /// A deep copy of a data object (arrays, references and nested data objects copied; strings,
      /// numbers, enums and dates shared).
      /// </summary>
      public static object Clone(object value)
      {
         if (value == null)
         {
            return null;
         }
         Type type = value.GetType();
         if (type.IsValueType || value is string || value is Type)
         {
            return value;
         }
         if (value is Array array)
         {
            Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
            for (int i = 0; i < array.Length; i++)
            {
               copy.SetValue(Clone(array.GetValue(i)), i);
            }
            return copy;
         }
         if (value is ViewBase || type.GetConstructor(Type.EmptyTypes) == null)
         {
            return value;
         }
         object result = Activator.CreateInstance(type);
         foreach (PropertyInfo p in DataProperties(type))
         {
            p.SetValue(result, Clone(p.GetValue(value)));
         }
         return result;
      }
   }
}
