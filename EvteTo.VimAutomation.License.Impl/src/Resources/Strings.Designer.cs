using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace EvteTo.VimAutomation.License.Impl.Resources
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
               ResourceManager temp = new ResourceManager("EvteTo.VimAutomation.License.Impl.Resources.Strings", typeof(Strings).Assembly);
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

      internal static string Client20_LicenseDataManager_ApplyAssociatedLicenseData_Error
      {
         get
         {
            return ResourceManager.GetString("Client20_LicenseDataManager_ApplyAssociatedLicenseData_Error", resourceCulture);
         }
      }

      internal static string Client20_LicenseDataManager_QueryAssociatedLicenseData_Error
      {
         get
         {
            return ResourceManager.GetString("Client20_LicenseDataManager_QueryAssociatedLicenseData_Error", resourceCulture);
         }
      }

      internal static string Client20_LicenseDataManager_QueryEffectiveLicenseData_Error
      {
         get
         {
            return ResourceManager.GetString("Client20_LicenseDataManager_QueryEffectiveLicenseData_Error", resourceCulture);
         }
      }

      internal static string Client20_LicenseDataManager_QueryEntityLicenseData_Error
      {
         get
         {
            return ResourceManager.GetString("Client20_LicenseDataManager_QueryEntityLicenseData_Error", resourceCulture);
         }
      }

      internal static string Client20_LicenseDataManager_UpdateAssociatedLicenseData_Error
      {
         get
         {
            return ResourceManager.GetString("Client20_LicenseDataManager_UpdateAssociatedLicenseData_Error", resourceCulture);
         }
      }

      internal static string Core_VimLicense4PSSnapIn_Description_Get
      {
         get
         {
            return ResourceManager.GetString("Core_VimLicense4PSSnapIn_Description_Get", resourceCulture);
         }
      }
   }
}
