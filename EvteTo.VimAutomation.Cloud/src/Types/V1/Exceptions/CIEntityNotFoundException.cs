using System;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Cloud.Types.V1.Exceptions
{
   /// <summary>
   /// An entity (vApp, vDC, organization...) sought by its id does not exist on the server or is
   /// not visible to the user.
   /// </summary>
   public class CIEntityNotFoundException : CIException
   {
      /// <summary>
      /// Every argument is passed to the base constructor unchanged.
      /// </summary>
      public CIEntityNotFoundException(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity = VimExceptionSeverity.Error,
         object targetObject = null, Exception innerException = null, string recommendedAction = null, string connectionId = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId)
      {
      }

      /// <summary>
      /// The id of the sought entity, which is given as the target object; null when it is not
      /// known.
      /// </summary>
      public virtual string Id
      {
         get { return TargetObject as string; }
      }
   }
}
