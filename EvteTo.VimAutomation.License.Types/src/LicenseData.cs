namespace EvteTo.VimAutomation.License.Types
{
   /// <summary>
   /// The license keys set on one entity, one entry per license type.
   /// </summary>
   public class LicenseData
   {
      public LicenseKeyEntry[] LicenseKeys { get; set; }
   }
}
