// Replacement of the .NET Framework SOAP client (System.Web.Services), which .NET 10 lacks:
// only the members the generated proxies use.
namespace System.Web.Services.Description
{
   /// <summary>
   /// How the message parts are written. Only Literal is implemented by the invoker.
   /// </summary>
   public enum SoapBindingUse
   {
      Default,
      Encoded,
      Literal,
   }
}
