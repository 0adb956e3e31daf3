/*
 * Holds one query record, the link to its view and the view object together as the retrieval
 * strategies produce and pass them on. Any of the three may be absent, depending on which strategy
 * built the item.
 */
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service.Retrieval
{
    internal class CIObjectData<TR, TV> where TR : QueryResultRecord
                                        where TV : Entity
    {
        private readonly TR _record;
        private readonly Link _viewLink;
        private readonly TV _viewObject;


        public CIObjectData(TR record, Link viewLink, TV viewObject)
        {
            _record = record;
            _viewLink = viewLink;
            _viewObject = viewObject;

            return;
        }

        public TV ViewObject
        {
            get { return _viewObject; }
        }

        public Link ViewLink
        {
            get { return _viewLink; }
        }

        public TR Record
        {
            get { return _record; }
        }
    }
}
