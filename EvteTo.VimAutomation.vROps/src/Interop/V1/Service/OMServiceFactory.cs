/*
 * Creates the single core component service by loading the implementation dll that sits beside
 * this assembly and instantiating its type by name. The static constructor does this once, before
 * the first read of OmCoreComponentService.
 */
using System.IO;
using System.Reflection;

namespace EvteTo.VimAutomation.vROps.Interop.V1.Service
{
   public static class OMServiceFactory
   {
      static OMServiceFactory()
      {
         var interopDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location ?? ".");
         var implementationAssembly = Path.Combine(interopDirectory, "EvteTo.VimAutomation.vROps.Impl.V1.dll");
         // If the dll is missing or the type does not implement the interface, every access to
         // this class throws TypeInitializationException.
         s_omCoreComponentService = (OMCoreComponentServiceInterop)
            System.Activator.CreateInstanceFrom(implementationAssembly,
                                                "EvteTo.VimAutomation.vROps.Impl.V1.OMCoreComponentServiceImpl").Unwrap();
      }

      private static readonly OMCoreComponentServiceInterop s_omCoreComponentService;

      /// <summary>
      /// The one core service of the OM parts; it holds the client manager.
      /// </summary>
      public static OMCoreComponentServiceInterop OmCoreComponentService { [System.Diagnostics.DebuggerStepThrough] get { return s_omCoreComponentService; } }
   }
}
