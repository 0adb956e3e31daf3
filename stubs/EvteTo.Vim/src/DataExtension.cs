// Stand-in for the VI server and its client binding (EvteTo.Vim): data objects (Extension).

using System;
using System.Xml.Serialization;

namespace EvteTo.Vim
{
   /// <summary>Data object <c>Extension</c>.</summary>
   public class Extension
   {
      public string Key { get; set; }
      public ExtensionServerInfo[] Server { get; set; }
      public string Version { get; set; }
      public string Company { get; set; }
      public Description Description { get; set; }
   }

   /// <summary>Data object <c>ExtensionServerInfo</c>.</summary>
   public class ExtensionServerInfo
   {
      public string[] AdminEmail { get; set; }
      public string Company { get; set; }
      public Description Description { get; set; }
      public string Type { get; set; }
      public string Url { get; set; }
   }

   /// <summary>Data object <c>Description</c>.</summary>
   public class Description
   {
      public string Label { get; set; }
      public string Summary { get; set; }
   }

   /// <summary>Data object <c>ElementDescription</c>.</summary>
   public class ElementDescription : Description
   {
      public string Key { get; set; }
   }

   /// <summary>Data object <c>AuthorizationDescription</c>.</summary>
   public class AuthorizationDescription
   {
      public ElementDescription[] Privilege { get; set; }
      public ElementDescription[] PrivilegeGroup { get; set; }
   }

   /// <summary>Data object <c>AuthorizationPrivilege</c>.</summary>
   public class AuthorizationPrivilege
   {
      public bool OnParent { get; set; }
      public string PrivGroupName { get; set; }
      public string PrivId { get; set; }
      public string Name { get; set; }
   }

   /// <summary>Data object <c>AuthorizationRole</c>.</summary>
   public class AuthorizationRole
   {
      public Description Info { get; set; }
      public string Name { get; set; }
      public string[] Privilege { get; set; }
      public int RoleId { get; set; }
      public bool System { get; set; }
   }

   /// <summary>Data object <c>Permission</c>.</summary>
   public class Permission
   {
      public ManagedObjectReference Entity { get; set; }
      public bool Group { get; set; }
      public string Principal { get; set; }
      public bool Propagate { get; set; }
      public int RoleId { get; set; }
   }

   /// <summary>Data object <c>TaskDescription</c>.</summary>
   public class TaskDescription
   {
      public ElementDescription[] MethodInfo { get; set; }
      public ElementDescription[] State { get; set; }
   }

   /// <summary>Data object <c>OptionDef</c>.</summary>
   public class OptionDef : ElementDescription
   {
   }

   /// <summary>Data object <c>OptionValue</c>.</summary>
   public class OptionValue
   {
      public string Key { get; set; }
      public object Value { get; set; }
   }

   /// <summary>Data object <c>AboutInfo</c>.</summary>
   public class AboutInfo
   {
      public string ApiType { get; set; }
      public string ApiVersion { get; set; }
      public string Build { get; set; }
      public string InstanceUuid { get; set; }
      public string ProductLineId { get; set; }
      public string Version { get; set; }
      public string Name { get; set; }
      public string FullName { get; set; }
      public string Vendor { get; set; }
      public string OsType { get; set; }
   }
}
