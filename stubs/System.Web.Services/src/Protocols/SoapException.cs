// Replacement of the .NET Framework SOAP client (System.Web.Services), which .NET 10 lacks:
// only the members the generated proxies and their callers use.
using System;
using System.Xml;

namespace System.Web.Services.Protocols
{
   /// <summary>
   /// A SOAP Fault returned by the server. <see cref="Detail"/> is the fault's detail element as
   /// it stood in the response, prefixes included.
   /// </summary>
   public class SoapException : Exception
   {
      public static readonly XmlQualifiedName ClientFaultCode =
         new XmlQualifiedName("Client", "http://schemas.xmlsoap.org/soap/envelope/");

      public static readonly XmlQualifiedName ServerFaultCode =
         new XmlQualifiedName("Server", "http://schemas.xmlsoap.org/soap/envelope/");

      public SoapException()
      {
      }

      public SoapException(string message, XmlQualifiedName code)
         : this(message, code, null, null, null)
      {
      }

      public SoapException(string message, XmlQualifiedName code, string actor, XmlNode detail)
         : this(message, code, actor, detail, null)
      {
      }

      public SoapException(
         string message,
         XmlQualifiedName code,
         string actor,
         XmlNode detail,
         Exception innerException)
         : base(message, innerException)
      {
         Code = code ?? XmlQualifiedName.Empty;
         Actor = actor;
         Detail = detail;
      }

      /// <summary>The faultcode of the fault.</summary>
      public XmlQualifiedName Code { get; }

      /// <summary>The faultactor of the fault, or null.</summary>
      public string Actor { get; }

      /// <summary>The detail element of the fault, or null when the fault has none.</summary>
      public XmlNode Detail { get; }
   }
}
