using EvteTo.Vim;

namespace EvteTo.VimAutomation.License.Types
{
   /// <summary>
   /// The license data manager of one server. Each call is one request to the server; a reply
   /// without data comes back as null.
   /// </summary>
   public interface LicenseDataManager
   {
      /// <summary>
      /// Gets the license data of every entity that has license data of its own.
      /// </summary>
      EntityLicenseData[] QueryEntityLicenseData();

      /// <summary>
      /// Gets the license data set on the entity itself.
      /// </summary>
      LicenseData QueryAssociatedLicenseData(ManagedObjectReference entity);

      /// <summary>
      /// Gets the license data in force for the entity, including what it takes from its parents.
      /// </summary>
      LicenseData QueryEffectiveLicenseData(ManagedObjectReference entity);

      /// <summary>
      /// Replaces the license data set on the entity.
      /// </summary>
      void UpdateAssociatedLicenseData(ManagedObjectReference entity, LicenseData licenseData);

      /// <summary>
      /// Applies the license data of the entity to the hosts below it.
      /// </summary>
      void ApplyAssociatedLicenseData(ManagedObjectReference entity);
   }
}
