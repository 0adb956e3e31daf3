using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using EvteTo.VimAutomation.ViCore.Interop.V1.Certificate;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.ViCore.Util10.Certificate;

namespace EvteTo.VimAutomation.ViCore.Impl.V1
{
    /// <summary>
    /// Class that implements the IViServerCertificateValidationManager interface
    /// </summary>
    public class ServerCertificateValidationManager : IViServerCertificateValidationManager, IServerCertificateValidationManager
    {
        /// <summary>
        /// The cmdlet callback used in validation
        /// </summary>
        private readonly InvalidCertificatePromptCallback _invalidCertificatePromptCallback;
        
        /// <summary>
        /// The Certificate Mediator class that validates certificates
        /// </summary>
        private IInvalidCertificateMediator _mediator;

        /// <summary>
        /// The prompt action selected
        /// </summary>
        private PromptAction _promptActionSelected;

        /// <summary>
        /// The host that runs the server
        /// </summary>
        private string _host;

        /// <summary>
        /// The certificate thumbprint
        /// </summary>
        private string _certificateThumbprint;

        /// <summary>
        /// A warning message about the certificate status
        /// </summary>
        private string _warningMessage;

        /// <summary>
        /// The action selected to be applied to a response containing a bad SSL certificate
        /// </summary>
        public PromptAction PromptActionSelected
        {
            get
            {
                return _promptActionSelected;
            }
            set
            {
                _promptActionSelected = value;
            }
        }

        /// <summary>
        /// The mediator that validates certificates against the vSphere PowerCLI certificate store
        /// </summary>
        public IInvalidCertificateMediator Mediator
        {
            get
            {
                return _mediator;
            }

            private set
            {
                _mediator = value;
            }
        }

        /// <summary>
        /// The host that runs the client
        /// </summary>
        public string Host
        {
            get
            {
                return _host;
            }

            private set
            {
                _host = value;
            }
        }

        /// <summary>
        /// The certificate thumbprint of the specified host
        /// </summary>
        public string CertificateThumbprint
        {
            get
            {
                return _certificateThumbprint;
            }
            private set
            {
                _certificateThumbprint = value;
            }
        }

        /// <summary>
        /// The message to be prompted
        /// </summary>
        public string WarningMessage
        {
            get
            {
                return _warningMessage;
            }
            set
            {
                _warningMessage = value;
            }
        }

        /// <summary>
        /// Contains a list of server addresses for which validation errors were encountered in SSL connections.
        /// The list is used for determining the number of prompts during certificate validation - one prompt per server is 
        /// displayed for the errors of a server unless said errors are different from the history for the server in which 
        /// case another prompt is displayed.
        /// </summary>
        private static Dictionary<string, SslPolicyErrors> sslErrorsHistory =
            new Dictionary<string, SslPolicyErrors>();

        /// <summary>
        /// Contains user selected action for network requests to servers for which certificate validation errors were encountered.
        /// Used when multiple connections are created to the same server at the same time while the user is prompted for the action
        /// in the first encountered error to set the DefaultInvalidCertificateAction setting.
        /// </summary>
        private static Dictionary<string, bool> sslIgnoreErrorsHistory =
            new Dictionary<string, bool>();

        /// <summary>
        /// Constructor for a ServerCertificateValidationManager when it is important not to prompt the user
        /// </summary>
        public ServerCertificateValidationManager()
        {
            _invalidCertificatePromptCallback = null;
            Mediator = null;
        }

        /// <summary>
        /// Constructor for a CertificateValidationManager
        /// </summary>
        /// <param name="invalidCertificatePromptCallback">The callback used when prompting the user</param>
        /// <param name="mediator">The object that validates the certificates and prompts if necessary</param>
        public ServerCertificateValidationManager(
            InvalidCertificatePromptCallback invalidCertificatePromptCallback, IInvalidCertificateMediator mediator)
        {
            _invalidCertificatePromptCallback = invalidCertificatePromptCallback;
            Mediator = mediator;
        }

        /// <summary>
        /// The callback method that is set in the object of the Request and handles 
        /// what to do when there is a Certificate Validation error 
        /// </summary>
        /// <param name="sender">The sender of the request</param>
        /// <param name="certificatew">The certificate that was sent back from the server</param>
        /// <param name="chain">A list of certificates that were checked</param>
        /// <param name="sslPolicyErrors">SSL policy errors associated with the errored request</param>
        /// <returns>True if the certificate is verified to be of sufficient level of security</returns>
        public bool RemoteCertificateValidationHandler(object sender, X509Certificate certificatew, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            bool isCertValid = true;
            SslPolicyErrors previousErrors = SslPolicyErrors.None;
            WebRequest webRequest = sender as WebRequest;
            string serverKey = sender.GetHashCode().ToString();
            Host = String.Empty;
            Uri hostUri = null;

            if ((webRequest != null) && (webRequest.RequestUri != null))
            {
                serverKey = GetRequestKey(webRequest.RequestUri);
                Host = webRequest.RequestUri.Host;
                hostUri = webRequest.RequestUri;
            }

            X509Certificate2 cert = new X509Certificate2(certificatew);
            CertificateThumbprint = cert.Thumbprint;

            if (!EvteTo.VimAutomation.ViCore.Util10.Certificate.TrustedCertificateStore.HasCertificateException(this.Host, CertificateThumbprint))
            {
                lock (sslErrorsHistory)
                {
                    if (sslErrorsHistory.ContainsKey(serverKey))
                    {
                        previousErrors = sslErrorsHistory[serverKey];
                    }

                    if (sslPolicyErrors != System.Net.Security.SslPolicyErrors.None && sslPolicyErrors != previousErrors)
                    {
                        BuildErrorMessage(hostUri, chain, sslPolicyErrors, cert, previousErrors);
                        bool isCertificateOverridden = SettingsManager.InvalidCertificateAction == BadCertificateAction.Ignore;

                        if (_invalidCertificatePromptCallback != null)
                        {
                            isCertificateOverridden = _invalidCertificatePromptCallback(SettingsManager.InvalidCertificateAction, this);
                        }

                        sslIgnoreErrorsHistory[serverKey] = isCertificateOverridden;
                    }

                    sslErrorsHistory[serverKey] = sslPolicyErrors;

                    bool isCertOverridden = false;
                    if (sslPolicyErrors != System.Net.Security.SslPolicyErrors.None &&
                        sslIgnoreErrorsHistory.TryGetValue(serverKey, out isCertOverridden))
                    {
                        isCertValid = isCertOverridden;
                    }
                }
            }

            return isCertValid;
        }

        /// <summary>
        /// Build the message that is displayed in the case in which the certificate
        /// has received an error.
        /// </summary>
        /// <param name="hostUri">The server object</param>
        /// <param name="chain">A holder class for a chain of X509 certificates</param>
        /// <param name="sslPolicyErrors">The specific certificate status errors that occured</param>
        /// <param name="certificate2">The X509CertificateV2 that failed validation</param>
        /// <param name="previousErrors">The key representing errors encountered during previous requests</param>
        private void BuildErrorMessage(Uri hostUri, X509Chain chain, 
            SslPolicyErrors sslPolicyErrors, X509Certificate2 certificate2, SslPolicyErrors previousErrors)
        {
            System.Text.StringBuilder errors = new System.Text.StringBuilder();

            if (hostUri != null)
            {
                SslPolicyErrorsInformation.BuildErrorList(hostUri,
                    sslPolicyErrors, chain, certificate2, previousErrors, errors);
            }
            else
            {
                SslPolicyErrorsInformation.BuildErrorList(
                    sslPolicyErrors, chain, certificate2, previousErrors, errors);
            }

            WarningMessage = String.Empty;

            if (SettingsManager.InvalidCertificateAction != BadCertificateAction.Ignore)
			{
                WriteErrorWarning(errors);
            }
        }

        /// <summary>
        /// Get the key for the hash table that keeps track of host's errors
        /// </summary>
        /// <param name="requestUri">The uri of the request</param>
        /// <returns>The key</returns>
        private static String GetRequestKey(Uri requestUri)
        {
            return String.Format("{0}:{1}", requestUri.Host, requestUri.Port);
        }

        /// <summary>
        /// Validation callback for the situation when the MAM API is used directly via the exposed API (without PowerCLI).
        /// </summary>
        /// <param name="obj">The object (i.e. VimClientProtocol or VimClient instance) that fired the event</param>
        /// <param name="eventArgs">The inspected event args</param>
        public void CertificateValidationCallback(object obj, EvteTo.Vim.CertificateErrorEventArg eventArgs)
        {
            eventArgs.IgnoreError = RemoteCertificateValidationHandler(eventArgs.Sender,
                eventArgs.Certificate, eventArgs.Chain, eventArgs.SslPolicyErrors);
        }

        /// <summary>
        /// Validation callback for the situation when the MAM API is used directly via the exposed API (without PowerCLI)
        /// and certificate validation needs to be disabled unconditionally.
        /// </summary>
        /// <param name="obj">The object (i.e. VimClientProtocol or VimClient instance) that fired the event</param>
        /// <param name="eventArgs">The inspected event args</param>
        public static void AllowAllCertificateValidationCallback(object obj, EvteTo.Vim.CertificateErrorEventArg eventArgs)
        {
            eventArgs.IgnoreError = true;
        }

        /// <summary>
        /// Cleanup the stored sslErrorsHistory so a subsequent call to connect-viserver will display prompting for
        /// invalid certificate
        /// </summary>
        /// <param name="client">The client object being cleaned up in the cert error hash</param>
        public static void ClearCertificateErrorHistory(EvteTo.Vim.VimClient client)
        {
            lock (sslErrorsHistory)
            {
                if (client != null)
                {
                    //Remove the client from the errored hash table to indicate a prompt is needed (CSDK method)
                    string requestKey = GetRequestKey(new Uri(client.ServiceUrl));
                    sslErrorsHistory.Remove(requestKey);
                }
                else
                {
                    sslErrorsHistory.Clear();
                }
            }
        }

        /// <summary>
        /// Cleanup the stored sslErrorsHistory so a subsequent call to connect-viserver will display prompting for
        /// invalid certificate
        /// </summary>
        /// <param name="serviceUri">The client object being cleaned up in the cert error hash</param>
        public static void ClearCertificateErrorHistory(Uri serviceUri)
        {
            lock (sslErrorsHistory)
            {
                if (serviceUri != null)
                {
                    //Remove the client from the errored hash table to indicate a prompt is needed (CSDK method)
                    string requestKey = GetRequestKey(serviceUri);
                    if (sslErrorsHistory.ContainsKey(requestKey))
                    {
                        sslErrorsHistory.Remove(requestKey);
                    }
                }
                else
                {
                    sslErrorsHistory.Clear();
                }
            }
        }

        /// <summary>
        /// Callback function used to ignore all certificate errors.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="certificate"></param>
        /// <param name="chain"></param>
        /// <param name="sslPolicyErrors"></param>
        /// <returns></returns>
        public static bool AllowAllCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return true;
        }

        /// <summary>
        /// Writes a warning if there in an error message to be printed
        /// </summary>
        /// <param name="errors">String containing possibly more than one error</param>
        private void WriteErrorWarning(System.Text.StringBuilder errors)
        {
            if (!string.IsNullOrEmpty(errors.ToString()))
            {
                this.WarningMessage += errors.ToString();
            }
        }
    }
}
