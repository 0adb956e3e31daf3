using System;
using System.Collections;
using System.Collections.Generic;
using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Impl;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.Sdk.Util10
{
   /// <summary>
   /// Object-by-name binding: a parameter of an object type also takes names. A name of a
   /// connection becomes the matching open connections; a name of another object becomes a
   /// wrapper (see <see cref="StringWrapper"/>) that the cmdlet resolves on its connections,
   /// or, when no wrapper type is registered, the objects that the providers find on all open
   /// connections.
   /// </summary>
   [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
   public class ObnArgumentTransformationAttribute : ArgumentTransformationAttribute
   {
      private readonly Type[] _types;

      public ObnArgumentTransformationAttribute(Type type)
         : this(new[] { type })
      {
      }

      public ObnArgumentTransformationAttribute(Type[] types)
      {
         if (types == null || types.Length == 0)
            throw new ArgumentNullException("types");
         _types = types;
      }

      /// <summary>
      /// The object types the names stand for.
      /// </summary>
      public Type[] Types
      {
         get { return _types; }
      }

      /// <summary>
      /// A name that matches no object stops the cmdlet.
      /// </summary>
      public bool Critical { get; set; }

      /// <summary>
      /// The parameter whose objects the names are looked up in.
      /// </summary>
      public string ContextPrincipalName { get; set; }

      /// <summary>
      /// Names may be looked up without the context parameter.
      /// </summary>
      public bool ContextOptional { get; set; }

      public override object Transform(EngineIntrinsics engineIntrinsics, object inputData)
      {
         object input = Unwrap(inputData);
         if (input == null || input is string)
            return TransformElement(input);

         var enumerable = input as IEnumerable;
         if (enumerable == null)
            return TransformElement(input);

         var result = new List<object>();
         foreach (object item in enumerable)
         {
            object transformed = TransformElement(Unwrap(item));
            var list = transformed as object[];
            if (list != null)
               result.AddRange(list);
            else
               result.Add(transformed);
         }
         return result.ToArray();
      }

      /// <summary>
      /// The element as one of the target types where it can be converted; a name as the list of
      /// what it stands for.
      /// </summary>
      private object TransformElement(object element)
      {
         var name = element as string;
         if (name == null)
            return element == null ? null : ObnResolver.ConvertToFirstOf(element, _types) ?? element;

         var result = new List<object>();
         var core = (CoreServiceImpl)CoreServiceFactory.CoreService;
         var lookupTypes = new List<Type>();
         foreach (Type type in _types)
         {
            if (typeof(VIConnection).IsAssignableFrom(type))
            {
               result.AddRange(ObnResolver.FindConnections(name, new[] { type }));
               continue;
            }

            Type wrapperType = core.GetWrapperType(type);
            if (wrapperType != null)
               result.Add(Activator.CreateInstance(wrapperType, name));
            else
               lookupTypes.Add(type);
         }

         if (lookupTypes.Count > 0)
         {
            var connectionIds = new List<string>();
            foreach (VIConnection connection in core.ConnectionService.ConnectionList)
               if (connection.IsConnected)
                  connectionIds.Add(connection.Uid);
            foreach (NamedObjectInterop found in ObnResolver.FindByName(connectionIds, new[] { name }, lookupTypes, null, null))
               result.Add(ObnResolver.ConvertToFirstOf(found, _types) ?? found);
         }

         if (result.Count == 0)
         {
            throw new ArgumentTransformationMetadataException(string.Format(
               "Could not find {0} with name '{1}'.", _types[0].Name, name));
         }
         return result.Count == 1 ? result[0] : result.ToArray();
      }

      private static object Unwrap(object value)
      {
         var psObject = value as PSObject;
         return psObject != null ? psObject.BaseObject : value;
      }
   }
}
