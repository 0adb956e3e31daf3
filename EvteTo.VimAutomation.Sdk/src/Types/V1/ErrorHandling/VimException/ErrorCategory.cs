namespace EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException
{
   /// <summary>
   /// The kind of a <see cref="VimException"/>. Names that also exist in PowerShell's
   /// ErrorCategory map to it by name; the others map as MessageHelper says.
   /// </summary>
   public enum ErrorCategory
   {
      NotSpecified,
      InvalidArgument,
      ObjectNotFound,
      InvalidOperation,
      NotFound,
      ResourceUnavailable,
      ArgumentOutOfRange,
      UserInput,
      InvalidData,
      NotSupported,
      NotImplemented,
      IO,
      ServerError,
      SecurityError,
      OperationStopped,
      InvalidResult,
      Permission,
      OperationTimeout,
      OperationFailed,
      General,
      Fault,
      Default,
      ConnectionError,
      Argument
   }
}
