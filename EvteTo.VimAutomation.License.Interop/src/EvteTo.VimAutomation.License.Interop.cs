/*
 * Declares a component service contract whose one member returns a license data manager for a
 * given server and client.
 */
using EvteTo.VimAutomation.License.Types.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.ComponentManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1;

namespace EvteTo.VimAutomation.License.Interop
{
   public interface LicenseServiceInterop : ComponentServiceInterop
   {
      LicenseDataManagerInterop GetLicenseDataManager(VIServerInterop server, VIAutomation client);
   }
}
