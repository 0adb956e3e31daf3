using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// The version of the module and of its assemblies.
   /// </summary>
   public class PowerCLIVersionImpl : PowerCLIVersionInterop
   {
      public PowerCLIVersionImpl(int major, int minor, int build, int revision, string copyright, string company, string userFriendlyVersion, SnapinVersion[] snapinVersions)
      {
         Major = major;
         Minor = minor;
         Build = build;
         Revision = revision;
         Copyright = copyright;
         Company = company;
         UserFriendlyVersion = userFriendlyVersion;
         SnapinVersions = snapinVersions;
      }

      public int Major { get; private set; }

      public int Minor { get; private set; }

      public int Build { get; private set; }

      public int Revision { get; private set; }

      public string Copyright { get; private set; }

      public string Company { get; private set; }

      public string UserFriendlyVersion { get; private set; }

      public SnapinVersion[] SnapinVersions { get; private set; }

      /// <summary>
      /// Returns UserFriendlyVersion as stored rather than building a string from Major, Minor,
      /// Build and Revision, so a null display string prints as null.
      /// </summary>
      public override string ToString()
      {
         return UserFriendlyVersion;
      }
   }
}
