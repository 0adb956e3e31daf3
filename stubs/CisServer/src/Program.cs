// Start of the CIS server stand-in on its own: `dotnet run --project stubs/CisServer`.
using System;
using System.Threading;

namespace EvteTo.CisServer.StandIn
{
   internal static class Program
   {
      /// <summary>
      /// Starts the stand-in, prints the server, port and certificate hash to connect with and runs until stopped.
      /// </summary>
      private static void Main(string[] args)
      {
         using (var server = new CisServerStandIn(args.Length > 0 ? args[0] : null))
         {
            Console.WriteLine("CIS server stand-in listening on " + server.Server + " port " + server.Port +
                              ", certificate hash " + server.CertificateHash + " (Ctrl+C to stop)");
            Thread.Sleep(Timeout.Infinite);
         }
      }
   }
}
