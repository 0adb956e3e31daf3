namespace EvteTo.VimAutomation.Cloud.Types.V1
{
   /// <summary>
   /// A network of an organization vDC.
   /// </summary>
   public interface OrgVdcNetwork : CIObject
   {
      /// <summary>
      /// The default gateway of the network.
      /// </summary>
      System.Net.IPAddress DefaultGateway { get; }

      /// <summary>
      /// The network mask of the network, such as "255.255.255.0".
      /// </summary>
      string Netmask { get; }
   }
}
