// Stand-in for the VI server and its client binding (EvteTo.Vim): the error raised for a server fault.
using System;
using System.Web.Services.Protocols;

namespace EvteTo.Vim
{
   /// <summary>
   /// A fault returned by the server: <see cref="MethodFault"/> is the fault object and
   /// <see cref="Exception.InnerException"/> the SOAP fault that carried it.
   /// </summary>
   public class VimException : Exception
   {
      public VimException(string message, MethodFault methodFault, SoapException soapException)
         : base(message, soapException)
      {
         MethodFault = methodFault;
      }

      public MethodFault MethodFault { get; }
   }
}
