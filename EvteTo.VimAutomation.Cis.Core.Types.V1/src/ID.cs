/*
 * Wraps a non-null string as an identifier with value semantics. Equality and hashing both come
 * from Value, so IDs holding the same text match as dictionary keys.
 */
namespace EvteTo.VimAutomation.Cis.Core.Types.V1 {
   using System;

   public class ID {
      public string Value { get; private set; }
      /// <summary>
      /// Rejecting null here keeps Value non-null, so Equals and GetHashCode can use it directly.
      /// </summary>
      public ID(string value) {
         if (value == null) {
            throw new ArgumentNullException("value");
         } 
         Value = value;
      }
      public override string ToString() {
         return Value;
      }
      /// <summary>
      /// Lets a plain string be passed where an ID is expected; a null string still throws through
      /// the constructor.
      /// </summary>
      public static implicit operator ID(string value) {
         return new ID(value);
      }
      public static explicit operator string(ID id) {
         return id.Value;
      }

      public static bool operator !=(ID x, ID y) {
         return !(x == y);
      }

      public static bool operator ==(ID x, ID y) {
         return !ReferenceEquals(x, null) && x.Equals(y);
      }

      public override bool Equals(object obj) {
         return Equals(obj as ID);
      }


      public bool Equals(ID anotherId) {
         // Uses the string == operator, which compares case-sensitively and ordinally, so "abc"
         // and "ABC" are different IDs.
         return !ReferenceEquals(anotherId, null) && Value == anotherId.Value;
      }


      public override int GetHashCode() {
         return Value.GetHashCode();
      }
   }

}
