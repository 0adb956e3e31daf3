/*
 * Names the OM core component service and holds one client manager, created in the constructor and
 * returned by ClientManager, so every caller of an instance shares the same connection map and
 * reference counts.
 */
#region

using EvteTo.VimAutomation.Sdk.Interop.V1.ComponentManagement;
using EvteTo.VimAutomation.vROps.Interop.V1;

#endregion

namespace EvteTo.VimAutomation.vROps.Impl.V1
{
    public class OMCoreComponentServiceImpl : OMCoreComponentServiceInterop
    {
        #region Data

        private readonly OMClientManager _clientManager;

        #endregion

        #region Properties

        #endregion

        #region Methods

        #region ComponentServiceInterop Members

        #endregion

        #endregion

        #region OMCoreComponentServiceInterop Members

        public OMCoreComponentServiceImpl()
        {
            // Set once per service instance; the field is readonly.
            _clientManager = new OMClientManagerImpl();
        }
      public OMClientManager ClientManager
      {
         get { return _clientManager; }
      }

      public string Name
        {
            get { return "OMCoreComponentService"; }
        }

        #endregion
    }
}
