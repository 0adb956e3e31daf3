/*
 * Loads the implementation assembly from this assembly's folder when the type initializes, creates
 * its LicenseService by reflection, and exposes that one instance through a static property.
 */
using System.IO;
using System.Reflection;

namespace EvteTo.VimAutomation.License.Interop
{
   public static class LicenseServiceFactory
   {
      static LicenseServiceFactory()
      {
         var interopDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location ?? ".");
         var implementationAssembly = Path.Combine(interopDirectory, "EvteTo.VimAutomation.License.Impl.dll");
         // If the file is missing or the type does not implement the interface, the static
         // constructor throws, and every later LicenseService access fails with
         // TypeInitializationException.
         s_licenseService = (LicenseServiceInterop)
            System.Activator.CreateInstanceFrom(implementationAssembly,
                                                "EvteTo.VimAutomation.License.Impl.LicenseService").Unwrap();
      }

      private static readonly LicenseServiceInterop s_licenseService;

      public static LicenseServiceInterop LicenseService { [System.Diagnostics.DebuggerStepThrough] get { return s_licenseService; } }
   }
}
