using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.PCloud.Interop.V1
{
   /// <summary>
   /// A named PI object; objects listed without an href have a null Href, and objects built from
   /// an href may have a null Id.
   /// </summary>
   public interface PIObjectInterop : PIObjectCoreInterop, NamedObject
   {
      string Href { get; }

      string Id { get; }
   }
}
