using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web.Services.Protocols;
using System.Xml;

namespace EvteTo.VimAutomation.Logging.SoapInterceptor
{
   /// <summary>
   /// The framework calls ProcessMessage once per stage for each call, in serialize order outbound
   /// and deserialize order inbound, on the streams set up in ChainStream.
   /// </summary>
   public class SoapInterceptor : SoapExtension
   {
      private bool _shouldIntercept;
      private Stream _oldStream;
      private Stream _newStream;

      private static readonly List<Type> TypesToIntercept =
         new List<Type>();

      private static readonly XmlDocument TempDocument =
         new XmlDocument { XmlResolver = null };

      private static readonly string[] SensitiveSoapElements =
      {
         "password",
      };

      /// <summary>
      /// Occures when the WebProxy class made or receive a call.
      /// </summary>
      public static event SoapMessageEventHandler SoapMessage;

      /// <summary>
      /// Initializer for the SOAP extension when it is applied through an attribute.
      /// Calls configured this way are not intercepted.
      /// </summary>
      /// <param name="methodInfo">
      /// Parameter passed from the MethodInfo object when the attribute is initialized. 
      /// </param>
      /// <param name="attribute">
      /// Parameter passed from the SoapExtensionAttribute object when the attribute is initialized. 
      /// </param>
      /// <returns>
      /// Returns the information for other SOAP extensions. 
      /// </returns>
      public override object GetInitializer(
         LogicalMethodInfo methodInfo,
         SoapExtensionAttribute attribute)
      {
         return false;
      }

      /// <summary>
      /// Called when the Web service client app. processes the SOAP message. 
      /// </summary>
      /// <param name="webServiceProxyType">
      /// Type type of the Web service being processed.
      /// </param>
      /// <returns>
      /// Processing context for other SOAP extensions.
      /// </returns>
      public override object GetInitializer(Type webServiceProxyType)
      {
         return ShouldInterceptType(webServiceProxyType);
      }

      /// <summary>
      /// Called when the Web service client app. processes the SOAP message.
      /// Gets the context for this Web service proxy.
      /// </summary>
      /// <param name="initializer">Data returned from the GetInitializer methods.</param>
      public override void Initialize(object initializer)
      {
         // Both GetInitializer overloads return a bool, so this cast holds for either path.
         _shouldIntercept = (bool)initializer;
      }

      /// <summary>
      /// Chains a Stream for processing.
      /// </summary>
      /// <param name="stream">The Stream to Chain</param>
      /// <returns>A chained Stream</returns>
      public override Stream ChainStream( Stream stream )
      {
         _oldStream = stream;
         // The proxy serializes into and deserializes from this buffer, so a message can be read
         // for logging before it moves on.
         _newStream = new MemoryStream();
         return _newStream;
      }

      /// <summary>
      /// Determines how the soap message will be handled, depending on the Stage
      /// </summary>
      /// <param name="message">SoapMessage object</param>
      public override void ProcessMessage(SoapMessage message)
      {
         switch (message.Stage)
         {
            case SoapMessageStage.BeforeSerialize:
               break;
            case SoapMessageStage.AfterSerialize:
               if (_shouldIntercept)
               {
                  WriteOutput(message, GetStreamContent(_newStream));
               }
               // GetStreamContent left the buffer at its end. Rewind so the whole request is
               // copied to the network stream.
               _newStream.Position = 0;
               Copy(_newStream, _oldStream);
               break;
            case SoapMessageStage.BeforeDeserialize:
               // The response is pulled fully into memory before it is logged.
               Copy(_oldStream, _newStream);
               if (_shouldIntercept)
               {
                  WriteInput(message, GetStreamContent(_newStream));
               }
               // Rewind so the deserializer reads the response from its start.
               _newStream.Position = 0;
               break;
            case SoapMessageStage.AfterDeserialize:
               break;
         }
      }

      private static bool ShouldInterceptType(Type type)
      {
         // Exact type match only, so a subclass of a registered proxy type is not intercepted.
         var shouldIntercept = TypesToIntercept.Contains(type);
         return shouldIntercept;
      }

      /// <summary>
      /// The SoapExtension will start logging all the calls from this type
      /// </summary>
      /// <param name="webServiceProxyType">
      /// Type type of the Web service to log interactions.
      /// </param>
      public static void LogCallsFromType(Type webServiceProxyType)
      {
         // Only SOAP client proxies can be registered.
         if (!webServiceProxyType
               .IsSubclassOf(typeof(SoapHttpClientProtocol)))
         {
            throw new ArgumentException(
               "This is not a web service proxy class.");
         }

         // No configuration file lists the extension on .NET 10, so it registers itself.
         Register(typeof(SoapInterceptor));

         // Guard against duplicates, so one StopLoggingCallsFromType call fully unregisters a
         // type.
         if (!TypesToIntercept.Contains(webServiceProxyType))
         {
            TypesToIntercept.Add(webServiceProxyType);
         }
      }

      /// <summary>
      /// Stops logging all the calls from this type.
      /// </summary>
      /// <param name="webServiceProxyType">
      /// Type type of the Web service to not log interactions.
      /// </param>
      public static void StopLoggingCallsFromType(Type webServiceProxyType)
      {
         if (TypesToIntercept.Contains(webServiceProxyType))
         {
            TypesToIntercept.Remove(webServiceProxyType);
         }
      }

      /// <summary>
      /// The stream is left at its end, so callers must rewind it before passing it on.
      /// </summary>
      private static string GetStreamContent(Stream stream)
      {
         stream.Position = 0;
         string textContent = new StreamReader(stream).ReadToEnd();
         TryFilterAndReformatXml(ref textContent);
         return textContent;
      }

      private static void TryFilterAndReformatXml(ref string textContent)
      {
         lock (TempDocument)
         {
            try
            {
               // Input that is not XML throws here, and the catch keeps the raw text unchanged.
               TempDocument.InnerXml = textContent;

               foreach (var key in SensitiveSoapElements)
               {
                  // Matching is on the exact, case-sensitive element name.
                  var nodes = TempDocument.GetElementsByTagName(key);
                  if (0 < nodes.Count)
                  {
                     foreach (XmlNode node in nodes)
                     {
                        // The element's whole content, including any children, becomes the mask text.
                        node.InnerText = "*CENSORED*";
                     }
                  }
               }
               {
                  var settings = new XmlWriterSettings {
                     Indent = true, IndentChars = "\t" };
                  // The unindented length is only a starting capacity. Indentation makes the result
                  // longer.
                  var builder = new StringBuilder(
                     TempDocument.InnerXml.Length);

                  using (var writer = XmlWriter.Create(builder, settings))
                  {
                     TempDocument.WriteTo(writer);
                  }
                  // The text is replaced only after the whole document has been written, so a failure
                  // leaves the original text.
                  textContent = builder.ToString();
               }
            }
            catch (Exception)
            {
            }
         }
      }

      /// <summary>
      /// Writes the ouput of a request to the log.
      /// </summary>
      /// <param name="message">SoapMessage object</param>
      /// <param name="textContent">Soap output</param>
      public void WriteOutput(SoapMessage message, string textContent)
      {
         var builder = new StringBuilder();

         var soapElementName = message is SoapServerMessage
            ? "SoapResponse" : "SoapRequest";
         // The header carries the local time of logging, not of sending.
         builder.AppendLine(string.Concat("-----", soapElementName, " at ", DateTime.Now));
         builder.AppendLine(textContent);

         LoggingHelper.WriteLog(builder.ToString());
         // The event fires even while file logging is stopped, with the same text that WriteLog
         // received.
         OnSoapMessage(new SoapMessageEventArgs(message, builder.ToString()));
      }

      /// <summary>
      /// Writes the input of the request to the log
      /// </summary>
      /// <param name="message">SoapMessage object</param>
      /// <param name="textContent">Soap input</param>
      public void WriteInput(SoapMessage message, string textContent)
      {
         var builder = new StringBuilder();

         var soapElementName = message is SoapServerMessage
            ? "SoapResponse" : "SoapRequest";
         builder.AppendLine(string.Concat("-----", soapElementName, " at ", DateTime.Now));
         builder.AppendLine(textContent);

         LoggingHelper.WriteLog(builder.ToString());
         OnSoapMessage(new SoapMessageEventArgs(message, builder.ToString()));
      }

      /// <summary>
      /// Copies one stream to another. 
      /// </summary>
      /// <param name="from">Source stream</param>
      /// <param name="to">Target Stream</param>
      private static void Copy(Stream from, Stream to)
      {
         // The reader and writer are not disposed because that would close the streams, which the
         // framework owns.
         TextReader reader = new StreamReader(from);
         TextWriter writer = new StreamWriter(to);
         writer.WriteLine(reader.ReadToEnd());
         writer.Flush();
      }

      public class SoapMessageEventArgs : EventArgs
      {
         readonly SoapMessage _soapMessage;
         readonly string _messageString;
         
         public SoapMessageEventArgs(SoapMessage soapMessage, string messageString)
         {
            // Both values are required, so subscribers never see null.
            if (soapMessage == null) throw new ArgumentNullException("soapMessage");
            if (messageString == null) throw new ArgumentNullException("messageString");

            _soapMessage = soapMessage;
            _messageString = messageString;
         }

         public string MessageString { [System.Diagnostics.DebuggerStepThrough] get { return _messageString; } }
         public SoapMessage SoapMessage { [System.Diagnostics.DebuggerStepThrough] get { return _soapMessage; } }
      }

      public delegate void SoapMessageEventHandler(object sender, SoapMessageEventArgs soapMessageEventArgs);

      private void OnSoapMessage(SoapMessageEventArgs soapMessageEventArgs)
      {
         // Copy to a local so an unsubscribe between the check and the call cannot leave a null
         // delegate.
         var currentEvent = SoapMessage;
         if (currentEvent != null)
         {
            currentEvent(this, soapMessageEventArgs);
         }
      }
   }
}
