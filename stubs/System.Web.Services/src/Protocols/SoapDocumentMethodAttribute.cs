// Replacement of the .NET Framework SOAP client (System.Web.Services), which .NET 10 lacks:
// only the members the generated proxies use.
using System;
using System.Web.Services.Description;

namespace System.Web.Services.Protocols
{
   /// <summary>
   /// How the parameters of a document/literal call are placed in the SOAP body.
   /// </summary>
   public enum SoapParameterStyle
   {
      /// <summary>Same as Wrapped.</summary>
      Default,
      /// <summary>Each parameter is a body element of its own.</summary>
      Bare,
      /// <summary>The parameters are children of one element named after the method.</summary>
      Wrapped,
   }

   /// <summary>
   /// Marks a proxy method as a document-style SOAP operation. Read by
   /// <see cref="SoapHttpClientProtocol"/> to build the request and read the response.
   /// </summary>
   [AttributeUsage(AttributeTargets.Method)]
   public sealed class SoapDocumentMethodAttribute : Attribute
   {
      public SoapDocumentMethodAttribute()
      {
      }

      public SoapDocumentMethodAttribute(string action)
      {
         Action = action;
      }

      /// <summary>The SOAPAction HTTP header value.</summary>
      public string Action { get; set; }

      public string RequestNamespace { get; set; }

      public string ResponseNamespace { get; set; }

      public SoapBindingUse Use { get; set; }

      public SoapParameterStyle ParameterStyle { get; set; }
   }
}
