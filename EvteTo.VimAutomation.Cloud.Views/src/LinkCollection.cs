using System;
using System.Collections;
using System.Collections.Generic;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The links of a resource, with lookup by media type and relation. It is made from a Link
   /// array by a cast and keeps using that array, so setting an element by index fills the
   /// collection.
   /// </summary>
   public class LinkCollection : IList<Link>
   {
      private readonly Link[] _links;

      public LinkCollection(Link[] links)
      {
         _links = links ?? new Link[0];
      }

      public static explicit operator LinkCollection(Link[] links)
      {
         return links == null ? null : new LinkCollection(links);
      }

      public static implicit operator Link[](LinkCollection links)
      {
         return links == null ? null : links._links;
      }

      public int Length
      {
         get
         {
            return _links.Length;
         }
      }

      public int Count
      {
         get
         {
            return _links.Length;
         }
      }

      public bool IsReadOnly
      {
         get
         {
            return false;
         }
      }

      public Link this[int index]
      {
         get
         {
            return _links[index];
         }
         set
         {
            _links[index] = value;
         }
      }

      /// <summary>
      /// Returns the first link with the given media type and relation, or null. Both are
      /// compared without regard to case; a null argument matches any value.
      /// </summary>
      /// <param name="type">The media type, for example "application/vnd.evteto.vcloud.vdc+xml".</param>
      /// <param name="rel">The relation, for example "up" or "alternate".</param>
      /// <returns>The link found, or null.</returns>
      public Link Get(string type, string rel)
      {
         foreach (Link link in _links)
         {
            if (link == null)
            {
               continue;
            }
            if ((type == null || String.Equals(link.Type, type, StringComparison.OrdinalIgnoreCase)) &&
                (rel == null || String.Equals(link.Rel, rel, StringComparison.OrdinalIgnoreCase)))
            {
               return link;
            }
         }
         return null;
      }

      /// <summary>
      /// Returns every link with the given relation.
      /// </summary>
      public Link[] GetByRel(string rel)
      {
         return Array.FindAll(_links, link => link != null && String.Equals(link.Rel, rel, StringComparison.OrdinalIgnoreCase));
      }

      public int IndexOf(Link item)
      {
         return Array.IndexOf(_links, item);
      }

      public bool Contains(Link item)
      {
         return IndexOf(item) >= 0;
      }

      public void CopyTo(Link[] array, int arrayIndex)
      {
         _links.CopyTo(array, arrayIndex);
      }

      public void Insert(int index, Link item)
      {
         throw new NotSupportedException();
      }

      public void RemoveAt(int index)
      {
         throw new NotSupportedException();
      }

      public void Add(Link item)
      {
         throw new NotSupportedException();
      }

      public void Clear()
      {
         throw new NotSupportedException();
      }

      public bool Remove(Link item)
      {
         throw new NotSupportedException();
      }

      public IEnumerator<Link> GetEnumerator()
      {
         return ((IEnumerable<Link>)_links).GetEnumerator();
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
         return _links.GetEnumerator();
      }
   }
}
