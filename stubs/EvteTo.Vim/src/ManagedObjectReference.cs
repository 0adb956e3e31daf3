// Stand-in for the VI server and its client binding (EvteTo.Vim): the reference to a managed object.
using System;

namespace EvteTo.Vim
{
   /// <summary>
   /// Names a managed object on the server by its type and its value (the server's id).
   /// The string id form is "Type-value", as written by <see cref="ConvertToStringId"/>.
   /// </summary>
   public class ManagedObjectReference
   {
      public ManagedObjectReference()
      {
      }

      /// <summary>
      /// Parses a "Type-value" id. An id without a dash is taken as a bare value.
      /// </summary>
      public ManagedObjectReference(string id)
      {
         if (id == null)
         {
            throw new ArgumentNullException("id");
         }
         int dash = id.IndexOf('-');
         if (dash > 0)
         {
            Type = id.Substring(0, dash);
            Value = id.Substring(dash + 1);
         }
         else
         {
            Value = id;
         }
      }

      public string Type { get; set; }

      public string Value { get; set; }

      /// <summary>
      /// The "Type-value" id of the reference; the bare value when the type is not set.
      /// </summary>
      public string ConvertToStringId()
      {
         return Type != null ? Type + "-" + Value : Value;
      }

      public override string ToString()
      {
         return ConvertToStringId();
      }

      public override bool Equals(object obj)
      {
         var other = obj as ManagedObjectReference;
         return other != null && other.Type == Type && other.Value == Value;
      }

      public override int GetHashCode()
      {
         return (Type ?? string.Empty).GetHashCode() ^ (Value ?? string.Empty).GetHashCode();
      }
   }
}
