using System.Collections.Generic;

namespace EvteTo.VimAutomation.Sdk.Util10
{
   /// <summary>
   /// A dictionary whose keys each collect a list of values.
   /// </summary>
   public class KeyToListMap<TKey, TValue>
   {
      private readonly Dictionary<TKey, List<TValue>> _dictionary = new Dictionary<TKey, List<TValue>>();

      /// <summary>
      /// Appends value to the list of key, creating the list on the key's first value.
      /// </summary>
      public void Add(TKey key, TValue value)
      {
         List<TValue> list;
         if (!_dictionary.TryGetValue(key, out list))
         {
            list = new List<TValue>();
            _dictionary.Add(key, list);
         }
         list.Add(value);
      }

      public IDictionary<TKey, List<TValue>> InternalDictionary
      {
         get { return _dictionary; }
      }
   }
}
