using System.Collections.Generic;
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
   /// <summary>
   /// Reads the views of entities by their ids.
   /// </summary>
   internal class ViewServiceImpl : BaseServiceImpl
   {
      public ViewServiceImpl(CIClientImpl client) : base(client)
      {
      }

      /// <summary>
      /// Reads the view of each id (lazily, one request per id) at the given view level, or at the
      /// level the server prefers when viewLevel is null.
      /// </summary>
      public IEnumerable<SchemaConvertable> GetCiView(IEnumerable<string> ids, CIViewLevel? viewLevel, bool exactViewLevelOnly)
      {
         foreach (string id in ids)
         {
            yield return Client.ConnectivityService.ViewClient.GetView(id, viewLevel, exactViewLevelOnly);
         }
      }
   }
}
