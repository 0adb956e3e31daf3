// Replacement of the .NET Framework SOAP client (System.Web.Services), which .NET 10 lacks:
// only the members the generated proxies use.
using System;
using System.ComponentModel;

namespace System.Web.Services.Protocols
{
   /// <summary>
   /// Passed to the callback of <see cref="SoapHttpClientProtocol.InvokeAsync(string, object[], System.Threading.SendOrPostCallback, object)"/>.
   /// </summary>
   public class InvokeCompletedEventArgs : AsyncCompletedEventArgs
   {
      private readonly object[] _results;

      internal InvokeCompletedEventArgs(object[] results, Exception error, bool cancelled, object userState)
         : base(error, cancelled, userState)
      {
         _results = results;
      }

      /// <summary>The return value and out parameters of the call, null when it failed.</summary>
      public object[] Results
      {
         get { return _results; }
      }
   }
}
