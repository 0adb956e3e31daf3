using System.Threading;
using EvteTo.VimAutomation.ViCore.Util10.Certificate;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Certificate;

namespace EvteTo.VimAutomation.vROps.Commands.Util
{
    /// <summary>
    /// Handle an invalid certificate event passed from PowerShell Cmdlet
    /// to Engine thread. Note that this type is just used for data transfer.
    /// The call to PromptInvalidCertificateAction() is synchronous.
    /// </summary>
    public class OMInvalidCertificateMediator : IInvalidCertificateMediator
    {
        #region Private Members

        /// <summary>
        /// Indexed by UiEventRequestType, so the enum order must match the slots; WaitAny returns
        /// the index of the signaled event, which is cast back to that enum.
        /// </summary>
        private readonly AutoResetEvent[] _uiEvents;

        private PromptAction _invalidCertificateAction;

        /// <summary>
        /// Prompt and Warn are set by the engine thread; PromptDone and WarnDone are set by the
        /// cmdlet thread.
        /// </summary>
        private enum UiEventRequestType
        {
            Prompt, PromptDone, Warn, WarnDone
        }

        #endregion

        #region IInvalidCertificateMediator Implementation

        /// <summary>
        /// Construct a mediator and pass it a timeout value in ms to use
        /// while waiting on incomming event notification.
        /// </summary>
        /// <param name="timeoutMs"></param>
        public OMInvalidCertificateMediator(int timeoutMs)
        {
            UiEventRequest = new InvalidCertificateUiEventRequest();
            TimeoutMs = timeoutMs;
            _uiEvents = new AutoResetEvent[4];
            _uiEvents[(int)UiEventRequestType.Prompt] = new AutoResetEvent(false);
            _uiEvents[(int)UiEventRequestType.PromptDone] = new AutoResetEvent(false);
            _uiEvents[(int)UiEventRequestType.Warn] = new AutoResetEvent(false);
            _uiEvents[(int)UiEventRequestType.WarnDone] = new AutoResetEvent(false);
        }

        public IInvalidCertificateUiEventRequest UiEventRequest { get; private set; }

        public int TimeoutMs { get; private set; }

        /// <summary>
        /// Blocking call from Cmdlet.
        /// </summary>
        public IInvalidCertificateUiEventRequest PollForRequest()
        {
            // WaitAny also wakes on the Done events; those cases fall through to return null, like
            // a timeout.
            int result = WaitHandle.WaitAny(_uiEvents, TimeoutMs);
            if (result != WaitHandle.WaitTimeout)
            {
                var requestType = (UiEventRequestType)result;

                switch (requestType)
                {
                    case UiEventRequestType.Warn:
                        UiEventRequest.PromptInvalidCertificateAction = false;
                        return UiEventRequest;
                    case UiEventRequestType.Prompt:
                        // One shared request object is reused, so the prompt flag set here is
                        // cleared again for later warnings.
                        UiEventRequest.PromptInvalidCertificateAction = true;
                        return UiEventRequest;
                    case UiEventRequestType.WarnDone:
                        break;
                }
            }
            return null;
        }

        /// <summary>
        ///  Blocking call from provider.
        /// </summary>
        public PromptAction PromptInvalidCertificateAction(string warningMessage)
        {
            // The message must be stored before signalling, because the cmdlet reads it as soon as
            // the wait returns.
            UiEventRequest.Warning = warningMessage;
            // The call blocks until ReportRequestCompleted is called. If that never happens, the
            // engine thread waits forever, since there is no timeout.
            WaitHandle.SignalAndWait(_uiEvents[(int)UiEventRequestType.Prompt],
                _uiEvents[(int)UiEventRequestType.PromptDone]);
            // Read only after PromptDone is signalled, so it holds the choice made for this
            // prompt.
            return _invalidCertificateAction;
        }

        /// <summary>
        ///  Blocking call from provider.
        /// </summary>
        public void WriteValidationWarning(string warningMessage)
        {
            UiEventRequest.Warning = warningMessage;
            WaitHandle.SignalAndWait(_uiEvents[(int)UiEventRequestType.Warn],
                _uiEvents[(int)UiEventRequestType.WarnDone]);
        }

        /// <summary>
        /// Called from Cmdlet once warning is done
        /// </summary>
        public void ReportWriteWarningCompleted()
        {
            // Signal the engine thread
            _uiEvents[(int)UiEventRequestType.WarnDone].Set();

        }

        /// <summary>
        /// Called from Cmdlet after the user has made his choice.
        /// </summary>
        /// <param name="promptAction"></param>
        public void ReportRequestCompleted(PromptAction promptAction)
        {
            // Pass back the invalid certificate UI action
            _invalidCertificateAction = promptAction;

            // Signal the engine thread
            _uiEvents[(int)UiEventRequestType.PromptDone].Set();
        }

        #endregion

    }

}
