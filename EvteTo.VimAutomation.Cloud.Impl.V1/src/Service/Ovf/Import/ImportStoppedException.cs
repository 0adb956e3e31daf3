using EvteTo.VimAutomation.Cloud.Impl.Resources;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service.Ovf.Import
{
   /// <summary>
   /// The caller asked to stop the import (see CheckStoppingDelegate); the import ends where it
   /// is and can be resumed later.
   /// </summary>
   public class ImportStoppedException : CIException
   {
      public ImportStoppedException()
         : base("CloudImpl_ImportStoppedException", ErrorCategory.OperationStopped, Strings.CloudImpl_ImportStoppedException_Message)
      {
      }
   }
}
