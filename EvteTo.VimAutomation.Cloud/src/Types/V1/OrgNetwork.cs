namespace EvteTo.VimAutomation.Cloud.Types.V1
{
   /// <summary>
   /// A network of an organization.
   /// </summary>
   public interface OrgNetwork : CIObject
   {
      /// <summary>
      /// The organization the network belongs to.
      /// </summary>
      Org Org { get; }

      /// <summary>
      /// The gateway of the network.
      /// </summary>
      System.Net.IPAddress Gateway { get; }

      /// <summary>
      /// The network mask of the network, such as "255.255.255.0".
      /// </summary>
      string Netmask { get; }
   }
}
