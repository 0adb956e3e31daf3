using EvteTo.VimAutomation.License.Types.Interop.V1;

namespace EvteTo.VimAutomation.License.Interop
{
   /// <summary>
   /// What the license service hands out for a server: the license data manager of that
   /// connection.
   /// </summary>
   public interface LicenseDataManagerInterop : LicenseDataManagerObject
   {
   }
}
