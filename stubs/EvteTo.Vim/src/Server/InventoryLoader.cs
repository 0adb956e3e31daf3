// Stand-in for the VI server (EvteTo.Vim): reads the inventory file into the server.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace EvteTo.Vim.Server
{
   /// <summary>
   /// Reads the inventory file: an <c>Inventory</c> element holding the server's
   /// <c>About</c> data, its <c>User</c>s (Name, Password) and its managed <c>Object</c>s
   /// (Type, Id). The other attributes and the child elements of an object are its properties,
   /// named as the view class names them (any case) and typed by it; a property the view class
   /// lacks names its type with a <c>class</c> attribute (string when absent). In a data object
   /// the same rules hold: attributes and child elements are properties, an element's
   /// <c>class</c> attribute picks a derived type, the items of an array are child elements named
   /// after their type. A reference is written "Type-value". <c>ServiceEndpoint</c>s (Key,
   /// InstanceUuid, InstanceName, Protocol, Path) make the service directory, and each
   /// <c>LicenseData</c> (Entity) holds the <c>LicenseKey</c>s (Key: license type, Value: license
   /// key) set on an entity.
   /// </summary>
   internal static class InventoryLoader
   {
      public static void Load(VimServer server, string path)
      {
         if (!File.Exists(path))
         {
            throw new FileNotFoundException(
               "The inventory file of the VI server stand-in was not found; set " + VimServer.InventorySetting + " to its path.", path);
         }
         XElement root = XDocument.Load(path).Root;

         XElement about = root.Element("About");
         server.Content.About = about != null ? (AboutInfo)ReadData(about, typeof(AboutInfo)) : new AboutInfo();
         if (server.Content.About.ApiVersion == null)
         {
            server.Content.About.ApiVersion = EvteToVersion.ApiVersion;
         }
         foreach (XElement user in root.Elements("User"))
         {
            server.AddUser((string)user.Attribute("Name"), (string)user.Attribute("Password"));
         }
         foreach (XElement endpoint in root.Elements("ServiceEndpoint"))
         {
            server.AddServiceEndpoint(new ServiceEndpoint
            {
               Key = (string)endpoint.Attribute("Key"),
               InstanceUuid = (string)endpoint.Attribute("InstanceUuid"),
               InstanceName = (string)endpoint.Attribute("InstanceName"),
               Protocol = (string)endpoint.Attribute("Protocol"),
               Url = (string)endpoint.Attribute("Path")
            });
         }
         foreach (XElement data in root.Elements("LicenseData"))
         {
            server.SetLicenseData(new ManagedObjectReference((string)data.Attribute("Entity")), data.Elements("LicenseKey")
               .Select(k => new LicenseDataManagerLicenseKeyEntry { Key = (string)k.Attribute("Key"), Value = (string)k.Attribute("Value") })
               .ToArray());
         }
         foreach (XElement element in root.Elements("Object"))
         {
            string type = (string)element.Attribute("Type");
            MoObject o = server.Add(type, (string)element.Attribute("Id"), null);
            foreach (XAttribute attribute in element.Attributes().Where(a => a.Name != "Type" && a.Name != "Id"))
            {
               PropertyInfo declared = Reflect.FindProperty(o.ViewType, attribute.Name.LocalName);
               o.Props[WireName(attribute.Name.LocalName)] = ReadScalar(attribute.Value, declared?.PropertyType ?? typeof(string));
            }
            foreach (XElement child in element.Elements())
            {
               PropertyInfo declared = Reflect.FindProperty(o.ViewType, child.Name.LocalName);
               Type declaredType = declared?.PropertyType ?? ClassOf(child) ?? typeof(string);
               o.Props[WireName(child.Name.LocalName)] = ReadValue(child, declaredType);
            }
         }
         server.CompleteInventory();
      }

      private static string WireName(string name)
      {
         return char.ToLowerInvariant(name[0]) + name.Substring(1);
      }

      private static Type ClassOf(XElement element)
      {
         string name = (string)element.Attribute("class");
         if (name == null)
         {
            return null;
         }
         switch (name)
         {
            case "string": return typeof(string);
            case "boolean": return typeof(bool);
            case "int": return typeof(int);
            case "long": return typeof(long);
            case "dateTime": return typeof(DateTime);
            case "string[]": return typeof(string[]);
            case "ManagedObjectReference": return typeof(ManagedObjectReference);
            case "ManagedObjectReference[]": return typeof(ManagedObjectReference[]);
         }
         bool array = name.EndsWith("[]", StringComparison.Ordinal);
         Type type = DataTypes.Find(array ? name.Substring(0, name.Length - 2) : name);
         if (type == null)
         {
            throw new InvalidDataException("Unknown class '" + name + "' in the inventory file.");
         }
         return array ? type.MakeArrayType() : type;
      }

      /// <summary>Reads an element as a value of the declared type.</summary>
      internal static object ReadValue(XElement element, Type declared)
      {
         Type type = ClassOf(element) ?? declared;
         if (type.IsArray)
         {
            Type elementType = type.GetElementType();
            var items = new ArrayList();
            foreach (XElement item in element.Elements())
            {
               Type itemType = elementType;
               if (!IsScalar(elementType) && elementType != typeof(ManagedObjectReference))
               {
                  itemType = DataTypes.Find(item.Name.LocalName) ?? ClassOf(item) ?? elementType;
               }
               items.Add(ReadValue(item, itemType));
            }
            Array array = Array.CreateInstance(elementType, items.Count);
            items.CopyTo(array);
            return array;
         }
         if (IsScalar(type) || type == typeof(ManagedObjectReference) || type == typeof(object))
         {
            return ReadScalar(element.Value, type == typeof(object) ? typeof(string) : type);
         }
         return ReadData(element, type);
      }

      /// <summary>Reads a data object: attributes and child elements are its properties.</summary>
      private static object ReadData(XElement element, Type type)
      {
         object data = Activator.CreateInstance(type);
         foreach (XAttribute attribute in element.Attributes().Where(a => a.Name.LocalName != "class"))
         {
            PropertyInfo p = Property(type, attribute.Name.LocalName);
            p.SetValue(data, ReadScalar(attribute.Value, p.PropertyType));
         }
         foreach (XElement child in element.Elements())
         {
            PropertyInfo p = Property(type, child.Name.LocalName);
            p.SetValue(data, ReadValue(child, p.PropertyType));
         }
         return data;
      }

      private static PropertyInfo Property(Type type, string name)
      {
         PropertyInfo p = Reflect.FindProperty(type, name);
         if (p == null || !p.CanWrite)
         {
            throw new InvalidDataException("The inventory file names a property '" + name + "' that " + type.Name + " does not have.");
         }
         return p;
      }

      private static bool IsScalar(Type type)
      {
         Type t = Nullable.GetUnderlyingType(type) ?? type;
         return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(DateTime) || t == typeof(decimal);
      }

      private static object ReadScalar(string text, Type type)
      {
         Type t = Nullable.GetUnderlyingType(type) ?? type;
         if (t == typeof(string) || t == typeof(object))
         {
            return text;
         }
         if (t == typeof(ManagedObjectReference))
         {
            return new ManagedObjectReference(text.Trim());
         }
         if (t.IsArray)
         {
            Type elementType = t.GetElementType();
            string[] parts = text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            Array array = Array.CreateInstance(elementType, parts.Length);
            for (int i = 0; i < parts.Length; i++)
            {
               array.SetValue(ReadScalar(parts[i].Trim(), elementType), i);
            }
            return array;
         }
         if (t.IsEnum)
         {
            return Enum.Parse(t, text.Trim(), true);
         }
         if (t == typeof(DateTime))
         {
            return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
         }
         if (t == typeof(bool))
         {
            return bool.Parse(text.Trim());
         }
         return Convert.ChangeType(text.Trim(), t, CultureInfo.InvariantCulture);
      }
   }
}
