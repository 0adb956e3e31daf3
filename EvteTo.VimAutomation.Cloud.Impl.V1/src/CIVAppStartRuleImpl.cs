/*
 * Holds one VM's start and stop settings within a vApp; order, actions, delays and vApp are fixed
 * at construction and returned as given. Only the VM is looked up lazily: when none was passed,
 * the first read of VM takes the VM id from the stored href and asks the client's VM service for
 * it.
 */
using System.Linq;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Types.V1;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Internal model of the start rule of a VM in a vApp (an item of the vApp's startup section).
    /// The VM is read on first use when it was not given.
    /// </summary>
    internal class CIVAppStartRuleImpl : CIObjectImpl, CIVAppStartRuleInterop
    {
        private string _vMName;
        private int _startOrder;
        private CIVMStartAction _startAction;
        private int _startDelay;
        private CIVMStopAction _stopAction;
        private int _stopDelay;
        private CIVApp _vApp;

        /// <summary>
        /// vMName is the id of the startup item, which names the VM.
        /// </summary>
        public CIVAppStartRuleImpl(CIClient client, string vMName, CIVM vM, string vMHref, int startOrder, CIVMStartAction startAction, int startDelay, CIVMStopAction stopAction, int stopDelay, CIVApp vApp)
            : base(vApp.Id + "/" + vMName, vMName, null, "CIVAppStartRule", vMHref, null, client)
        {
            // The base id joins the vApp id and vMName with a slash, so vApp id "v1" and vMName
            // "web" give "v1/web"; vApp must not be null, as its Id is read in the base call, and
            // vMHref becomes the base Href.
            _vMName = vMName;
            _startOrder = startOrder;
            _startAction = startAction;
            _startDelay = startDelay;
            _stopAction = stopAction;
            _stopDelay = stopDelay;
            _vApp = vApp;
            _vM = vM;
        }

        public string VMName
        {
            get
            {
                return _vMName;
            }
        }

        public int StartOrder
        {
            get
            {
                return _startOrder;
            }
        }

        public CIVMStartAction StartAction
        {
            get
            {
                return _startAction;
            }
        }

        public int StartDelay
        {
            get
            {
                return _startDelay;
            }
        }

        public CIVMStopAction StopAction
        {
            get
            {
                return _stopAction;
            }
        }

        public int StopDelay
        {
            get
            {
                return _stopDelay;
            }
        }

        public CIVApp VApp
        {
            get
            {
                return _vApp;
            }
        }

        private CIVM _vM;

        public CIVM VM
        {
            get
            {
                // The lookup runs only when no VM was given and an href exists. If it finds
                // nothing, _vM stays null and the next read queries again.
                if (_vM == null && Href != null)
                {
                    // IdUtil reads the id out of the href using the VM type's id name from
                    // CIVMImpl, and that single id is passed as a one-element array; only the
                    // first match is kept.
                    _vM = CIClient.VMService.GetCloudVM(new[] { IdUtil.GetIdFromUrl(Href, CIVMImpl.ApiTypeInfo.IdTypeName) }).FirstOrDefault();
                }
                return _vM;
            }
        }
    }
}
