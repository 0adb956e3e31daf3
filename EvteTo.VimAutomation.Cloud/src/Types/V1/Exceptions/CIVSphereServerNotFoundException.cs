using EvteTo.VimAutomation.Cloud.Types.Resources;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Cloud.Types.V1.Exceptions
{
   /// <summary>
   /// No VI server registered with the cloud server has the instance UUID of the given VI
   /// connection.
   /// </summary>
   public class CIVSphereServerNotFoundException : CIException
   {
      /// <param name="instanceUuid">The instance UUID of the VI server that was sought.</param>
      /// <param name="errorId">The error id.</param>
      /// <param name="connectionId">The connection the error happened on.</param>
      public CIVSphereServerNotFoundException(string instanceUuid, string errorId, string connectionId)
         : base(errorId, ErrorCategory.ObjectNotFound,
                string.Format(Strings.Cloud_Types_CIVSphereServerNotFoundException_Message, instanceUuid),
                VimExceptionSeverity.Error, instanceUuid, null, null, connectionId)
      {
      }
   }
}
