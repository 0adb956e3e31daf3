using System.Collections.Generic;
using System.Net;

namespace EvteTo.VimAutomation.Cloud.Types.V1
{
   /// <summary>
   /// A range of IP addresses, both ends included.
   /// </summary>
   public class IPRange
   {
      public IPRange(IPAddress firstAddress, IPAddress lastAddress)
      {
         FirstAddress = firstAddress;
         LastAddress = lastAddress;
      }

      public IPAddress FirstAddress { get; private set; }

      public IPAddress LastAddress { get; private set; }

      /// <summary>
      /// The range as "first-last", e.g. "10.0.0.10-10.0.0.20".
      /// </summary>
      public override string ToString()
      {
         return string.Format("{0}-{1}", FirstAddress, LastAddress);
      }
   }

   /// <summary>
   /// The IP ranges of a pool, e.g. the static IP pool of a network, in order.
   /// </summary>
   public class IPRangeList : List<IPRange>
   {
      public IPRangeList()
      {
      }

      public IPRangeList(IEnumerable<IPRange> ranges)
         : base(ranges)
      {
      }
   }
}
