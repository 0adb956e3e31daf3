using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.License.Types.Interop.V1
{
   /// <summary>
   /// The license data manager as an object of one connection: its calls and the Uid that names
   /// the connection it belongs to.
   /// </summary>
   public interface LicenseDataManagerObject : LicenseDataManager, VIObjectCore
   {
   }
}
