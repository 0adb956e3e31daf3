// Stand-in for the VI server and its client binding (EvteTo.Vim): data objects added for the compute resource service (EVC modes of the server, host connection check).

namespace EvteTo.Vim
{
   /// <summary>Data object <c>Capability</c>.</summary>
   public class Capability
   {
      public EVCMode[] SupportedEVCMode { get; set; }
   }

   /// <summary>Data object <c>EVCMode</c>.</summary>
   public class EVCMode : ElementDescription
   {
   }

   /// <summary>Data object <c>HostConnectInfo</c>.</summary>
   public class HostConnectInfo
   {
   }

   /// <summary>Data object <c>HostConnectFault</c>.</summary>
   public class HostConnectFault : VimFault
   {
   }

   /// <summary>Data object <c>SSLVerifyFault</c>.</summary>
   public class SSLVerifyFault : HostConnectFault
   {
      public bool SelfSigned { get; set; }
      public string Thumbprint { get; set; }
   }
}
