// Start of the PI server stand-in on its own: `dotnet run --project stubs/PIServer`.
using System;
using System.Threading;

namespace EvteTo.PIServer.StandIn
{
   internal static class Program
   {
      /// <summary>
      /// Starts the stand-in, prints the address to give to Connect-PIServer and runs until stopped.
      /// </summary>
      private static void Main(string[] args)
      {
         using (var server = new PIServerStandIn(args.Length > 0 ? args[0] : null))
         {
            Console.WriteLine("PI server stand-in listening on " + server.Url + " (Ctrl+C to stop)");
            Thread.Sleep(Timeout.Infinite);
         }
      }
   }
}
