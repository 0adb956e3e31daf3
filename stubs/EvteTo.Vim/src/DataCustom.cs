// Stand-in for the VI server and its client binding (EvteTo.Vim): data objects (Custom).

using System;
using System.Xml.Serialization;

namespace EvteTo.Vim
{
   /// <summary>Data object <c>CustomFieldDef</c>.</summary>
   public class CustomFieldDef
   {
      public int Key { get; set; }
      public string ManagedObjectType { get; set; }
      public string Name { get; set; }
      public string Type { get; set; }
   }

   /// <summary>Data object <c>CustomFieldValue</c>.</summary>
   public class CustomFieldValue
   {
      public int Key { get; set; }
   }

   /// <summary>Data object <c>CustomFieldStringValue</c>.</summary>
   public class CustomFieldStringValue : CustomFieldValue
   {
      public string Value { get; set; }
   }

   /// <summary>Data object <c>CustomizationAdapterMapping</c>.</summary>
   public class CustomizationAdapterMapping
   {
      public CustomizationIPSettings Adapter { get; set; }
      public string MacAddress { get; set; }
   }

   /// <summary>Data object <c>CustomizationSpec</c>.</summary>
   public class CustomizationSpec
   {
      public CustomizationOptions Options { get; set; }
      public CustomizationIdentitySettings Identity { get; set; }
      public CustomizationGlobalIPSettings GlobalIPSettings { get; set; }
      public CustomizationAdapterMapping[] NicSettingMap { get; set; }
   }

   /// <summary>Data object <c>CustomizationSpecItem</c>.</summary>
   public class CustomizationSpecItem
   {
      public CustomizationSpecInfo Info { get; set; }
      public CustomizationSpec Spec { get; set; }
   }
}
