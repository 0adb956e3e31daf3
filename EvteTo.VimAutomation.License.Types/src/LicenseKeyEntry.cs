namespace EvteTo.VimAutomation.License.Types
{
   /// <summary>
   /// One license key and the license type it is for (the key and value of the server's entry).
   /// </summary>
   public class LicenseKeyEntry
   {
      public string TypeId { get; set; }

      public string LicenseKey { get; set; }
   }
}
