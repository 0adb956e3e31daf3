namespace EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException
{
   /// <summary>
   /// How an error is reported. Terminating, TerminatingError, UnrecoverableError and Critical
   /// stop the cmdlet; every other severity is written as a non-terminating error (Warning and
   /// ReportToUser as a warning, see <see cref="VimException.IsTerminating"/>).
   /// </summary>
   public enum VimExceptionSeverity
   {
      Error,
      TerminatingError,
      Terminating,
      Recoverable,
      UnrecoverableError,
      Critical,
      Warning,
      SystemError,
      SevereError,
      Severe,
      Persistent,
      Moderate,
      Major,
      ReportToUser,
      Normal,
      NonTerminating,
      FullMessage
   }
}
