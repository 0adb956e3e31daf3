using System;
using System.Collections.Generic;

namespace EvteTo.VimAutomation.Cloud.Views.Util
{
   /// <summary>
   /// Passes the warnings of obsolete view operations to whoever shows them. The views have no
   /// host of their own, so the layer that runs the cmdlets sets <see cref="WarningWriter"/>;
   /// while none is set, the warnings are kept in <see cref="PendingWarnings"/>.
   /// </summary>
   public static class DeprecationWarningWriter
   {
      private static readonly object _syncRoot = new object();
      private static readonly HashSet<string> _sentOnce = new HashSet<string>();
      private static readonly List<string> _pendingWarnings = new List<string>();

      /// <summary>
      /// Receives each warning. Set by the layer that can write to the host.
      /// </summary>
      public static Action<string> WarningWriter { get; set; }

      /// <summary>
      /// When false, warnings are dropped.
      /// </summary>
      public static bool Enabled { get; set; } = true;

      /// <summary>
      /// Returns and clears the warnings sent while no writer was set.
      /// </summary>
      public static string[] PendingWarnings
      {
         get
         {
            lock (_syncRoot)
            {
               string[] result = _pendingWarnings.ToArray();
               _pendingWarnings.Clear();
               return result;
            }
         }
      }

      /// <summary>
      /// Sends a warning raised on the client side, before any request is made.
      /// </summary>
      /// <param name="message">The warning text.</param>
      /// <param name="once">When true, the same text is sent only once in the process.</param>
      public static void SendWarningClientSide(string message, bool once)
      {
         if (!Enabled || String.IsNullOrEmpty(message))
         {
            return;
         }
         Action<string> writer;
         lock (_syncRoot)
         {
            if (once && !_sentOnce.Add(message))
            {
               return;
            }
            writer = WarningWriter;
            if (writer == null)
            {
               _pendingWarnings.Add(message);
               return;
            }
         }
         writer(message);
      }
   }
}
