using System;
using System.Diagnostics;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Sdk.Impl
{
   /// <summary>
   /// Where the messages of code that is not a cmdlet go: the cmdlet running on this thread, or
   /// the cmdlet whose worker this thread is. A cmdlet queues what other threads send and writes
   /// it from its pipeline thread.
   /// </summary>
   internal interface CmdletOutput
   {
      void WriteNonTerminatingError(VimException exception);

      void WriteWarning(string message);

      void WriteVerbose(string message);

      void WriteDebug(string message);

      bool DisplayObsoleteWarnings { get; }
   }

   internal static class CmdletContext
   {
      [ThreadStatic]
      private static CmdletOutput s_current;

      /// <summary>
      /// The cmdlet of this thread, or null.
      /// </summary>
      internal static CmdletOutput Current
      {
         get { return s_current; }
         set { s_current = value; }
      }

      internal static void WriteNonTerminatingError(VimException exception)
      {
         if (s_current != null)
            s_current.WriteNonTerminatingError(exception);
         else
            Trace.TraceError("{0}: {1}", exception.ErrorId, exception.Message);
      }

      internal static void WriteWarning(string message)
      {
         if (s_current != null)
            s_current.WriteWarning(message);
         else
            Trace.TraceWarning(message);
      }

      internal static void WriteVerbose(string message)
      {
         if (s_current != null)
            s_current.WriteVerbose(message);
         else
            Trace.TraceInformation(message);
      }

      internal static void WriteDebug(string message)
      {
         if (s_current != null)
            s_current.WriteDebug(message);
         else
            Trace.WriteLine(message);
      }

      /// <summary>
      /// Runs action on this thread as if it belonged to the given cmdlet and error scopes.
      /// </summary>
      internal static void RunAs(CmdletOutput cmdlet, EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ErrorCallbackScope scope, Action action)
      {
         CmdletOutput previousCmdlet = s_current;
         var previousScope = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ErrorCallbackScope.Current;
         s_current = cmdlet;
         EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ErrorCallbackScope.Current = scope;
         try
         {
            action();
         }
         finally
         {
            s_current = previousCmdlet;
            EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ErrorCallbackScope.Current = previousScope;
         }
      }
   }
}
