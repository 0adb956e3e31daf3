using System.IO;
using System.Reflection;

namespace EvteTo.VimAutomation.ViCore.Interop.V1
{
   /// <summary>
   /// Gives the ViCore service. The implementation is loaded by name from the ViCore Impl
   /// assembly next to this one.
   /// </summary>
   public static class ViCoreServiceFactory
   {
      static ViCoreServiceFactory()
      {
         // The implementation DLL is resolved beside this assembly's own location, so both files
         // must be deployed together.
         var interopDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location ?? ".");
         var implementationAssembly = Path.Combine(interopDirectory, "EvteTo.VimAutomation.ViCore.Impl.V1.dll");
         // Any load or cast failure here surfaces as TypeInitializationException on every later
         // access to this class.
         s_viCoreService = (ViCoreServiceInterop)
            System.Activator.CreateInstanceFrom(implementationAssembly,
                                                "EvteTo.VimAutomation.ViCore.Impl.V1.Service.ViCoreServiceImpl").Unwrap();
      }

      private static readonly ViCoreServiceInterop s_viCoreService;

      public static ViCoreServiceInterop ViCoreService { [System.Diagnostics.DebuggerStepThrough] get { return s_viCoreService; } }
   }
}
