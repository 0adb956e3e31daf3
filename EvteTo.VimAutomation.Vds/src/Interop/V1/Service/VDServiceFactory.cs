using System.IO;
using System.Reflection;

namespace EvteTo.VimAutomation.Vds.Interop.V1.Service
{
   public static class VDServiceFactory
   {
      static VDServiceFactory()
      {
         // The distributed switch services are implemented in the ViCore implementation assembly,
         // which is resolved beside this assembly's own location, so both files must be deployed
         // together.
         var interopDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location ?? ".");
         var implementationAssembly = Path.Combine(interopDirectory, "EvteTo.VimAutomation.ViCore.Impl.V1.dll");
         // Any load or cast failure here surfaces as TypeInitializationException on every later
         // access to this class.
         s_vdCoreService = (VDCoreComponentServiceInterop)
            System.Activator.CreateInstanceFrom(implementationAssembly,
                                                "EvteTo.VimAutomation.ViCore.Impl.V1.Service.VDCoreComponentServiceImpl").Unwrap();
      }

      private static readonly VDCoreComponentServiceInterop s_vdCoreService;

      /// <summary>
      /// The one core service of the distributed switch parts; it holds the client manager.
      /// </summary>
      public static VDCoreComponentServiceInterop VDCoreService { [System.Diagnostics.DebuggerStepThrough] get { return s_vdCoreService; } }
   }
}
