using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.OSCustomization;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.OSCustomization
{
   /// <summary>
   /// The network adapter mapping at a 1-based position of a customization specification. A
   /// mapping of a specification kept only for the session has no client and belongs to the
   /// local root.
   /// </summary>
   public class OSCustomizationNicMappingImpl : VIObjectImpl, OSCustomizationNicMapping, Versionable
   {
      internal OSCustomizationNicMappingImpl(string specId, string specName, OSCustomizationSpecType specType, int position,
         EvteTo.Vim.CustomizationAdapterMapping mapping, VIAutomation client)
         : base(specId + "/" + position, specName, "OSCustomizationNicMapping", client)
      {
         _connectionId = client != null ? client.ConnectionId : DistinguishedName.LocalRootDn;
         SpecId = specId;
         SpecName = specName;
         SpecType = specType;
         Position = position;
         Mapping = mapping;
      }

      public string SpecId { get; private set; }

      public string SpecName { get; private set; }

      public OSCustomizationSpecType SpecType { get; private set; }

      public int Position { get; private set; }

      public int Version { get; set; }

      /// <summary>
      /// The mapping as the server describes it.
      /// </summary>
      public EvteTo.Vim.CustomizationAdapterMapping Mapping { get; private set; }
   }
}
