using EvteTo.VimAutomation.PCloud.Impl.Resources;
using EvteTo.VimAutomation.PCloud.Types.V1;
using EvteTo.VimAutomation.PCloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Types.V1.RelatedObject;
using EvteTo.VimAutomation.PCloud.Views;

namespace EvteTo.VimAutomation.PCloud.Impl.V1
{
   /// <summary>
   /// PowerCLI compute instance implementation
   /// </summary>
   internal class PIComputeInstanceImpl : PIObjectImpl,
                                          PIComputeInstanceInterop
   {
      #region Construstors
      /// <summary>
      /// Creates an instance
      /// </summary>
      /// <param name="name">PI name</param>
      /// <param name="distinguishedNameKey">Segment key for the distinguished name</param>
      /// <param name="id">PI identifier</param>
      /// <param name="region">PI region</param>
      /// <param name="serviceGroup">Service group the PI belongs to</param>
      /// <param name="connecitonId">PI connection id</param>
      public PIComputeInstanceImpl(string name, string distinguishedNameKey, string id, string region, PIServiceGroup serviceGroup, string connecitonId)
         : base(name, distinguishedNameKey, null, id, connecitonId)
      {
         // May be null when the instance's group id matched none of the listed service groups.
         ServiceGroup = serviceGroup;
         Region = region;
      }
      #endregion


      #region CIRelatedObject Members

      public CISessionDetails GetVCDSession()
      {
         // Each call goes back to the service, which lists all instances again.
         return Client.PIInstanceService.GetVCDSessionToken(this);
      }
      #endregion

      #region Public properties
      /// <summary>
      /// PI region 
      /// </summary>
      public string Region { get; private set; }

      /// <summary>
      /// Service group this PI belongs to
      /// </summary>
      public PIServiceGroup ServiceGroup { get; private set; }
      #endregion
   }
}
