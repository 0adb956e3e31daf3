/*
 * Loads the implementation assembly from the folder of this assembly once, in the static
 * constructor, and creates the core service by type name; every caller of PICoreService then
 * shares that one object.
 */
using System.IO;
using System.Reflection;

namespace EvteTo.VimAutomation.PCloud.Interop.V1
{
   public static class PIServiceFactory
   {
      static PIServiceFactory()
      {
         var interopDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location ?? ".");
         var implementationAssembly = Path.Combine(interopDirectory, "EvteTo.VimAutomation.PCloud.Impl.V1.dll");
         // If loading or creating fails, the error surfaces as a TypeInitializationException on
         // the first use of this class.
         s_piCoreService = (PICoreServiceInterop)
            System.Activator.CreateInstanceFrom(implementationAssembly,
                                                "EvteTo.VimAutomation.PCloud.Impl.V1.PICoreServiceImpl").Unwrap();
      }

      private static readonly PICoreServiceInterop s_piCoreService;

      public static PICoreServiceInterop PICoreService { [System.Diagnostics.DebuggerStepThrough] get { return s_piCoreService; } }
   }
}
