using EvteTo.VimAutomation.Sdk.Impl;

namespace EvteTo.VimAutomation.Sdk.Interop.V1
{
   /// <summary>
   /// Hands out the one core service of the process. It is created on first use, before any
   /// component is initialized.
   /// </summary>
   public static class CoreServiceFactory
   {
      private static readonly object s_lock = new object();
      private static CoreServiceInterop s_coreService;

      public static CoreServiceInterop CoreService
      {
         get
         {
            lock (s_lock)
            {
               if (s_coreService == null)
               {
                  s_coreService = new CoreServiceImpl();
               }
               return s_coreService;
            }
         }
      }
   }
}
