using EvteTo.VimAutomation.Cloud.Impl.Resources;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service.Ovf.Import
{
   /// <summary>
   /// The vApp template being imported is not in a state the import can continue from.
   /// </summary>
   public class UnexpectedImportStateException : CIException
   {
      public UnexpectedImportStateException()
         : base("CloudImpl_UnexpectedImportStateException", ErrorCategory.InvalidOperation, Strings.CloudImpl_UnexpectedImportStateException_Message)
      {
      }
   }
}
