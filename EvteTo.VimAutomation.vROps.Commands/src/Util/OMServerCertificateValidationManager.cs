using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using EvteTo.VimAutomation.ViCore.Interop.V1.Certificate;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.ViCore.Util10.Certificate;
using EvteTo.VimAutomation.ViCore.Util10Ps.Certificate;

namespace EvteTo.VimAutomation.vROps.Commands.Util
{
    /// <summary>
    /// Validates the server certificates of one OM server connection. A certificate that fails
    /// validation is accepted when it is trusted for the host in the trusted certificate store;
    /// otherwise the InvalidCertificateAction setting decides (Ignore when Force is set), and a
    /// prompt or warning goes through the mediator to the cmdlet thread.
    /// </summary>
    public class OMServerCertificateValidationManager : IServerCertificateValidationManager
    {
        #region Private Members

        private readonly bool _force;

        /// <summary>
        /// The decision made for each host and thumbprint, so the user is asked once per
        /// connection and not for every request.
        /// </summary>
        private readonly Dictionary<string, bool> _decisions = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

        private readonly object _syncRoot = new object();

        #endregion

        /// <summary>
        /// Constructor for an OMServerCertificateValidationManager
        /// </summary>
        /// <param name="mediator">The object that passes warnings and prompts to the cmdlet thread</param>
        /// <param name="force">True to accept invalid certificates without prompting</param>
        public OMServerCertificateValidationManager(IInvalidCertificateMediator mediator, bool force)
        {
            Mediator = mediator;
            _force = force;
        }

        #region IServerCertificateValidationManager Implementation

        /// <summary>
        /// The host of the certificate last validated
        /// </summary>
        public string Host { get; private set; }

        /// <summary>
        /// The thumbprint of the certificate last validated
        /// </summary>
        public string CertificateThumbprint { get; private set; }

        /// <summary>
        /// The message about the certificate status shown to the user
        /// </summary>
        public string WarningMessage { get; set; }

        /// <summary>
        /// The action the user selected at the prompt
        /// </summary>
        public PromptAction PromptActionSelected { get; set; }

        /// <summary>
        /// The mediator that passes warnings and prompts to the cmdlet thread
        /// </summary>
        public IInvalidCertificateMediator Mediator { get; private set; }

        /// <summary>
        /// The callback method that decides whether the certificate of the server is accepted.
        /// </summary>
        /// <returns>True if the certificate is accepted</returns>
        public bool RemoteCertificateValidationHandler(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == SslPolicyErrors.None)
            {
                return true;
            }

            // One decision at a time: parallel handshakes with the same server wait for the first
            // answer instead of prompting again.
            lock (_syncRoot)
            {
                var hostUri = GetRequestUri(sender);
                var sslStream = sender as SslStream;
                Host = hostUri != null ? hostUri.Host : sslStream != null ? sslStream.TargetHostName : string.Empty;
                var certificate2 = certificate == null ? null : new X509Certificate2(certificate);
                CertificateThumbprint = certificate2 == null ? null : certificate2.Thumbprint;

                var key = string.Format("{0}|{1}", Host, CertificateThumbprint);
                bool accepted;
                if (_decisions.TryGetValue(key, out accepted))
                {
                    return accepted;
                }

                if (TrustedCertificateStore.HasCertificateException(Host, CertificateThumbprint))
                {
                    accepted = true;
                }
                else
                {
                    var action = _force ? BadCertificateAction.Ignore : SettingsManager.InvalidCertificateAction;

                    WarningMessage = string.Empty;
                    if (action != BadCertificateAction.Ignore)
                    {
                        var errors = new StringBuilder();
                        SslPolicyErrorsInformation.BuildErrorList(hostUri, sslPolicyErrors, chain, certificate2, SslPolicyErrors.None, errors);
                        WarningMessage = errors.ToString();
                    }

                    // A denied certificate is explained to the user before the connection fails.
                    if (action == BadCertificateAction.Deny && Mediator != null)
                    {
                        Mediator.WriteValidationWarning(WarningMessage);
                    }

                    accepted = SharedCertificateHelper.PromptForInvalidCertificateActionCallback(action, this);
                }

                _decisions[key] = accepted;
                return accepted;
            }
        }

        #endregion

        /// <summary>
        /// The address the request that is validated goes to; null when the sender does not tell.
        /// </summary>
        private static Uri GetRequestUri(object sender)
        {
            var requestMessage = sender as HttpRequestMessage;
            if (requestMessage != null)
            {
                return requestMessage.RequestUri;
            }

            var webRequest = sender as WebRequest;
            return webRequest != null ? webRequest.RequestUri : null;
        }
    }
}
