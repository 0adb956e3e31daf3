using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.PCloud.Types
{
   /// <summary>
   /// A connection to a PI server. Its Uid ends with the "PIServer" key, which tells PI
   /// connections from the others.
   /// </summary>
   public interface PIServer : VIConnection
   {
      /// <summary>
      /// The user the session was opened for.
      /// </summary>
      string User { get; }
   }
}
