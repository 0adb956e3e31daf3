using System;

namespace EvteTo.VimAutomation.PCloud.Views
{
   /// <summary>
   /// Error raised by this library for failed connects, failed session checks and reconnect
   /// attempts made before any successful connect.
   /// </summary>
   public class PCloudException : ApplicationException
   {
      /// <summary>
      /// Constructs a PCloudException instance.
      /// </summary>
      /// <param name="message">The exception message.</param>
      public PCloudException(string message)
         : base(message)
      { }

      /// <summary>
      /// Constructs a PCloudException instance.
      /// </summary>
      /// <param name="message">The exception message.</param>
      /// <param name="inner">The inner exception.</param>
      public PCloudException(string message, Exception inner)
         : base(message, inner)
      { }
   }
}
