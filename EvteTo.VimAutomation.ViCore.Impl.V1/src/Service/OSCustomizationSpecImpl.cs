using System.Collections.Generic;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.OSCustomization;
using EvteTo.VimAutomation.ViCore.Types.V1.OSCustomization;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// A guest customization specification: its name, whether the server keeps it and the
   /// server's specification object, whose adapter mappings are the NicMapping.
   /// </summary>
   public class OSCustomizationSpecImpl : VIObjectImpl, OSCustomizationSpecInterop
   {
      internal OSCustomizationSpecImpl(string name, OSCustomizationSpecType type, bool? changeSid, EvteTo.Vim.CustomizationSpec spec, VIAutomation client)
         : base(name, name, "OSCustomizationSpec", client)
      {
         Type = type;
         ChangeSid = changeSid;
         Spec = spec ?? new EvteTo.Vim.CustomizationSpec();
      }

      public OSCustomizationSpecType Type { get; private set; }

      public bool? ChangeSid { get; private set; }

      public EvteTo.Vim.CustomizationSpec Spec { get; private set; }

      public EvteTo.Vim.CustomizationAdapterMapping[] NicMapping
      {
         get { return Spec.NicSettingMap; }
         set { Spec.NicSettingMap = value; }
      }
   }

   /// <summary>
   /// The customization specifications kept in the session only, by name.
   /// </summary>
   public static class ClientSideOSCustomizationSpecRegistry
   {
      private static readonly Dictionary<string, OSCustomizationSpecInterop> s_specList = new Dictionary<string, OSCustomizationSpecInterop>();

      public static Dictionary<string, OSCustomizationSpecInterop> OSCustomizationSpecList
      {
         get { return s_specList; }
      }
   }
}
