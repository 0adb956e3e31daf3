using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.Cloud.Types.V1
{
   /// <summary>
   /// A named object of a cloud server with its server id.
   /// </summary>
   public interface CIObject : CIObjectCore, VIObject
   {
      /// <summary>
      /// The href of the object's REST resource.
      /// </summary>
      string Href { get; }
   }
}
