using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace EvteTo.VimAutomation.Cis.Core.Impl.Resources
{
   [DebuggerNonUserCode]
   [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
   internal class Strings
   {
      private static ResourceManager resourceMan;
      private static CultureInfo resourceCulture;

      internal Strings()
      {
      }

      [EditorBrowsable(EditorBrowsableState.Advanced)]
      internal static ResourceManager ResourceManager
      {
         get
         {
            if (object.ReferenceEquals(resourceMan, null))
            {
               ResourceManager temp = new ResourceManager("EvteTo.VimAutomation.Cis.Core.Impl.Resources.Strings", typeof(Strings).Assembly);
               resourceMan = temp;
            }
            return resourceMan;
         }
      }

      [EditorBrowsable(EditorBrowsableState.Advanced)]
      internal static CultureInfo Culture
      {
         get
         {
            return resourceCulture;
         }
         set
         {
            resourceCulture = value;
         }
      }

      internal static string CisConnectionServiceImpl_AssertConnected_NotConnected
      {
         get
         {
            return ResourceManager.GetString("CisConnectionServiceImpl_AssertConnected_NotConnected", resourceCulture);
         }
      }

      internal static string CisConnectionServiceImpl_ConnectionError
      {
         get
         {
            return ResourceManager.GetString("CisConnectionServiceImpl_ConnectionError", resourceCulture);
         }
      }

      internal static string CisConnectionServiceImpl_ServerError
      {
         get
         {
            return ResourceManager.GetString("CisConnectionServiceImpl_ServerError", resourceCulture);
         }
      }
   }
}
