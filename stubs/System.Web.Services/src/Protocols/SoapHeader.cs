// Replacement of the .NET Framework SOAP client (System.Web.Services), which .NET 10 lacks:
// only the members the generated proxies use.

namespace System.Web.Services.Protocols
{
   /// <summary>
   /// Base of the classes that are sent as SOAP header entries.
   /// </summary>
   public abstract class SoapHeader
   {
   }
}
