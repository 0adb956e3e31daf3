/*
 * Compiles a predicate that checks cmdlet output objects against the cmdlet's own parameters on
 * the client side. ClientSideFilterBuilder reads the cmdlet type's OutputType attribute and
 * collects the public properties marked with both ClientSideFilterAttribute and Parameter. For
 * each such property it builds a check that passes when the parameter is null or matches the
 * output property. The checks are joined with AndAlso and compiled into a Func taking the output
 * object and the cmdlet instance. ClientSideFilterAttribute can name the output property when it
 * differs from the parameter name.
 */
namespace EvteTo.VimAutomation.vROps.Commands.Util
{
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.Reflection;
   using System.Management.Automation;
   using System.Linq.Expressions;

   /// <summary>
   /// Allowed once per property; without an OutputPropertyName, the output property with the
   /// parameter's own name is used.
   /// </summary>
   [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
   public sealed class ClientSideFilterAttribute : Attribute
   {
      public ClientSideFilterAttribute()
      { }
      public ClientSideFilterAttribute(string outputPropertyName)
      {
         OutputPropertyName = outputPropertyName;
      }
      public string OutputPropertyName { get; set; }
   }

   /// <summary>
   /// This builder will search the properties of the cmdlet type for attribute ClientSideFilterAttribute. If found
   /// it will build a lambda expression which will filter output objects on client side.
   /// </summary>
   public static class ClientSideFilterBuilder
   {
      /// <summary>
      /// Typed as object so the generated check can compare a parameter against null.
      /// </summary>
      private static readonly Expression NULL_EXPRESSION =
         Expression.Constant(value: null, type: typeof(object));


      /// <summary>
      /// Pairs a marked cmdlet property with the name of the output-object property it is compared
      /// with.
      /// </summary>
      internal struct ClientSideFilterData
      {
         public PropertyInfo CmdletParameterInfo { get; set; }  // Property of  cmdlet class, with attribute (for example Name, OutputPropertyName == "Name")
         public string TargetObjectPropertyName { get; set; }

      }

      /// <summary>
      /// Both arguments are typed object and cast inside the lambda, so passing an object of the
      /// wrong type throws InvalidCastException when the predicate runs.
      /// </summary>
      public static Func<object, object, bool> Build(Type cmdletType)
      {
         var outputType = GetCmdletOutputObjectType(cmdletType);
         var pOut = Expression.Parameter(typeof(object), "object");
         var pCmdlet = Expression.Parameter(typeof(object), "cmdlet");

         var castedOut = Expression.Convert(pOut, outputType); 
         var castedCmdlet = Expression.Convert(pCmdlet, cmdletType); 

         Expression body = null;

         foreach (var filterData in GetPropertyFilters(cmdletType))
         {
            var parameterCheckExpression = ParameterCheckExpression(castedCmdlet, filterData, castedOut, outputType);

            body = body != null ? Expression.AndAlso(body, parameterCheckExpression) :
               parameterCheckExpression;

            //Check all cmdlet params 
         }

         // With no marked properties, the predicate always returns true.
         body = body ?? Expression.Constant(true, typeof(bool));

         // Create expression for: (object, cmdlet) -> condition
         return Expression.Lambda<Func<object, object, bool>>(body, pOut, pCmdlet).
            Compile();
      }

      private static Expression ParameterCheckExpression(UnaryExpression cmdletCasted, ClientSideFilterData filterData, UnaryExpression objectCasted, Type outputObjectType)
      {
         var propertyOnCmdlet = Expression.Property(cmdletCasted, filterData.CmdletParameterInfo.Name);

         var propertyOnOutputObject = Expression.Property(objectCasted, filterData.TargetObjectPropertyName);

         Expression contains = null;

         // Array parameters test membership; for example, Email = {a, b} passes a user whose Email
         // is a or b.
         if (filterData.CmdletParameterInfo.PropertyType.IsArray)
         {
            contains = ContainsPropertyCall(filterData, outputObjectType, propertyOnOutputObject, propertyOnCmdlet);
         }
         else
         {
            var filterPropertyType = filterData.CmdletParameterInfo.PropertyType;
            if (filterPropertyType.IsInterface || filterPropertyType.IsClass)
            {
               // object.Equals is called virtually, so any override on the parameter's runtime
               // type decides equality.
               var equalsMethod = typeof(object).GetMethod("Equals", new Type[] { typeof(object) });

               contains = Expression.Call(propertyOnCmdlet, equalsMethod, propertyOnOutputObject);
            }
            else
               contains = Expression.Equal(propertyOnCmdlet, propertyOnOutputObject);
         }

         Expression condition = null;

         // A non-nullable value type always has a value, so its comparison is used on its own.
         if (filterData.CmdletParameterInfo.PropertyType.IsValueType && (Nullable.GetUnderlyingType(filterData.CmdletParameterInfo.PropertyType) == null))
         {
            // if property is not nullable result once it is not empty, just pass its value
            condition = contains;
         }
         else
         {
            // OrElse short-circuits, so an unset parameter passes every object and also keeps
            // Equals or Contains from running on a null parameter.
            condition = Expression.OrElse(Expression.Equal(propertyOnCmdlet, NULL_EXPRESSION), // this property parameter is not present
                                            contains);
         }
         return condition;
      }

      private static Expression ContainsPropertyCall(ClientSideFilterData filterData, Type outputObjectType, MemberExpression propertyOnOutputObject, MemberExpression propertyOnCmdlet)
      {
         Expression containsCall;
         var containsMethod = GetContainsMethod(filterData.CmdletParameterInfo.PropertyType.GetElementType());
         // When the output property is Nullable, its Value is compared so that it matches the
         // array's element type.
         var checkValueProperty = IsNullable(outputObjectType, filterData.TargetObjectPropertyName)
            ? Expression.Property(propertyOnOutputObject, "Value")
            : (Expression)propertyOnOutputObject;

         containsCall = Expression.Call(containsMethod, propertyOnCmdlet, checkValueProperty);

         return containsCall;
      }

      private static Type GetCmdletOutputObjectType(Type cmdletType)
      {
         // Requires an OutputType attribute on the cmdlet type; only its first listed type is
         // used.
         var att = cmdletType.GetCustomAttribute<OutputTypeAttribute>();
         return att.Type[0].Type;
      }

      private static bool IsNullable(Type objectType, string propertyName)
      {
         var type = objectType.GetProperty(propertyName).PropertyType;
         return Nullable.GetUnderlyingType(type) != null;
      }

      private static MethodInfo GetContainsMethod(Type elementType)
      {
         // Only one Enumerable.Contains overload takes two parameters, which excludes the comparer
         // version; it is then closed over the element type, for example Contains<string> for a
         // string[] parameter.
         var containsMethod = typeof(System.Linq.Enumerable).GetMethods().
            Single(mi => mi.Name == "Contains" && mi.GetParameters().Length == 2);

         return containsMethod.MakeGenericMethod(new Type[] { elementType }); ;
      }

      private static List<ClientSideFilterData> GetPropertyFilters(Type cmdletType)

      {
         var result = new List<ClientSideFilterData>();
         // Only public instance properties are scanned, so static or non-public properties never
         // become filters.
         cmdletType.GetProperties(BindingFlags.Instance | BindingFlags.Public).ToList().ForEach(propertyInfo =>
         {
            var clientFilterAttribute = propertyInfo.GetCustomAttribute<ClientSideFilterAttribute>();
            var parameterAttrbibutes = propertyInfo.GetCustomAttributes<ParameterAttribute>();

            if (clientFilterAttribute != null && parameterAttrbibutes != null)
            {
               // The target name defaults to the parameter's own name; for example,
               // GetOMUser.Email targets OMUser.Email.
               result.Add(new ClientSideFilterData()
               {
                  TargetObjectPropertyName = clientFilterAttribute.OutputPropertyName ?? propertyInfo.Name,
                  CmdletParameterInfo = propertyInfo
               });
            }
         });
         return result;
      }
   }
}
