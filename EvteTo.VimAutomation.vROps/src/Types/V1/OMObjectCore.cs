using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.vROps.Types.V1
{
   /// <summary>
   /// Any object read from an OM server; identified by its Uid.
   /// </summary>
   public interface OMObjectCore : VIObjectCore
   {
   }

   /// <summary>
   /// An object that carries the server's view of itself (a view of EvteTo.VimAutomation.VROps.Views).
   /// </summary>
   public interface ExtensionData
   {
      object ExtensionData { get; }
   }

   /// <summary>
   /// An object that a cache can hold by its Id.
   /// </summary>
   public interface CacheableObject
   {
      string Id { get; }
   }
}
