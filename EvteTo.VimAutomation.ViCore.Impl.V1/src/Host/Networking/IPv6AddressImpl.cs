using EvteTo.VimAutomation.ViCore.Types.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking
{
   /// <summary>
   /// An IPv6 address of a network adapter with its prefix length.
   /// </summary>
   public class IPv6AddressImpl : IPv6Address
   {
      internal IPv6AddressImpl(string address, int prefixLength)
      {
         Address = address;
         PrefixLength = prefixLength;
      }

      public string Address { get; private set; }

      public int PrefixLength { get; private set; }
   }
}
