// Stand-in for the VI server and its client binding (EvteTo.Vim): conversion between the binding's
// data objects and the objects of other SOAP proxies.
using System;
using System.Reflection;

namespace EvteTo.Vim
{
   /// <summary>
   /// Converts objects read with other proxies (or with <see cref="System.Xml.Serialization.XmlSerializer"/>)
   /// into the binding's data objects. The binding's data objects are their own wire form, so a
   /// binding object converts to itself.
   /// </summary>
   public static class VIConvert
   {
      /// <summary>
      /// The binding data object of the same type name with the same property values; the object
      /// itself when it already is one, null for null or a type the binding lacks.
      /// </summary>
      public static object ToVim(object value)
      {
         if (value == null)
         {
            return null;
         }
         Type type = value.GetType();
         if (type.Assembly == typeof(VIConvert).Assembly || type.IsPrimitive || value is string || type.IsEnum && type.Assembly == typeof(VIConvert).Assembly)
         {
            return value;
         }
         if (type.IsEnum)
         {
            Type vimEnum = VimType(type.Name);
            return vimEnum != null && vimEnum.IsEnum ? Enum.Parse(vimEnum, value.ToString(), true) : null;
         }
         if (value is Array array)
         {
            Type element = type.GetElementType();
            Type vimElement = element.IsPrimitive || element == typeof(string) ? element : VimType(element.Name) ?? typeof(object);
            Array result = Array.CreateInstance(vimElement, array.Length);
            for (int i = 0; i < array.Length; i++)
            {
               result.SetValue(ToVim(array.GetValue(i)), i);
            }
            return result;
         }
         if (type.IsValueType)
         {
            return value;
         }
         Type vimType = VimType(type.Name);
         if (vimType == null || vimType.GetConstructor(Type.EmptyTypes) == null)
         {
            return null;
         }
         object converted = Activator.CreateInstance(vimType);
         foreach (PropertyInfo source in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
         {
            if (!source.CanRead || source.GetIndexParameters().Length > 0)
            {
               continue;
            }
            PropertyInfo target = Reflect.FindProperty(vimType, source.Name);
            if (target != null && target.CanWrite)
            {
               target.SetValue(converted, Reflect.ConvertTo(ToVim(source.GetValue(value)), target.PropertyType));
            }
         }
         foreach (FieldInfo source in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
         {
            PropertyInfo target = Reflect.FindProperty(vimType, source.Name);
            if (target != null && target.CanWrite)
            {
               target.SetValue(converted, Reflect.ConvertTo(ToVim(source.GetValue(value)), target.PropertyType));
            }
         }
         return converted;
      }

      /// <summary>
      /// The wire form of a binding data object, which is the object itself.
      /// </summary>
      public static object ToWsdlType(object value)
      {
         return value;
      }

      private static Type VimType(string name)
      {
         return typeof(VIConvert).Assembly.GetType(typeof(VIConvert).Namespace + "." + name, false);
      }
   }
}
