using EvteTo.VimAutomation.PCloud.Impl.Resources;
using EvteTo.VimAutomation.PCloud.Types.V1;
using EvteTo.VimAutomation.PCloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Types.V1.RelatedObject;
using EvteTo.VimAutomation.PCloud.Views;

namespace EvteTo.VimAutomation.PCloud.Impl.V1
{
   /// <summary>
   /// Physical datacenter implementaion
   /// </summary>
   internal class PIDatacenterImpl : PIObjectImpl, PIDatacenterInterop
   {
      /// <summary>
      /// Creates an instance
      /// </summary>
      /// <param name="name">PI name</param>
      /// <param name="distinguishedNameKey">Segment key for the distinguished name</param>
      /// <param name="href">PI href</param>
      /// <param name="connecitonId">PI connection id</param>
      public PIDatacenterImpl(string name, string distinguishedNameKey, string href, string connecitonId)
         : base(name, distinguishedNameKey, href, connecitonId)
      {

      }

      public CISessionDetails GetVCDSession()
      {
         // The session is built from Href, which this type always has because it uses the href
         // constructor.
         return Client.DatacenterService.GetVCDSessionToken(this);
      }
   }
}
