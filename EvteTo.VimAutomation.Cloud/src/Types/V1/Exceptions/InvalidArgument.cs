using System;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Cloud.Types.V1.Exceptions
{
   /// <summary>
   /// An argument of an operation is not valid.
   /// </summary>
   public class InvalidArgument : CIException
   {
      /// <summary>
      /// The error is of the InvalidArgument category and targets the invalid property.
      /// </summary>
      /// <param name="errorId">The error id.</param>
      /// <param name="message">A descriptive message for this error.</param>
      /// <param name="invalidProperty">The name of the argument or property that is not valid.</param>
      /// <param name="connectionId">The connection the error happened on.</param>
      public InvalidArgument(string errorId, string message, string invalidProperty, string connectionId)
         : this(errorId, message, invalidProperty, null, connectionId)
      {
      }

      /// <summary>
      /// The error is of the InvalidArgument category and targets the invalid property.
      /// </summary>
      /// <param name="errorId">The error id.</param>
      /// <param name="message">A descriptive message for this error.</param>
      /// <param name="invalidProperty">The name of the argument or property that is not valid.</param>
      /// <param name="innerException">The error that caused this one, or null.</param>
      /// <param name="connectionId">The connection the error happened on.</param>
      public InvalidArgument(string errorId, string message, string invalidProperty, Exception innerException, string connectionId)
         : base(errorId, ErrorCategory.InvalidArgument, message, VimExceptionSeverity.Error, invalidProperty, innerException, null, connectionId)
      {
         InvalidProperty = invalidProperty;
      }

      /// <summary>
      /// The name of the argument or property that is not valid.
      /// </summary>
      public string InvalidProperty { get; private set; }
   }
}
