using System.Collections.Generic;
using System.Linq;
using EvteTo.Vim;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Repository
{
   /// <summary>
   /// Reads that several services share and that go to the host managers of the server.
   /// </summary>
   public static class RepositoryUtil
   {
      /// <summary>
      /// The VMFS options (by datastore managed object value) that the datastore system of the
      /// first host mounting each datastore reports. With ignoreErrors, datastores the host cannot
      /// answer for are left out; else the server error is raised.
      /// </summary>
      public static Dictionary<string, VmfsDatastoreOption> GetVmfsDatastoreOption(V1.VimClient client, List<string> datastoreValues, bool ignoreErrors)
      {
         var result = new Dictionary<string, VmfsDatastoreOption>();
         var viNetClient = client.ConnectivityService.ViNetClient;
         foreach (var value in datastoreValues)
         {
            try
            {
               var datastore = new Datastore(viNetClient, new ManagedObjectReference { Type = "Datastore", Value = value });
               datastore.UpdateViewData("Host");
               var hostRef = (datastore.Host ?? new ManagedObjectReference[0]).FirstOrDefault();
               if (hostRef == null)
               {
                  continue;
               }
               var host = new HostSystem(viNetClient, hostRef);
               host.UpdateViewData("configManager.datastoreSystem");
               var options = new HostDatastoreSystem(viNetClient, host.ConfigManager.DatastoreSystem).QueryVmfsDatastoreExpandOptions(datastore.MoRef);
               if (options != null && options.Length > 0)
               {
                  result[value] = options[0];
               }
            }
            catch (VimException) when (ignoreErrors)
            {
            }
         }
         return result;
      }
   }
}
