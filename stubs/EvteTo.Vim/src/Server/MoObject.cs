// Stand-in for the VI server (EvteTo.Vim): one managed object of the in-memory inventory.
using System;
using System.Collections.Generic;

namespace EvteTo.Vim.Server
{
   /// <summary>
   /// A managed object held by the server: its type, its id and its stored properties (keyed by
   /// property name in any case). Properties the server derives from other objects are not
   /// stored here (see <see cref="VimServer"/>).
   /// </summary>
   internal sealed class MoObject
   {
      public MoObject(string type, string value)
      {
         Type = type;
         Value = value;
         ViewType = ViewBase.GetViewType(type);
      }

      public string Type { get; set; }

      public string Value { get; }

      public Type ViewType { get; private set; }

      public Dictionary<string, object> Props { get; } = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

      public ManagedObjectReference Ref
      {
         get { return new ManagedObjectReference { Type = Type, Value = Value }; }
      }

      public string Name
      {
         get { return Get<string>("name"); }
         set { Props["name"] = value; }
      }

      public ManagedObjectReference Parent
      {
         get { return Get<ManagedObjectReference>("parent"); }
         set { Props["parent"] = value; }
      }

      /// <summary>Whether the object is of the type or of a type derived from it.</summary>
      public bool IsA(string typeName)
      {
         if (string.Equals(Type, typeName, StringComparison.Ordinal))
         {
            return true;
         }
         Type other = ViewBase.GetViewType(typeName);
         return other != typeof(ViewBase) && other.IsAssignableFrom(ViewType);
      }

      public T Get<T>(string name) where T : class
      {
         object value;
         return Props.TryGetValue(name, out value) ? value as T : null;
      }

      public bool Refers(string name, ManagedObjectReference target)
      {
         object value;
         if (!Props.TryGetValue(name, out value))
         {
            return false;
         }
         if (value is ManagedObjectReference single)
         {
            return single.Value == target.Value;
         }
         if (value is ManagedObjectReference[] many)
         {
            return Array.Exists(many, m => m != null && m.Value == target.Value);
         }
         return false;
      }
   }

   /// <summary>A server fault raised by an operation of the stand-in.</summary>
   internal sealed class VimFaultException : Exception
   {
      public VimFaultException(MethodFault fault, string message)
         : base(message)
      {
         Fault = fault;
      }

      public MethodFault Fault { get; }
   }

   /// <summary>The data object types of the binding, for XML type names and serializers.</summary>
   internal static class DataTypes
   {
      private static Type[] _all;

      public static Type[] All
      {
         get
         {
            if (_all == null)
            {
               var list = new List<Type>();
               foreach (Type t in typeof(ViewBase).Assembly.GetExportedTypes())
               {
                  if (t.Namespace == typeof(ViewBase).Namespace && t.IsClass && !t.IsAbstract && !t.IsSealed
                     && t.GetConstructor(System.Type.EmptyTypes) != null
                     && !typeof(ViewBase).IsAssignableFrom(t) && !typeof(Exception).IsAssignableFrom(t)
                     && !typeof(VimClient).IsAssignableFrom(t) && !typeof(System.ComponentModel.Component).IsAssignableFrom(t)
                     && !t.Name.EndsWith("_LinkedView", StringComparison.Ordinal))
                  {
                     list.Add(t);
                  }
               }
               _all = list.ToArray();
            }
            return _all;
         }
      }

      /// <summary>The data type or enum of that name, or null.</summary>
      public static Type Find(string name)
      {
         Type t = typeof(ViewBase).Assembly.GetType(typeof(ViewBase).Namespace + "." + name, false);
         return t != null && (t.IsEnum || Array.IndexOf(All, t) >= 0) ? t : null;
      }
   }
}
