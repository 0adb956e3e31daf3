using System;

namespace EvteTo.VimAutomation.ViCore.Impl.V1
{
   /// <summary>
   /// Where the SRM connections find the binding client of the VI server they belong to (by
   /// address, port and user) when they first need it.
   /// </summary>
   internal static class VimClientDelayedResolveProxy
   {
      public static Func<string, int, string, EvteTo.Vim.VimClient> ClientResolver { get; set; }
   }
}
