/*
 * Holds a template VM's status, container, published flag, VDC, CPU count, memory in GB, hardware
 * version and OS type. Every value is set once by the constructor and returned as given; nothing
 * is fetched later and no getter calls Initialize.
 */
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.VM;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Internal model of a VM of a vApp template, from its query record.
    /// </summary>
    internal class CIVMTemplateImpl : CIObjectImpl, CIVMTemplateInterop
    {
        /// <summary>
        /// Static, so a single instance pairs this class with its urn type name for all template
        /// VMs.
        /// </summary>
        internal static ApiTypeInfo ApiTypeInfo = new ApiTypeInfo(typeof(CIVMTemplateImpl), "urn:vcloud:vm");

        private CIVAppStatus _status;
        private string _container;
        private bool _isPublished;
        private string _vdc;
        private int _cpuCount;
        private decimal _memoryGB;
        private VMVersion _vmVersion;
        private string _osType;

        /// <summary>
        /// vmId is the id read from the href; a non-null id takes precedence.
        /// </summary>
        public CIVMTemplateImpl(string vmId, string name, string id, string type, string href, string hrefType, CIClient client, CIVAppStatus status, string container, bool isPublished, string vdc, int cpuCount, decimal memoryGB, VMVersion vmVersion, string osType)
            : base(id ?? vmId, name, null, type, href, hrefType, client)
        {
            // The base receives id ?? vmId: with id "t-1" and vmId "v-2" the object's id is "t-1",
            // and with id null it is "v-2". The type argument becomes the base type name and
            // hrefType the base link type.
            _status = status;
            _container = container;
            _isPublished = isPublished;
            _vdc = vdc;
            _cpuCount = cpuCount;
            _memoryGB = memoryGB;
            _vmVersion = vmVersion;
            _osType = osType;
        }

        public CIVAppStatus Status
        {
            get
            {
                return _status;
            }
        }

        public string Container
        {
            get
            {
                return _container;
            }
        }

        public bool IsPublished
        {
            get
            {
                return _isPublished;
            }
        }

        public string Vdc
        {
            get
            {
                return _vdc;
            }
        }

        public int CpuCount
        {
            get
            {
                return _cpuCount;
            }
        }

        public decimal MemoryGB
        {
            get
            {
                return _memoryGB;
            }
        }

        public VMVersion VmVersion
        {
            get
            {
                return _vmVersion;
            }
        }

        public string OsType
        {
            get
            {
                return _osType;
            }
        }
    }
}
