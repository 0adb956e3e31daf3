using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.Cloud.Types.V1
{
   /// <summary>
   /// A connection to a cloud server. Its Uid ends with the "CIServer" key, which tells cloud
   /// connections from the others.
   /// </summary>
   public interface CIServer : VIConnection
   {
   }
}
