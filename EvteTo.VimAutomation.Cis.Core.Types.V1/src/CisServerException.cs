/*
 * Adds the raw server error, kept as a PSObject, to a CisException. Everything else goes to the
 * base constructor unchanged, and the error can be read back through ServerError.
 */
namespace EvteTo.VimAutomation.Cis.Core.Types.V1
{
   using System.Management.Automation;
   using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
   using ErrorCategory = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory;

   /// <summary>
   /// Class containing CIS errors
   /// </summary>
   public class CisServerException : CisException
   {
      #region Type members

      /// <summary>
      /// Set once by the constructor. Null is accepted because nothing checks it.
      /// </summary>
      private readonly PSObject _serverError;

      #endregion Type members
      #region Constructors

      /// <summary>
      /// The serverError argument sits before the optional arguments, so callers must pass it even
      /// when they pass only the required ones.
      /// </summary>
      public CisServerException(string errorId, ErrorCategory errorCategory, string message, PSObject serverError, VimExceptionSeverity severity = VimExceptionSeverity.Error,
         object targetObject = null, System.Exception innerException = null, string recommendedAction = null, string connectionId = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId)
      {
         _serverError = serverError;
      }
      #endregion Constructors

      #region Public properties

      /// <summary>
      /// Associated raw server error
      /// </summary>
      public PSObject ServerError
      {
         get
         {
            // Returns the same reference the constructor received.
            return _serverError;
         }
      }
      #endregion Public properties
   }
}
