using System;

namespace EvteTo.VimAutomation.vROps.Impl.V1.Util
{
   public static class UnixTime
   {
      public static DateTime MinDateTime
      {
         get
         {
            //There is no universal time zone offet. 
            //DateTime.MinValue/MaxValue have DateTimeKind.Unspecified so calling ToLocalTime will throw an InvalidOperationException.
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
         }
      }

      public static DateTime UnixMillisecondsToLocalDateTime(this long input)
      {
         var minDateTime = MinDateTime;
         // AddMilliseconds works on the UTC epoch before converting, so 0 gives local midnight of
         // 1 January 1970 adjusted by the local offset.
         return minDateTime.AddMilliseconds(input).ToLocalTime();
      }

      public static long ToUnixMilliseconds(this DateTime input)
      {
         // ToUniversalTime treats an Unspecified kind as local time; fractional milliseconds are
         // rounded by Convert.ToInt64.
         return Convert.ToInt64((input.ToUniversalTime() - MinDateTime).TotalMilliseconds);
      }
   }
}
