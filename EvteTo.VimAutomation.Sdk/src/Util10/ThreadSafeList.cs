using System.Collections.Generic;

namespace EvteTo.VimAutomation.Sdk.Util10
{
   /// <summary>
   /// The output sink shared by the workers of a cmdlet: workers add from their threads, the
   /// pipeline thread takes everything added so far.
   /// </summary>
   public class ThreadSafeList
   {
      private readonly object _lock = new object();
      private List<object> _items = new List<object>();

      public void Add(object item)
      {
         lock (_lock)
         {
            _items.Add(item);
         }
      }

      public int Count
      {
         get
         {
            lock (_lock)
            {
               return _items.Count;
            }
         }
      }

      /// <summary>
      /// The items added since the last call, in the order they were added; the list is left
      /// empty.
      /// </summary>
      public List<object> TakeAll()
      {
         lock (_lock)
         {
            List<object> items = _items;
            _items = new List<object>();
            return items;
         }
      }
   }
}
