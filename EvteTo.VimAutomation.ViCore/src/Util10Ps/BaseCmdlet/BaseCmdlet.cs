using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Util10;
using SdkBaseCmdlet = EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet.BaseCmdlet;
using SdkTaskInterop = EvteTo.VimAutomation.Sdk.Interop.V1.Task.TaskInterop;
using SdkVIObjectCoreInterop = EvteTo.VimAutomation.Sdk.Interop.V1.VIObjectCoreInterop;
using TaskInterop = EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop;
using VIObjectCoreInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectCoreInterop;

namespace EvteTo.VimAutomation.ViCore.Util10Ps.BaseCmdlet
{
   /// <summary>
   /// Base of the cmdlets that work on VI servers. The connections come from the -Server
   /// parameter or else from the default servers of the session; each connection is handed to
   /// <see cref="DoWork(VIAutomation, List{VIObjectCoreInterop})"/> with its client.
   /// </summary>
   public abstract class BaseCmdlet : SdkBaseCmdlet
   {
      /// <summary>
      /// Runs the cmdlet for the connection of client (null when the connection has no client)
      /// on the objects of moList that belong to it. Returns the tasks started, or null.
      /// </summary>
      protected abstract List<TaskInterop> DoWork(VIAutomation client, List<VIObjectCoreInterop> moList);

      protected sealed override List<SdkTaskInterop> DoWork(VIConnection connection, List<SdkVIObjectCoreInterop> moList)
      {
         VIAutomation client = null;
         if (connection != null)
         {
            client = ViCoreServiceFactory.ViCoreService.ClientManager.GetClientByConnectionId(connection.Id);
         }
         var viCoreMoList = moList == null ? null : moList.OfType<VIObjectCoreInterop>().ToList();
         var tasks = DoWork(client, viCoreMoList);
         return tasks == null ? null : tasks.Cast<SdkTaskInterop>().ToList();
      }

      /// <summary>
      /// The connections of the servers given in a -Server parameter; null when none were given,
      /// so that the default servers are used.
      /// </summary>
      protected List<VIConnection> GetConnectionListFromParameter(IEnumerable<VIServer> servers)
      {
         if (servers == null)
         {
            return null;
         }
         return servers.Where(server => server != null).Cast<VIConnection>().ToList();
      }

      /// <summary>
      /// The default servers of the session; throws the not-connected error when there are none.
      /// </summary>
      protected override List<VIConnection> TryGetDefaultConnectionList()
      {
         var servers = SessionStateManager.GetDefaultVISeversFromPSVariable(SessionState);
         if (servers == null || servers.Length == 0)
         {
            MessageHelper.ThrowNotConnectedError();
         }
         return servers.Cast<VIConnection>().ToList();
      }

      protected override bool DisplayObsoleteWarnings
      {
         get { return SettingsManager.DisplayObsoleteWarnings; }
      }
   }
}
