using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.ComponentManagement;
using EvteTo.VimAutomation.ViCore.Impl.V1.Service;
using EvteTo.VimAutomation.ViCore.Impl.V1.Srm;
using EvteTo.VimAutomation.ViCore.Interop.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1
{
   /// <summary>
   /// The ViCore component: at import it plugs the lookup of VI and SRM objects by name and id and
   /// the tasks of the VI servers into the core service.
   /// </summary>
   public class ViCoreComponentImpl : ComponentInterop
   {
      private static ViCoreComponentImpl s_instance;

      public ViCoreComponentImpl()
      {
         ObjectInteropProvider = new ViCoreObjectInteropCoreServiceProvider();
         TaskProvider = new ViCoreTaskCoreServiceProvider();
         s_instance = this;
      }

      /// <summary>
      /// The component the module started (one is made when none was).
      /// </summary>
      public static ViCoreComponentImpl Instance
      {
         get { return s_instance ?? new ViCoreComponentImpl(); }
      }

      public ViCoreObjectInteropCoreServiceProvider ObjectInteropProvider { get; private set; }

      public ViCoreTaskCoreServiceProvider TaskProvider { get; private set; }

      public void Initialize()
      {
         CoreServiceFactory.CoreService.AddObjectInteropProvider(ObjectInteropProvider);
         CoreServiceFactory.CoreService.AddObjectInteropProvider(new SrmObjectInteropCoreServiceProvider());
         CoreServiceFactory.CoreService.AddObjectInteropProvider(new Vds.VDObjectInteropCoreServiceProvider());
         CoreServiceFactory.CoreService.TaskService.RegisterProvider(TaskProvider);
         ((ViCoreServiceImpl)ViCoreServiceFactory.ViCoreService).TaskProvider = TaskProvider;
      }

      public void OnComponentsInitialized(IDictionary<string, ComponentServiceInterop> requiredServiceList)
      {
      }

      public void Uninitialize()
      {
      }

      public ComponentServiceInterop[] ProvidedServices
      {
         get { return null; }
      }
   }
}
