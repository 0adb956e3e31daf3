namespace EvteTo.VimAutomation.ViCore.Util10.Common
{
   /// <summary>
   /// Converts storage and memory sizes between units (1 KB = 1024 bytes). Results keep three
   /// decimals; a null size stays null.
   /// </summary>
   public static class UnitConverter
   {
      private const int Decimals = 3;

      public static decimal ConvertByteToMB(long bytes)
      {
         return decimal.Round(bytes / (1024m * 1024m), Decimals);
      }

      public static decimal ConvertByteToGB(long bytes)
      {
         return decimal.Round(bytes / (1024m * 1024m * 1024m), Decimals);
      }

      public static decimal ConvertKBToGB(long kilobytes)
      {
         return decimal.Round(kilobytes / (1024m * 1024m), Decimals);
      }

      public static decimal? ConvertMBToGB(long? megabytes)
      {
         if (!megabytes.HasValue)
         {
            return null;
         }
         return decimal.Round(megabytes.Value / 1024m, Decimals);
      }
   }
}
