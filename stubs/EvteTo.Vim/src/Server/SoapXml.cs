// Stand-in for the VI server (EvteTo.Vim): reads the parameters of SOAP requests into typed values
// and writes results and faults as SOAP 1.1 XML, for the loopback HTTP endpoint of the server.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace EvteTo.Vim.Server
{
   /// <summary>
   /// The XML form of SOAP document/literal messages: a value is an element whose text is the
   /// scalar, a reference has a <c>type</c> attribute and the id as text, a data object has one
   /// child element per property (the property name with a lower-case first letter), and an array
   /// is its items as repeated elements of the same name. Null values are left out.
   /// </summary>
   internal static class SoapXml
   {
      public static readonly XNamespace EnvelopeNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
      public static readonly XNamespace InstanceNamespace = "http://www.w3.org/2001/XMLSchema-instance";
      public static readonly XNamespace SchemaNamespace = "http://www.w3.org/2001/XMLSchema";

      /// <summary>The operation element of a request envelope, or null when there is none.</summary>
      public static XElement Operation(XDocument request)
      {
         XElement envelope = request.Root;
         if (envelope == null || envelope.Name != EnvelopeNamespace + "Envelope")
         {
            return null;
         }
         return envelope.Element(EnvelopeNamespace + "Body")?.Elements().FirstOrDefault();
      }

      /// <summary>The child elements of the operation that carry the parameter of that name.</summary>
      public static List<XElement> Parameter(XElement operation, string name)
      {
         return operation.Elements().Where(e => e.Name.LocalName == name).ToList();
      }

      /// <summary>
      /// Reads the elements as a value of the type: an array from all of them, any other type
      /// from the first; null (or the default of a value type) when there are none.
      /// </summary>
      public static object Read(IList<XElement> elements, Type type)
      {
         if (type.IsArray)
         {
            Type itemType = type.GetElementType();
            Array array = Array.CreateInstance(itemType, elements.Count);
            for (int i = 0; i < elements.Count; i++)
            {
               array.SetValue(ReadOne(elements[i], itemType), i);
            }
            return array;
         }
         if (elements.Count == 0)
         {
            return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
         }
         return ReadOne(elements[0], type);
      }

      private static object ReadOne(XElement element, Type type)
      {
         Type t = Nullable.GetUnderlyingType(type) ?? type;
         string text = element.Value;
         if (t == typeof(ManagedObjectReference))
         {
            return new ManagedObjectReference { Type = (string)element.Attribute("type"), Value = text.Trim() };
         }
         if (t == typeof(string) || t == typeof(object))
         {
            return text;
         }
         if (t == typeof(bool))
         {
            return XmlConvert.ToBoolean(text.Trim());
         }
         if (t == typeof(DateTime))
         {
            return XmlConvert.ToDateTime(text.Trim(), XmlDateTimeSerializationMode.Utc);
         }
         if (t.IsEnum)
         {
            return Enum.Parse(t, text.Trim(), true);
         }
         if (t.IsPrimitive || t == typeof(decimal))
         {
            return Convert.ChangeType(text.Trim(), t, CultureInfo.InvariantCulture);
         }
         object data = Activator.CreateInstance(t);
         foreach (IGrouping<string, XElement> member in element.Elements().GroupBy(e => e.Name.LocalName))
         {
            PropertyInfo property = Reflect.FindProperty(t, member.Key);
            if (property != null && property.CanWrite)
            {
               property.SetValue(data, Read(member.ToList(), property.PropertyType));
            }
         }
         return data;
      }

      /// <summary>
      /// The elements of a value under the name: one per array item, none for null.
      /// </summary>
      public static IEnumerable<XElement> Write(XName name, object value)
      {
         if (value == null)
         {
            yield break;
         }
         if (value is IEnumerable items && !(value is string))
         {
            foreach (object item in items)
            {
               if (item != null)
               {
                  yield return WriteOne(name, item);
               }
            }
            yield break;
         }
         yield return WriteOne(name, value);
      }

      private static XElement WriteOne(XName name, object value)
      {
         switch (value)
         {
            case ManagedObjectReference reference:
               return new XElement(name, new XAttribute("type", reference.Type ?? string.Empty), reference.Value);
            case string text:
               return new XElement(name, text);
            case bool flag:
               return new XElement(name, XmlConvert.ToString(flag));
            case DateTime time:
               return new XElement(name, XmlConvert.ToString(time, XmlDateTimeSerializationMode.Utc));
            case Enum item:
               return new XElement(name, item.ToString());
            case IFormattable number when value.GetType().IsPrimitive || value is decimal:
               return new XElement(name, number.ToString(null, CultureInfo.InvariantCulture));
         }
         return new XElement(name, Members(name.Namespace, value, value.GetType(), typeof(object)));
      }

      /// <summary>
      /// The elements of the properties a data object has from its type up to (not including)
      /// the given base type, base class properties first.
      /// </summary>
      public static IEnumerable<XElement> Members(XNamespace ns, object data, Type from, Type upTo)
      {
         var types = new List<Type>();
         for (Type t = from; t != null && t != upTo && t != typeof(object); t = t.BaseType)
         {
            types.Insert(0, t);
         }
         foreach (Type t in types)
         {
            foreach (PropertyInfo property in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
               if (property.CanRead && property.GetIndexParameters().Length == 0)
               {
                  foreach (XElement element in Write(ns + WireName(property.Name), property.GetValue(data)))
                  {
                     yield return element;
                  }
               }
            }
         }
      }

      /// <summary>The wire name of a property: its name with a lower-case first letter.</summary>
      public static string WireName(string propertyName)
      {
         return char.ToLowerInvariant(propertyName[0]) + propertyName.Substring(1);
      }

      /// <summary>A response envelope around the body content.</summary>
      public static XDocument Envelope(XElement content)
      {
         return new XDocument(
            new XDeclaration("1.0", "utf-8", null),
            new XElement(EnvelopeNamespace + "Envelope",
               new XAttribute(XNamespace.Xmlns + "soapenv", EnvelopeNamespace),
               new XAttribute(XNamespace.Xmlns + "xsd", SchemaNamespace),
               new XAttribute(XNamespace.Xmlns + "xsi", InstanceNamespace),
               new XElement(EnvelopeNamespace + "Body", content)));
      }

      /// <summary>
      /// A fault envelope. The detail holds one element <c>{type}Fault</c> in the namespace of
      /// the API, typed <c>xsi:type="{type}"</c>, with the fault's members.
      /// </summary>
      public static XDocument Fault(bool clientFault, string message, XNamespace ns, string type, IEnumerable<XElement> members)
      {
         var fault = new XElement(EnvelopeNamespace + "Fault",
            new XElement("faultcode", clientFault ? "soapenv:Client" : "soapenv:Server"),
            new XElement("faultstring", message ?? string.Empty));
         if (type != null)
         {
            fault.Add(new XElement("detail",
               new XElement(ns + (type + "Fault"),
                  new XAttribute(InstanceNamespace + "type", type),
                  members)));
         }
         return Envelope(fault);
      }
   }
}
