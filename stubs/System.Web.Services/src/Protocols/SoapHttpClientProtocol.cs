// Replacement of the .NET Framework SOAP client (System.Web.Services), which .NET 10 lacks:
// only the members the generated proxies use. Calls are real SOAP 1.1 over HTTP: the body is
// written and read with XmlSerializer from the proxy method's attributes and parameters
// (document/literal, wrapped or bare), posted with the proxy's cookie container, and a SOAP Fault
// comes back as a SoapException carrying the fault's detail element.
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Services.Description;
using System.Xml;
using System.Xml.Serialization;

namespace System.Web.Services.Protocols
{
   /// <summary>
   /// Base class of the generated SOAP proxies.
   /// </summary>
   public class SoapHttpClientProtocol : Component
   {
      internal const string EnvelopeNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

      private static readonly ConcurrentDictionary<string, SoapMethod> Methods =
         new ConcurrentDictionary<string, SoapMethod>();

      private readonly ConcurrentDictionary<object, AsyncCall> _pendingCalls =
         new ConcurrentDictionary<object, AsyncCall>();

      public SoapHttpClientProtocol()
      {
         Timeout = 100000;
      }

      /// <summary>The endpoint the calls are posted to.</summary>
      public string Url { get; set; }

      /// <summary>The time in milliseconds a call may take; -1 for no limit.</summary>
      public int Timeout { get; set; }

      /// <summary>
      /// The cookies sent with every call and updated from every response. Proxies that share a
      /// container share the server session. Null sends and keeps no cookies.
      /// </summary>
      public CookieContainer CookieContainer { get; set; }

      /// <summary>
      /// Calls the operation of the proxy method named <paramref name="methodName"/> with its in
      /// and ref parameters; returns the return value followed by the out and ref parameters.
      /// </summary>
      protected object[] Invoke(string methodName, object[] parameters)
      {
         SoapMethod method = Methods.GetOrAdd(
            GetType().AssemblyQualifiedName + ":" + methodName,
            key => new SoapMethod(GetType(), methodName));

         // Only types passed to SoapExtension.Register run here, in registration order.
         // SoapExtensionAttribute on a proxy method is ignored, and the method overload of
         // GetInitializer is never called. The .NET Framework applies such attributes to their
         // method and orders extensions by priority.
         SoapExtension[] extensions = SoapExtension.CreateInstances(GetType());
         var message = new SoapClientMessage { Action = method.Action, Url = Url };

         // Request: written into a buffer, through the streams of the extensions.
         var requestBuffer = new MemoryStream();
         Stream requestStream = requestBuffer;
         foreach (SoapExtension extension in extensions)
         {
            requestStream = extension.ChainStream(requestStream);
         }
         RunExtensions(extensions, message, SoapMessageStage.BeforeSerialize, false);
         method.WriteRequest(requestStream, parameters);
         RunExtensions(extensions, message, SoapMessageStage.AfterSerialize, true);

         var responseBuffer = new MemoryStream();
         WebException httpError = Post(method.Action, requestBuffer.ToArray(), responseBuffer);
         responseBuffer.Position = 0;

         // Response: read through the streams of the extensions.
         Stream responseStream = responseBuffer;
         foreach (SoapExtension extension in extensions)
         {
            responseStream = extension.ChainStream(responseStream);
         }
         RunExtensions(extensions, message, SoapMessageStage.BeforeDeserialize, false);
         object[] results = method.ReadResponse(responseStream, httpError);
         RunExtensions(extensions, message, SoapMessageStage.AfterDeserialize, false);
         return results;
      }

      /// <summary>
      /// Starts <see cref="Invoke"/> on the thread pool.
      /// </summary>
      protected IAsyncResult BeginInvoke(string methodName, object[] parameters, AsyncCallback callback, object asyncState)
      {
         Task<object[]> task = Task.Factory.StartNew(
            state => Invoke(methodName, parameters),
            asyncState,
            CancellationToken.None,
            TaskCreationOptions.DenyChildAttach,
            TaskScheduler.Default);
         if (callback != null)
         {
            task.ContinueWith(t => callback(t), TaskScheduler.Default);
         }
         return task;
      }

      /// <summary>
      /// Waits for a call started with <see cref="BeginInvoke"/>; throws what the call threw.
      /// </summary>
      protected object[] EndInvoke(IAsyncResult asyncResult)
      {
         var task = asyncResult as Task<object[]>;
         if (task == null)
         {
            throw new ArgumentException("The IAsyncResult did not come from BeginInvoke.", "asyncResult");
         }
         return task.GetAwaiter().GetResult();
      }

      /// <summary>
      /// Runs <see cref="Invoke"/> on the thread pool and posts <paramref name="callback"/> with an
      /// <see cref="InvokeCompletedEventArgs"/> to the caller's synchronization context.
      /// </summary>
      protected void InvokeAsync(string methodName, object[] parameters, SendOrPostCallback callback, object userState)
      {
         AsyncOperation operation = AsyncOperationManager.CreateOperation(userState);
         var call = new AsyncCall();
         if (userState != null && !_pendingCalls.TryAdd(userState, call))
         {
            throw new ArgumentException("A call with the same user state is still running.", "userState");
         }

         ThreadPool.QueueUserWorkItem(_ =>
         {
            object[] results = null;
            Exception error = null;
            try
            {
               results = Invoke(methodName, parameters);
            }
            catch (Exception ex)
            {
               error = ex;
            }

            if (userState != null)
            {
               AsyncCall removed;
               _pendingCalls.TryRemove(userState, out removed);
            }

            bool cancelled = call.Cancelled;
            var args = new InvokeCompletedEventArgs(
               cancelled ? null : results, cancelled ? null : error, cancelled, userState);
            if (callback != null)
            {
               operation.PostOperationCompleted(callback, args);
            }
            else
            {
               operation.OperationCompleted();
            }
         });
      }

      /// <summary>
      /// Marks the call started by <see cref="InvokeAsync"/> with this user state as cancelled: its
      /// callback then reports <c>Cancelled</c> and no results.
      /// </summary>
      public void CancelAsync(object userState)
      {
         AsyncCall call;
         if (userState != null && _pendingCalls.TryGetValue(userState, out call))
         {
            // This only flags the call: the HTTP request keeps running to its end, and its result
            // is dropped when the callback is built. The .NET Framework's HttpWebClientProtocol
            // aborts the pending request instead.
            call.Cancelled = true;
         }
      }

      private static void RunExtensions(SoapExtension[] extensions, SoapMessage message, SoapMessageStage stage, bool innermostFirst)
      {
         message.Stage = stage;
         for (int i = 0; i < extensions.Length; i++)
         {
            extensions[innermostFirst ? extensions.Length - 1 - i : i].ProcessMessage(message);
         }
      }

      /// <summary>
      /// Posts the envelope and copies the response body into <paramref name="response"/>.
      /// Returns the error when the server answered with an HTTP error status that has a body.
      /// </summary>
      private WebException Post(string action, byte[] body, Stream response)
      {
         if (string.IsNullOrEmpty(Url))
         {
            throw new InvalidOperationException("The Url of the SOAP proxy is not set.");
         }

         var request = (HttpWebRequest)WebRequest.Create(Url);
         request.Method = "POST";
         request.ContentType = "text/xml; charset=utf-8";
         request.Headers["SOAPAction"] = "\"" + action + "\"";
         request.Timeout = Timeout;
         request.ReadWriteTimeout = Timeout;
         request.CookieContainer = CookieContainer;
         request.ContentLength = body.Length;
         using (Stream requestStream = request.GetRequestStream())
         {
            requestStream.Write(body, 0, body.Length);
         }

         try
         {
            using (var httpResponse = (HttpWebResponse)request.GetResponse())
            using (Stream responseStream = httpResponse.GetResponseStream())
            {
               responseStream.CopyTo(response);
            }
            return null;
         }
         catch (WebException ex)
         {
            var httpResponse = ex.Response as HttpWebResponse;
            if (httpResponse == null)
            {
               throw;
            }
            string contentType = httpResponse.ContentType ?? string.Empty;
            using (httpResponse)
            using (Stream responseStream = httpResponse.GetResponseStream())
            {
               responseStream.CopyTo(response);
            }
            // A SOAP Fault comes with status 500 and an XML body; anything else is an HTTP error.
            if (response.Length == 0 || contentType.IndexOf("xml", StringComparison.OrdinalIgnoreCase) < 0)
            {
               throw;
            }
            return ex;
         }
      }

      private sealed class AsyncCall
      {
         public volatile bool Cancelled;
      }

      /// <summary>
      /// The serializers and SOAP settings of one proxy method.
      /// </summary>
      private sealed class SoapMethod
      {
         private readonly string _methodName;
         private readonly XmlSerializer _requestSerializer;
         private readonly XmlSerializer _responseSerializer;
         private readonly int _responseMemberCount;

         public SoapMethod(Type proxyType, string methodName)
         {
            _methodName = methodName;
            MethodInfo method = FindMethod(proxyType, methodName);
            var attribute = (SoapDocumentMethodAttribute)method.GetCustomAttribute(typeof(SoapDocumentMethodAttribute), false);
            // Unlike the .NET Framework, which also serializes SOAP encoded messages, this stub
            // throws for them at the first call of the method.
            if (attribute.Use == SoapBindingUse.Encoded)
            {
               throw new NotSupportedException("SOAP encoded use is not supported: " + methodName);
            }

            Action = attribute.Action ?? string.Empty;
            string bindingNamespace = GetBindingNamespace(proxyType);
            string requestNamespace = attribute.RequestNamespace ?? bindingNamespace;
            string responseNamespace = attribute.ResponseNamespace ?? bindingNamespace;
            bool wrapped = attribute.ParameterStyle != SoapParameterStyle.Bare;

            var requestMembers = new System.Collections.Generic.List<XmlReflectionMember>();
            var responseMembers = new System.Collections.Generic.List<XmlReflectionMember>();
            if (method.ReturnType != typeof(void))
            {
               responseMembers.Add(new XmlReflectionMember
               {
                  MemberName = methodName + "Result",
                  MemberType = method.ReturnType,
                  XmlAttributes = new XmlAttributes(method.ReturnTypeCustomAttributes),
               });
            }
            foreach (ParameterInfo parameter in method.GetParameters())
            {
               Type parameterType = parameter.ParameterType;
               bool byRef = parameterType.IsByRef;
               if (byRef)
               {
                  parameterType = parameterType.GetElementType();
               }
               var member = new XmlReflectionMember
               {
                  MemberName = parameter.Name,
                  MemberType = parameterType,
                  XmlAttributes = new XmlAttributes(parameter),
               };
               if (!(byRef && parameter.IsOut))
               {
                  requestMembers.Add(member);
               }
               if (byRef)
               {
                  responseMembers.Add(member);
               }
            }
            _responseMemberCount = responseMembers.Count;

            var importer = new XmlReflectionImporter();
            importer.IncludeTypes(proxyType);
            importer.IncludeTypes(method);
            XmlMembersMapping requestMapping = importer.ImportMembersMapping(
               methodName, requestNamespace, requestMembers.ToArray(), wrapped);
            XmlMembersMapping responseMapping = importer.ImportMembersMapping(
               methodName + "Response", responseNamespace, responseMembers.ToArray(), wrapped);
            // One mapping per call and no type: the serializer cache keys members mappings by
            // their member types only, so a shared or cached assembly would mix up operations whose
            // parameters have the same types.
            _requestSerializer = XmlSerializer.FromMappings(new XmlMapping[] { requestMapping })[0];
            _responseSerializer = XmlSerializer.FromMappings(new XmlMapping[] { responseMapping })[0];
         }

         /// <summary>The SOAPAction of the operation.</summary>
         public string Action { get; }

         private static MethodInfo FindMethod(Type proxyType, string methodName)
         {
            foreach (MethodInfo candidate in proxyType.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
               // Only methods marked with SoapDocumentMethodAttribute are found, so an RPC-style
               // method marked with SoapRpcMethodAttribute ends in the ArgumentException below.
               // The .NET Framework client calls both styles.
               if (candidate.Name == methodName && candidate.IsDefined(typeof(SoapDocumentMethodAttribute), false))
               {
                  return candidate;
               }
            }
            throw new ArgumentException(
               "The proxy " + proxyType.FullName + " has no SOAP method named " + methodName + ".", "methodName");
         }

         private static string GetBindingNamespace(Type proxyType)
         {
            var binding = (WebServiceBindingAttribute)Attribute.GetCustomAttribute(proxyType, typeof(WebServiceBindingAttribute));
            return binding != null && binding.Namespace != null ? binding.Namespace : "http://tempuri.org/";
         }

         public void WriteRequest(Stream stream, object[] parameters)
         {
            var settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), CloseOutput = false };
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
               writer.WriteStartDocument();
               // The envelope never gets a Header element. The .NET Framework writes proxy members
               // bound with SoapHeaderAttribute there.
               writer.WriteStartElement("soap", "Envelope", EnvelopeNamespace);
               writer.WriteAttributeString("xmlns", "xsi", null, System.Xml.Schema.XmlSchema.InstanceNamespace);
               writer.WriteAttributeString("xmlns", "xsd", null, System.Xml.Schema.XmlSchema.Namespace);
               writer.WriteStartElement("Body", EnvelopeNamespace);
               _requestSerializer.Serialize(writer, parameters ?? new object[0]);
               writer.WriteEndElement();
               writer.WriteEndElement();
               writer.WriteEndDocument();
            }
            stream.Flush();
         }

         public object[] ReadResponse(Stream stream, WebException httpError)
         {
            var document = new XmlDocument { XmlResolver = null };
            try
            {
               using (XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, CloseInput = false }))
               {
                  document.Load(reader);
               }
            }
            catch (XmlException ex)
            {
               if (httpError != null)
               {
                  throw httpError;
               }
               throw new InvalidOperationException("The response to " + _methodName + " is not XML: " + ex.Message, ex);
            }

            XmlElement envelope = document.DocumentElement;
            XmlElement body = envelope != null && envelope.LocalName == "Envelope" && envelope.NamespaceURI == EnvelopeNamespace
               ? FirstChildElement(envelope, "Body", EnvelopeNamespace)
               : null;
            if (body == null)
            {
               if (httpError != null)
               {
                  throw httpError;
               }
               throw new InvalidOperationException("The response to " + _methodName + " is not a SOAP 1.1 envelope.");
            }

            XmlElement fault = FirstChildElement(body, "Fault", EnvelopeNamespace);
            if (fault != null)
            {
               throw CreateException(fault, httpError);
            }
            if (httpError != null)
            {
               throw httpError;
            }

            using (var reader = new XmlNodeReader(body))
            {
               reader.MoveToContent();
               if (reader.IsEmptyElement)
               {
                  return new object[_responseMemberCount];
               }
               reader.ReadStartElement();
               reader.MoveToContent();
               var results = (object[])_responseSerializer.Deserialize(reader);
               return results ?? new object[_responseMemberCount];
            }
         }

         private static SoapException CreateException(XmlElement fault, WebException httpError)
         {
            XmlElement codeElement = FirstChildElement(fault, "faultcode", string.Empty);
            XmlElement stringElement = FirstChildElement(fault, "faultstring", string.Empty);
            XmlElement actorElement = FirstChildElement(fault, "faultactor", string.Empty);
            XmlElement detailElement = FirstChildElement(fault, "detail", string.Empty);

            XmlQualifiedName code = XmlQualifiedName.Empty;
            if (codeElement != null)
            {
               string text = codeElement.InnerText.Trim();
               int colon = text.IndexOf(':');
               code = colon < 0
                  ? new XmlQualifiedName(text, codeElement.GetNamespaceOfPrefix(string.Empty))
                  : new XmlQualifiedName(text.Substring(colon + 1), codeElement.GetNamespaceOfPrefix(text.Substring(0, colon)));
            }

            return new SoapException(
               stringElement != null ? stringElement.InnerText : string.Empty,
               code,
               actorElement != null ? actorElement.InnerText : null,
               detailElement,
               httpError);
         }

         private static XmlElement FirstChildElement(XmlElement parent, string localName, string namespaceUri)
         {
            foreach (XmlNode child in parent.ChildNodes)
            {
               var element = child as XmlElement;
               if (element != null && element.LocalName == localName && element.NamespaceURI == namespaceUri)
               {
                  return element;
               }
            }
            return null;
         }
      }
   }
}
