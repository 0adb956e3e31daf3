// Replacement of the .NET Framework SOAP client (System.Web.Services), which .NET 10 lacks:
// only the members the generated proxies use.
using System;

namespace System.Web.Services
{
   /// <summary>
   /// Names the WSDL binding a proxy class implements. Metadata only.
   /// </summary>
   [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = true)]
   public sealed class WebServiceBindingAttribute : Attribute
   {
      public WebServiceBindingAttribute()
      {
      }

      public WebServiceBindingAttribute(string name)
      {
         Name = name;
      }

      public WebServiceBindingAttribute(string name, string ns)
      {
         Name = name;
         Namespace = ns;
      }

      public string Name { get; set; }

      public string Namespace { get; set; }
   }
}
