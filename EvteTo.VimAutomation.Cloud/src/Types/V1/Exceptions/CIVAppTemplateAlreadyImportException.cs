using EvteTo.VimAutomation.Cloud.Types.Resources;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Cloud.Types.V1.Exceptions
{
   /// <summary>
   /// The upload of a vApp template cannot be started or resumed because it has already
   /// completed.
   /// </summary>
   public class CIVAppTemplateAlreadyImportException : CIException
   {
      /// <param name="errorId">The error id.</param>
      /// <param name="templateName">The name of the vApp template.</param>
      /// <param name="connectionId">The connection the error happened on.</param>
      public CIVAppTemplateAlreadyImportException(string errorId, string templateName, string connectionId)
         : base(errorId, ErrorCategory.InvalidOperation,
                string.Format(Strings.Cloud_Types_CIVAppTemplateAlreadyImportException_Message, templateName),
                VimExceptionSeverity.Error, templateName, null, null, connectionId)
      {
      }
   }
}
