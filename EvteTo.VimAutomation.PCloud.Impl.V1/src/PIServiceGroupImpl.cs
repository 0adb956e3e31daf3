using EvteTo.VimAutomation.PCloud.Types.V1;
using EvteTo.VimAutomation.PCloud.Interop.V1;
using EvteTo.VimAutomation.PCloud.Views;

namespace EvteTo.VimAutomation.PCloud.Impl.V1
{
   /// <summary>
   /// PowerCLI service group implementation
   /// </summary>
   internal class PIServiceGroupImpl : PIObjectImpl,
                                       PIServiceGroupInterop
   {
      #region Constructors
      /// <summary>
      /// Creates an instance
      /// </summary>
      /// <param name="name">Service group name</param>
      /// <param name="distinguishedNameKey">Segment key for the distinguished name</param>
      /// <param name="id">Service group id</param>
      /// <param name="connecitonId">Service group connection id</param>
      public PIServiceGroupImpl(string name, string distinguishedNameKey, string id, string connecitonId)
         : base(name, distinguishedNameKey, null, id, connecitonId)
      {

      }
      #endregion
   }
}
