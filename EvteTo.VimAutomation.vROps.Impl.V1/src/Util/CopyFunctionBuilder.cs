/*
 * Builds and caches compiled delegates that copy each public writable instance property from one
 * object to another of the same type. Build checks the per-type cache and compiles through
 * BuildCopyAction on a miss. The delegate casts its untyped source and target to the type, so an
 * argument of another type throws InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace EvteTo.VimAutomation.vROps.Impl.V1.Util
{
   public static class CopyFunctionBuilder
   {
      /// <summary>
      /// Holds one compiled delegate per type passed to Build and is never cleared.
      /// </summary>
      private static readonly Dictionary<Type, Action<object, object>> _cache = new Dictionary<Type, Action<object, object>>();

      public static Action<object, object> Build(Type type)
      {
         Action<object, object> action = null;
         if (_cache.ContainsKey(type))
         {
            action = _cache[type];
         }
         else
         {
            action = BuildCopyAction(type);
            _cache.Add(type, action);
         }

         return action;
      }

      public static Action<object, object> BuildCopyAction(Type type)
      {
         var source = Expression.Parameter(typeof(object), "source");
         var target = Expression.Parameter(typeof(object), "target");

         var sourceTyped = Expression.Convert(source, type);
         var targetTyped = Expression.Convert(target, type);

         var body = new List<Expression>();
         foreach (var prop in type.GetProperties(System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
         {
            if (!prop.CanWrite)
            {
               continue;
            }
            // Each writable property becomes target.Prop = source.Prop. Values are assigned as
            // they are, so reference-typed properties end up shared by both objects.
            var setter = Expression.Assign(Expression.Property(targetTyped, prop.Name), Expression.Property(sourceTyped, prop.Name));

            body.Add(setter);
         }

         Expression blockContent = null;
         // Expression.Block rejects an empty list, so a type with no writable properties compiles
         // to a no-op.
         if (body.Count == 0)
         {
            blockContent = Expression.Empty();
         }
         else
         {
            blockContent = Expression.Block(body.ToArray());
         }

         var copyFunc = Expression.Lambda<Action<object, object>>(blockContent, source, target).Compile();

         return copyFunc;
      }
   }
}
