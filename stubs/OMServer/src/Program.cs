// Start of the OM server stand-in on its own: `dotnet run --project stubs/OMServer`.
using System;
using System.Threading;

namespace EvteTo.OMServer.StandIn
{
   internal static class Program
   {
      /// <summary>
      /// Starts the stand-in, prints the server and port to give to Connect-OMServer and runs until stopped.
      /// </summary>
      private static void Main(string[] args)
      {
         using (var server = new OMServerStandIn(args.Length > 0 ? args[0] : null))
         {
            Console.WriteLine("OM server stand-in listening on " + server.Server + " port " + server.Port + " (Ctrl+C to stop)");
            Thread.Sleep(Timeout.Infinite);
         }
      }
   }
}
