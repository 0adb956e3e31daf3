using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Reflection;
using EvteTo.VimAutomation.Sdk.Impl;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using ErrorCategory = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory;
using EvteTo.VimAutomation.Sdk.Util10;

namespace EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet
{
   /// <summary>
   /// ObnSelectors bind the object-by-name parameters of a cmdlet (those with
   /// <see cref="ObnArgumentTransformationAttribute"/>) to server objects: names given as
   /// wrappers are looked up, and the connections of the given objects tell where the cmdlet
   /// runs.
   /// </summary>
   public class ObnSelector
   {
      private readonly BaseCmdlet _cmdlet;
      private readonly List<KeyValuePair<PropertyInfo, ObnArgumentTransformationAttribute>> _obnParameters =
         new List<KeyValuePair<PropertyInfo, ObnArgumentTransformationAttribute>>();

      public ObnSelector(BaseCmdlet cmdlet)
      {
         if (cmdlet == null)
            throw new ArgumentNullException("cmdlet");
         _cmdlet = cmdlet;
         foreach (PropertyInfo property in cmdlet.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
         {
            var attribute = (ObnArgumentTransformationAttribute)Attribute.GetCustomAttribute(property, typeof(ObnArgumentTransformationAttribute), true);
            if (attribute != null && property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
               _obnParameters.Add(new KeyValuePair<PropertyInfo, ObnArgumentTransformationAttribute>(property, attribute));
         }
      }

      /// <summary>
      /// Returns connection list, extracted from the dispatchable named parameters (Obn parameters).
      /// Returns null if the cmdlet declares no Obn parameter or none of them holds an object.
      /// Throws an exception if any of the objects is on a connection that is not open.
      /// </summary>
      protected internal virtual List<VIConnection> GetConnectionListFromDispatchableParameters()
      {
         List<VIConnection> result = null;
         foreach (KeyValuePair<PropertyInfo, ObnArgumentTransformationAttribute> parameter in _obnParameters)
         {
            if (IsConnectionParameter(parameter.Value))
               continue;
            foreach (object element in GetElements(parameter.Key.GetValue(_cmdlet, null)))
            {
               var obj = element as VIObjectCore;
               if (obj == null || element is StringWrapper)
                  continue;
               string connectionId = DistinguishedName.GetConnectionDn(obj.Uid);
               VIConnection connection = CoreServiceFactory.CoreService.ConnectionService.GetConnection(connectionId);
               if (connection == null)
               {
                  throw new VimException("Core_ObnSelector_GetConnectionList_NotConnected", ErrorCategory.ResourceUnavailable,
                     string.Format("The value of parameter '{0}' is on server '{1}', which is not connected.", parameter.Key.Name, connectionId),
                     VimExceptionSeverity.Terminating, element, null, null, connectionId);
               }
               if (result == null)
                  result = new List<VIConnection>();
               if (!result.Exists(existing => existing.Uid == connection.Uid))
                  result.Add(connection);
            }
         }
         return result;
      }

      /// <summary>
      /// Replaces the names given to connection parameters with the open connections they match.
      /// </summary>
      internal void ResolveConnectionParameters()
      {
         foreach (KeyValuePair<PropertyInfo, ObnArgumentTransformationAttribute> parameter in _obnParameters)
         {
            if (IsConnectionParameter(parameter.Value))
               Resolve(parameter.Key, parameter.Value, null);
         }
      }

      /// <summary>
      /// Replaces the names given to the other object-by-name parameters with the objects they
      /// match on the connections.
      /// </summary>
      internal void ResolveParameters(List<VIConnection> connections)
      {
         var connectionIds = new List<string>();
         if (connections != null)
         {
            foreach (VIConnection connection in connections)
            {
               if (connection != null)
                  connectionIds.Add(connection.Uid);
            }
         }

         bool cacheCreated = false;
         try
         {
            // Parameters with no context principal are resolved first, so those found in their context can use them.
            foreach (KeyValuePair<PropertyInfo, ObnArgumentTransformationAttribute> parameter in _obnParameters.OrderBy(p => p.Value.ContextPrincipalName != null))
            {
               if (IsConnectionParameter(parameter.Value) || !HasWrapper(parameter.Key.GetValue(_cmdlet, null)))
                  continue;
               if (!cacheCreated)
               {
                  foreach (ObjectInteropCoreServiceProvider provider in ((CoreServiceImpl)CoreServiceFactory.CoreService).ObjectInteropProviders)
                     provider.CreateObjectCache();
                  cacheCreated = true;
               }
               Resolve(parameter.Key, parameter.Value, connectionIds);
            }
         }
         finally
         {
            if (cacheCreated)
            {
               foreach (ObjectInteropCoreServiceProvider provider in ((CoreServiceImpl)CoreServiceFactory.CoreService).ObjectInteropProviders)
                  provider.DestroyObjectCache();
            }
         }
      }

      /// <summary>
      /// Looks up the wrappers of the parameter (on connectionIds, or among the open connections
      /// for a connection parameter) and sets the parameter to the objects found. A name that
      /// matches nothing is an error; it stops the cmdlet when the parameter is critical.
      /// </summary>
      private void Resolve(PropertyInfo property, ObnArgumentTransformationAttribute attribute, List<string> connectionIds)
      {
         object value = property.GetValue(_cmdlet, null);
         if (!HasWrapper(value))
            return;

         var objects = new List<object>();
         foreach (object element in GetElements(value))
         {
            var wrapper = element as StringWrapper;
            if (wrapper == null)
            {
               objects.Add(element);
               continue;
            }

            List<object> found = connectionIds == null
               ? ObnResolver.FindConnections(wrapper.String, attribute.Types)
               : FindObjects(wrapper.String, attribute, connectionIds);
            if (found.Count == 0)
            {
               CoreServiceFactory.CoreService.ErrorService.ProcessError(new VimException(
                  "Core_ObnSelector_SelectObjectByNameCore_ObjectNotFound", ErrorCategory.ObjectNotFound,
                  string.Format("Could not find {0} with name '{1}'.", attribute.Types[0].Name, wrapper.String),
                  attribute.Critical ? VimExceptionSeverity.Terminating : VimExceptionSeverity.Error, wrapper.String));
               continue;
            }
            objects.AddRange(found);
         }
         SetValue(property, objects);
      }

      private List<object> FindObjects(string name, ObnArgumentTransformationAttribute attribute, List<string> connectionIds)
      {
         List<object> contextList = null;
         if (attribute.ContextPrincipalName != null)
         {
            PropertyInfo contextProperty = _cmdlet.GetType().GetProperty(attribute.ContextPrincipalName);
            object contextValue = contextProperty == null ? null : contextProperty.GetValue(_cmdlet, null);
            if (contextValue != null)
            {
               contextList = new List<object>();
               foreach (object context in GetElements(contextValue))
                  contextList.Add(context);
            }
         }

         var result = new List<object>();
         foreach (NamedObjectInterop found in ObnResolver.FindByName(connectionIds, new[] { name }, attribute.Types, contextList, null))
         {
            object converted = ObnResolver.ConvertToFirstOf(found, attribute.Types);
            if (converted != null)
               result.Add(converted);
         }
         return result;
      }

      /// <summary>
      /// Sets the parameter to the objects: as an array of its element type, or as its one
      /// object (the first, when a name matched several).
      /// </summary>
      private void SetValue(PropertyInfo property, List<object> objects)
      {
         Type type = property.PropertyType;
         if (type.IsArray)
         {
            Type elementType = type.GetElementType();
            var list = new List<object>();
            foreach (object obj in objects)
            {
               if (elementType.IsInstanceOfType(obj))
                  list.Add(obj);
            }
            Array array = Array.CreateInstance(elementType, list.Count);
            for (int i = 0; i < list.Count; i++)
               array.SetValue(list[i], i);
            property.SetValue(_cmdlet, array, null);
         }
         else
         {
            object single = objects.Find(type.IsInstanceOfType);
            property.SetValue(_cmdlet, single, null);
         }
      }

      private static bool IsConnectionParameter(ObnArgumentTransformationAttribute attribute)
      {
         return Array.TrueForAll(attribute.Types, type => typeof(VIConnection).IsAssignableFrom(type));
      }

      private static bool HasWrapper(object value)
      {
         foreach (object element in GetElements(value))
         {
            if (element is StringWrapper)
               return true;
         }
         return false;
      }

      private static IEnumerable GetElements(object value)
      {
         if (value == null)
            return new object[0];
         var psObject = value as PSObject;
         if (psObject != null)
            value = psObject.BaseObject;
         var collection = value as IEnumerable;
         return collection != null && !(value is string) ? collection : new[] { value };
      }
   }
}
