/*
 * Declares a generic interface yielding a sequence of objects and a delegate mapping a string id
 * to a Link.
 */
using EvteTo.VimAutomation.Cloud.Views;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Util10;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service.Retrieval
{
    internal interface Getter<T>
    {
        System.Collections.Generic.IEnumerable<T> GetObjects();
    }

    internal delegate Link LinkResolverDelegate(string id);
}
