// Replacement of the .NET Framework SOAP client (System.Web.Services), which .NET 10 lacks:
// only the members the generated proxies and the SOAP logging extension use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace System.Web.Services.Protocols
{
   /// <summary>
   /// The stage of a SOAP message at which <see cref="SoapExtension.ProcessMessage"/> is called.
   /// </summary>
   [Flags]
   public enum SoapMessageStage
   {
      BeforeSerialize = 1,
      AfterSerialize = 2,
      BeforeDeserialize = 4,
      AfterDeserialize = 8,
   }

   /// <summary>
   /// A SOAP request or response on its way through the extensions.
   /// </summary>
   public abstract class SoapMessage
   {
      internal SoapMessage()
      {
      }

      /// <summary>The stage the message is at.</summary>
      public SoapMessageStage Stage { get; internal set; }

      /// <summary>The SOAPAction of the call.</summary>
      public string Action { get; internal set; }

      /// <summary>The endpoint of the call.</summary>
      public string Url { get; internal set; }
   }

   /// <summary>
   /// The message of a call made by a <see cref="SoapHttpClientProtocol"/> proxy.
   /// </summary>
   public sealed class SoapClientMessage : SoapMessage
   {
      internal SoapClientMessage()
      {
      }
   }

   /// <summary>
   /// The message of a call received by a server. The client side never creates one.
   /// </summary>
   public sealed class SoapServerMessage : SoapMessage
   {
      internal SoapServerMessage()
      {
      }
   }

   /// <summary>
   /// Describes a proxy method to an extension applied through an attribute.
   /// </summary>
   public sealed class LogicalMethodInfo
   {
      public LogicalMethodInfo(MethodInfo methodInfo)
      {
         MethodInfo = methodInfo;
      }

      public MethodInfo MethodInfo { get; }

      public string Name
      {
         get { return MethodInfo.Name; }
      }
   }

   /// <summary>
   /// Applies a SOAP extension to one proxy method.
   /// </summary>
   [AttributeUsage(AttributeTargets.Method)]
   public abstract class SoapExtensionAttribute : Attribute
   {
      public abstract Type ExtensionType { get; }

      public abstract int Priority { get; set; }
   }

   /// <summary>
   /// Sees every SOAP message a proxy sends and receives. The .NET Framework registers extension
   /// types through its configuration file, which .NET 10 does not read: here an extension type is
   /// registered with <see cref="Register"/>, and every proxy call then runs a new instance of it.
   /// </summary>
   public abstract class SoapExtension
   {
      private static readonly List<Type> RegisteredTypes = new List<Type>();

      public abstract object GetInitializer(LogicalMethodInfo methodInfo, SoapExtensionAttribute attribute);

      public abstract object GetInitializer(Type serviceType);

      public abstract void Initialize(object initializer);

      /// <summary>
      /// Called once for the request and once for the response, with the stream the message is
      /// written to or read from; returns the stream the proxy uses instead.
      /// </summary>
      public virtual Stream ChainStream(Stream stream)
      {
         return stream;
      }

      public abstract void ProcessMessage(SoapMessage message);

      /// <summary>
      /// Makes every proxy call run the given extension type (it takes the place of the
      /// configuration file's soapExtensionTypes list). Registering a type twice has no effect.
      /// </summary>
      public static void Register(Type extensionType)
      {
         if (extensionType == null) throw new ArgumentNullException("extensionType");
         if (!extensionType.IsSubclassOf(typeof(SoapExtension)))
         {
            throw new ArgumentException("The type does not derive from SoapExtension.", "extensionType");
         }

         lock (RegisteredTypes)
         {
            if (!RegisteredTypes.Contains(extensionType))
            {
               RegisteredTypes.Add(extensionType);
            }
         }
      }

      /// <summary>
      /// New, initialized instances of the registered extensions for one call of the proxy type.
      /// </summary>
      internal static SoapExtension[] CreateInstances(Type serviceType)
      {
         Type[] types;
         lock (RegisteredTypes)
         {
            types = RegisteredTypes.ToArray();
         }

         var extensions = new SoapExtension[types.Length];
         for (int i = 0; i < types.Length; i++)
         {
            var extension = (SoapExtension)Activator.CreateInstance(types[i]);
            extension.Initialize(extension.GetInitializer(serviceType));
            extensions[i] = extension;
         }
         return extensions;
      }
   }
}
