using System;
using System.Collections.Concurrent;
using System.Management.Automation;
using System.Threading;
using EvteTo.VimAutomation.Sdk.Impl;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;

namespace EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet
{
   /// <summary>
   /// A cmdlet whose processing runs inside an error callback scope: errors reported to the
   /// error service while a hook runs are written as non-terminating errors, or stop the cmdlet
   /// when they are terminating. Messages sent from other threads are queued and written from
   /// the pipeline thread.
   /// </summary>
   public abstract class ErrorCallbackCmdletBase : PSCmdlet, CmdletOutput
   {
      private readonly ConcurrentQueue<Action> _pendingOutput = new ConcurrentQueue<Action>();
      private int _pipelineThreadId = -1;

      #region Cmdlet methods

      protected sealed override void BeginProcessing()
      {
         RunErrorHandled(BeginProcessingErrorHandled);
      }

      protected sealed override void ProcessRecord()
      {
         RunErrorHandled(ProcessRecordErrorHandled);
      }

      protected sealed override void EndProcessing()
      {
         RunErrorHandled(EndProcessingErrorHandled);
      }

      #endregion

      #region Error handled hooks

      protected virtual void BeginProcessingErrorHandled()
      {
      }

      protected virtual void ProcessRecordErrorHandled()
      {
      }

      protected virtual void EndProcessingErrorHandled()
      {
      }

      #endregion

      /// <summary>
      /// Writes a non-terminating error (a warning for the Warning severity). Always called on
      /// the pipeline thread.
      /// </summary>
      protected virtual void WriteNonTerminatingEventToUi(VimException ex)
      {
         new MessageHelper(this, null).WriteNonTerminatingEventToUi(ex);
      }

      /// <summary>
      /// Whether warnings about obsolete parameters and properties are shown.
      /// </summary>
      protected virtual bool DisplayObsoleteWarnings
      {
         get { return true; }
      }

      /// <summary>
      /// Writes what other threads have queued for this cmdlet. Only on the pipeline thread.
      /// </summary>
      internal void FlushPendingOutput()
      {
         Action output;
         while (_pendingOutput.TryDequeue(out output))
         {
            output();
         }
      }

      private void RunErrorHandled(Action hook)
      {
         _pipelineThreadId = Thread.CurrentThread.ManagedThreadId;
         CmdletOutput previous = CmdletContext.Current;
         CmdletContext.Current = this;
         try
         {
            using (new ErrorCallbackScope(new CustomErrorCallback(HandleError)))
            {
               try
               {
                  hook();
               }
               catch (DistributedTerminatingException ex)
               {
                  FlushPendingOutput();
                  ThrowTerminatingError(MessageHelper.CreateErrorRecord(ex.Error));
               }
               catch (VimException ex)
               {
                  FlushPendingOutput();
                  ThrowTerminatingError(MessageHelper.CreateErrorRecord(ex));
               }
               catch (ParameterBindingException ex)
               {
                  FlushPendingOutput();
                  ThrowTerminatingError(ex.ErrorRecord);
               }
               FlushPendingOutput();
            }
         }
         finally
         {
            CmdletContext.Current = previous;
         }
      }

      /// <summary>
      /// The outermost error callback of the cmdlet: a terminating error is left to be thrown,
      /// any other one is written.
      /// </summary>
      private bool HandleError(VimException ex)
      {
         if (ex.IsTerminating)
            return false;
         ((CmdletOutput)this).WriteNonTerminatingError(ex);
         return true;
      }

      private void OnPipelineThread(Action output)
      {
         if (Thread.CurrentThread.ManagedThreadId == _pipelineThreadId)
            output();
         else
            _pendingOutput.Enqueue(output);
      }

      #region CmdletOutput

      void CmdletOutput.WriteNonTerminatingError(VimException exception)
      {
         OnPipelineThread(() => WriteNonTerminatingEventToUi(exception));
      }

      void CmdletOutput.WriteWarning(string message)
      {
         OnPipelineThread(() => WriteWarning(message));
      }

      void CmdletOutput.WriteVerbose(string message)
      {
         OnPipelineThread(() => WriteVerbose(message));
      }

      void CmdletOutput.WriteDebug(string message)
      {
         OnPipelineThread(() => WriteDebug(message));
      }

      bool CmdletOutput.DisplayObsoleteWarnings
      {
         get { return DisplayObsoleteWarnings; }
      }

      #endregion
   }
}
