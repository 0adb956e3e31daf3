using EvteTo.VimAutomation.ViCore.Types.V1.Host.Storage;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host.Storage
{
   /// <summary>
   /// The CHAP settings of an iSCSI host bus adapter: the CHAP type, name and whether they are
   /// inherited, for the adapter and for mutual CHAP.
   /// </summary>
   public class IScsiHbaAuthenticationPropertiesImpl
   {
      public IScsiHbaAuthenticationPropertiesImpl(ChapType chapType, bool? chapInherited, string chapName,
         bool? mutualChapEnabled, bool? mutualChapInherited, string mutualChapName)
      {
         ChapType = chapType;
         ChapInherited = chapInherited;
         ChapName = chapName;
         MutualChapEnabled = mutualChapEnabled;
         MutualChapInherited = mutualChapInherited;
         MutualChapName = mutualChapName;
      }

      public ChapType ChapType { get; private set; }

      public bool? ChapInherited { get; private set; }

      public string ChapName { get; private set; }

      public bool? MutualChapEnabled { get; private set; }

      public bool? MutualChapInherited { get; private set; }

      public string MutualChapName { get; private set; }
   }
}
