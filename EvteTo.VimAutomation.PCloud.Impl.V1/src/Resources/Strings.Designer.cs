using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace EvteTo.VimAutomation.PCloud.Impl.Resources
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
               ResourceManager temp = new ResourceManager("EvteTo.VimAutomation.PCloud.Impl.Resources.Strings", typeof(Strings).Assembly);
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

      internal static string DatacenterServiceImpl_GetPIDatacenters_ExecutedOnVCA
      {
         get
         {
            return ResourceManager.GetString("DatacenterServiceImpl_GetPIDatacenters_ExecutedOnVCA", resourceCulture);
         }
      }

      internal static string InstanceServiceImpl_GetPIComputeInstances_ExecutedOnVCHS
      {
         get
         {
            return ResourceManager.GetString("InstanceServiceImpl_GetPIComputeInstances_ExecutedOnVCHS", resourceCulture);
         }
      }

      internal static string PIConnectivityServiceImpl_AssertIsConnected_NotConnected
      {
         get
         {
            return ResourceManager.GetString("PIConnectivityServiceImpl_AssertIsConnected_NotConnected", resourceCulture);
         }
      }

      internal static string PIObjectCoreImpl_ClientPropertyNotSupported
      {
         get
         {
            return ResourceManager.GetString("PIObjectCoreImpl_ClientPropertyNotSupported", resourceCulture);
         }
      }

      internal static string PIObjectCoreImpl_UidPropertyNotSupported
      {
         get
         {
            return ResourceManager.GetString("PIObjectCoreImpl_UidPropertyNotSupported", resourceCulture);
         }
      }
   }
}
