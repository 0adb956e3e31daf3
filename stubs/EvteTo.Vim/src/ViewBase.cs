// Stand-in for the VI server and its client binding (EvteTo.Vim): the base of the views.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace EvteTo.Vim
{
   /// <summary>
   /// Client-side view of one managed object: its properties as last read from the server and
   /// its server operations. Paths given to <see cref="UpdateViewData"/> may be written in any
   /// case and may go through references to other managed objects; the views of those objects
   /// are then put in the <c>LinkedView</c> object beside the reference.
   /// </summary>
   public class ViewBase
   {
      public ViewBase(VimClient client, ManagedObjectReference moRef)
      {
         Client = client;
         MoRef = moRef;
      }

      public VimClient Client { get; }

      public ManagedObjectReference MoRef { get; }

      /// <summary>
      /// The view class for a managed object type name; <see cref="ViewBase"/> for a type the
      /// binding has no view for.
      /// </summary>
      public static Type GetViewType(string typeName)
      {
         if (string.IsNullOrEmpty(typeName))
         {
            return typeof(ViewBase);
         }
         Type type = typeof(ViewBase).Assembly.GetType(typeof(ViewBase).Namespace + "." + typeName, false);
         return type != null && typeof(ViewBase).IsAssignableFrom(type) ? type : typeof(ViewBase);
      }

      /// <summary>
      /// Creates the view of the managed object that the reference names.
      /// </summary>
      internal static ViewBase CreateView(VimClient client, ManagedObjectReference moRef)
      {
         Type type = GetViewType(moRef.Type);
         return (ViewBase)Activator.CreateInstance(type, client, moRef);
      }

      /// <summary>
      /// Reads the given property paths (all properties when none are given) from the server into
      /// the view. A path that goes through a reference fills the linked views.
      /// </summary>
      public void UpdateViewData(params string[] properties)
      {
         if (properties == null || properties.Length == 0)
         {
            ObjectContent all = Client.RetrieveObject(MoRef, null);
            SetViewData(all, null);
            return;
         }

         // Paths are split where they go through a reference: the part up to the reference is
         // read here, the rest is read by the views of the referenced objects.
         var ownPaths = new List<string>();
         var linked = new List<KeyValuePair<string[], string>>();
         foreach (string path in properties)
         {
            string[] segments = Reflect.SplitPath(path);
            int split = FindReferenceStep(GetType(), segments);
            if (split < 0 || split == segments.Length - 1)
            {
               ownPaths.Add(ToWirePath(segments, segments.Length));
            }
            else
            {
               string head = ToWirePath(segments, split + 1);
               ownPaths.Add(head);
               linked.Add(new KeyValuePair<string[], string>(
                  Reflect.SplitPath(head), string.Join(".", segments, split + 1, segments.Length - split - 1)));
            }
         }

         string[] wanted = ownPaths.Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
         SetViewData(Client.RetrieveObject(MoRef, wanted), wanted);

         foreach (var group in linked.GroupBy(l => string.Join(".", l.Key), StringComparer.OrdinalIgnoreCase))
         {
            string[] head = group.First().Key;
            string[] rest = group.Select(g => g.Value).Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
            FillLinkedViews(head, rest);
         }
      }

      /// <summary>
      /// Fills the view from a property collector result. The properties listed are cleared first,
      /// so that a property the server no longer sets reads null.
      /// </summary>
      public void SetViewData(ObjectContent objectContent, string[] properties)
      {
         if (properties != null)
         {
            foreach (string path in properties)
            {
               string[] segments = Reflect.SplitPath(path);
               object container = Reflect.GetPath(this, segments.Take(segments.Length - 1).ToArray(), 0);
               if (container != null)
               {
                  PropertyInfo last = Reflect.FindProperty(container.GetType(), segments[segments.Length - 1]);
                  if (last != null && last.CanWrite && !last.PropertyType.IsValueType)
                  {
                     last.SetValue(container, null);
                  }
               }
            }
         }
         if (objectContent == null || objectContent.PropSet == null)
         {
            return;
         }
         foreach (DynamicProperty property in objectContent.PropSet)
         {
            Reflect.SetPath(this, Reflect.SplitPath(property.Name), property.Val);
         }
      }

      /// <summary>Runs a server operation on this managed object.</summary>
      protected object InvokeMethod(string method, params object[] arguments)
      {
         return Client.VimService.InvokeMethod(MoRef, method, arguments);
      }

      /// <summary>
      /// The index of the first step of the path whose value is a reference (or an array of
      /// references), or -1.
      /// </summary>
      private static int FindReferenceStep(Type type, string[] segments)
      {
         Type current = type;
         for (int i = 0; i < segments.Length && current != null; i++)
         {
            PropertyInfo p = Reflect.FindProperty(current, segments[i]);
            if (p == null)
            {
               return -1;
            }
            Type valueType = p.PropertyType.IsArray ? p.PropertyType.GetElementType() : p.PropertyType;
            if (valueType == typeof(ManagedObjectReference))
            {
               return i;
            }
            if (p.PropertyType.IsArray)
            {
               return -1;
            }
            current = valueType;
         }
         return -1;
      }

      /// <summary>Writes the first steps of a path the way the server names properties.</summary>
      private static string ToWirePath(string[] segments, int count)
      {
         return string.Join(".", segments.Take(count).Select(s => char.ToLowerInvariant(s[0]) + s.Substring(1)));
      }

      /// <summary>
      /// Creates the views of the objects referenced at <paramref name="head"/>, reads the rest of
      /// the paths into them and stores them in the LinkedView object beside the reference.
      /// </summary>
      private void FillLinkedViews(string[] head, string[] rest)
      {
         object container = head.Length == 1 ? this : Reflect.GetPath(this, head.Take(head.Length - 1).ToArray(), 0);
         if (container == null)
         {
            return;
         }
         PropertyInfo reference = Reflect.FindProperty(container.GetType(), head[head.Length - 1]);
         PropertyInfo linkedViewProperty = Reflect.FindProperty(container.GetType(), "LinkedView");
         if (reference == null || linkedViewProperty == null)
         {
            return;
         }
         object linkedView = linkedViewProperty.GetValue(container);
         if (linkedView == null)
         {
            linkedView = Activator.CreateInstance(linkedViewProperty.PropertyType);
            linkedViewProperty.SetValue(container, linkedView);
         }
         PropertyInfo target = Reflect.FindProperty(linkedView.GetType(), reference.Name);
         if (target == null)
         {
            return;
         }

         object value = reference.GetValue(container);
         if (value is ManagedObjectReference single)
         {
            ViewBase view = CreateView(Client, single);
            view.UpdateViewData(rest);
            target.SetValue(linkedView, Reflect.ConvertTo(view, target.PropertyType));
         }
         else if (value is ManagedObjectReference[] many)
         {
            Type elementType = target.PropertyType.IsArray ? target.PropertyType.GetElementType() : target.PropertyType;
            Array views = Array.CreateInstance(elementType, many.Length);
            for (int i = 0; i < many.Length; i++)
            {
               ViewBase view = CreateView(Client, many[i]);
               view.UpdateViewData(rest);
               views.SetValue(view, i);
            }
            target.SetValue(linkedView, views);
         }
         else
         {
            target.SetValue(linkedView, null);
         }
      }
   }

   /// <summary>
   /// View of a managed entity: an object of the inventory tree (folders, datacenters, hosts,
   /// virtual machines…), the kind of view <see cref="VimClient.FindEntityViews"/> returns.
   /// </summary>
   public class EntityViewBase : ViewBase
   {
      public EntityViewBase(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }
   }
}
