using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views
{
    /// <summary>
    /// Error raised for a failed server call. The HTTP failure is kept as the inner exception;
    /// when the reply body is an error document of the service, it is parsed into ServerError
    /// and its message becomes this exception's message.
    /// </summary>
    [Serializable]
    public class ViewException : Exception
    {
        private static readonly XmlSerializer ErrorSerializer = new XmlSerializer(typeof(Error));

        public ViewException(string message, Exception inner)
            : base(message, inner)
        {
        }

        public ViewException(string message, Error serverError, Exception inner)
            : base(message, inner)
        {
            ServerError = serverError;
        }

        /// <summary>
        /// The error document sent by the server, or null when the reply carried none.
        /// </summary>
        public Error ServerError { get; private set; }

        /// <summary>
        /// Wraps an HTTP failure; a body that is not an error document leaves ServerError null and
        /// keeps the HTTP failure's message.
        /// </summary>
        public static ViewException TransformHttpException(HttpResponseException e)
        {
            Error serverError = ParseError(e.GetResponseBodyAsString());
            if (serverError != null && !String.IsNullOrEmpty(serverError.Message))
            {
                return new ViewException(serverError.Message, serverError, e);
            }
            return new ViewException(e.Message, serverError, e);
        }

        private static Error ParseError(string body)
        {
            if (String.IsNullOrWhiteSpace(body))
            {
                return null;
            }

            try
            {
                using (var reader = XmlReader.Create(new StringReader(body)))
                {
                    if (!ErrorSerializer.CanDeserialize(reader))
                    {
                        return null;
                    }
                    return (Error)ErrorSerializer.Deserialize(reader);
                }
            }
            catch (XmlException)
            {
                return null;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }
    }
}
