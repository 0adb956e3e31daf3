/*
 * Supplies the license service to the component framework. The service reports a fixed name and
 * builds a license data manager for a given server connection.
 */
using EvteTo.VimAutomation.Sdk.Interop.V1.ComponentManagement;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.License.Interop;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Types.V1;

namespace EvteTo.VimAutomation.License.Impl
{
   public class LicenseService : LicenseServiceInterop, ComponentServiceInterop
   {
      public string Name
      {
         get { return "LicenseService"; }
      }

      public LicenseDataManagerInterop GetLicenseDataManager(VIServerInterop server, VIAutomation client)
      {
         // Throws InvalidCastException unless server is both a VIConnection and a VIServer. The
         // connectivity object is built from the service URI, the session id and the client's
         // connection id.
         VimConnectivityService vimConnectivityService = new VimConnectivityService(((VIConnection)server).ServiceUri.ToString(), ((VIServer)server).SessionId, client.ConnectionId);
         
         // Every call creates a new connectivity service and manager, which includes one server
         // round trip.
         LicenseDataManagerImpl instance = LicenseDataManagerImpl.GetInstance(vimConnectivityService);
         
         return instance;
      }  
   }
}
