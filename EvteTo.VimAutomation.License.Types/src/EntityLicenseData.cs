using EvteTo.Vim;

namespace EvteTo.VimAutomation.License.Types
{
   /// <summary>
   /// The license data of one entity of the inventory.
   /// </summary>
   public class EntityLicenseData
   {
      public ManagedObjectReference Entity { get; set; }

      public LicenseData LicenseData { get; set; }
   }
}
