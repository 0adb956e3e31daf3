using SdkInterop = EvteTo.VimAutomation.Sdk.Interop.V1;

namespace EvteTo.VimAutomation.ViCore.Interop.V1
{
   /// <summary>
   /// An object of a VI server, with the client of the connection it belongs to.
   /// </summary>
   public interface VIObjectCoreInterop : SdkInterop.VIObjectCoreInterop
   {
      VIAutomation Client { get; }
   }

   /// <summary>
   /// A named object of a VI server with its server id and the server view behind it.
   /// </summary>
   public interface VIObjectInterop : VIObjectCoreInterop, SdkInterop.VIObjectInterop
   {
      new string Name { get; }

      object ExtensionData { get; }
   }

   /// <summary>
   /// The interop side of a VI server connection.
   /// </summary>
   public interface VIServerInterop : VIObjectCoreInterop, Types.V1.VIServer
   {
      new string Name { get; }

      /// <summary>
      /// The instance UUID of the server; empty when the server does not report one.
      /// </summary>
      string InstanceUuid { get; }
   }
}
