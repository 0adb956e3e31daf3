/*
 * Models one right that roles grant, holding its category and its raw view as ExtensionData
 * alongside the base id, name and href.
 */
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Internal model of a right (a permission that roles grant).
    /// </summary>
    internal class CIRightImpl : CIObjectImpl, CIRightInterop
    {
        /// <summary>
        /// Id prefix of rights. Unlike the datastore, this constructor takes the id as given
        /// instead of deriving it from the href.
        /// </summary>
        internal static ApiTypeInfo ApiTypeInfo = new ApiTypeInfo(typeof(CIRightImpl), "urn:vcloud:right");

        private string _category;
        private Right _extensionData;

        public CIRightImpl(string id, string name, string description, string href, string type, CIClient client, string category, Right extensionData)
            : base(id, name, description, "CIRight", href, type, client)
        {
            _category = category;
            _extensionData = extensionData;
        }

        public string Category
        {
            get
            {
                return _category;
            }
        }

        public Right ExtensionData
        {
            get
            {
                return _extensionData;
            }
        }
    }
}
