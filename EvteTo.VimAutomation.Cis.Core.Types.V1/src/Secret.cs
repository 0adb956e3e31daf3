namespace EvteTo.VimAutomation.Cis.Core.Types.V1 {
   using System;

   /// <summary>
   /// Type to hold the data considered sensitive. 
   /// Every instance should be stored "char by char" returning a reference to the stored value every time.
   /// </summary>
   public class Secret {
      private char[] _value;
      /// <summary>
      /// Value of the object.
      /// </summary>
      public char[] Value {
         get {
            return _value;
         }
         set {
            if (value == null) {
               throw new ArgumentNullException("value");
            } 
            _value = value;
         }
      }
      /// <summary>
      /// New instance of the Secret type.
      /// </summary>
      /// <param name="value"></param>
      public Secret(char[] value) {
         if (value == null) {
            throw new ArgumentNullException("value");
         }
         Value = value;
      }
      /// <summary>
      /// New instance of the Secret type.
      /// </summary>
      /// <param name="value"></param>
      public Secret(string value) {
         if (value == null) {
            throw new ArgumentNullException("value");
         }
         // A string input leaves an immutable copy of the text in memory that Clear cannot reach;
         // only the char[] copy is cleared.
         Value = value.ToCharArray();
      }
      /// <summary>
      /// Removes the sensitive data from memory.
      /// </summary>
      public void Clear() {
         // Clear zeroes the shared array in place, so every holder of that array, including the
         // caller's own char[] passed in, sees the zeros. Afterwards the secret equals any other
         // cleared secret of the same length.
         Array.Clear(Value, 0, Value.Length);
      }
      /// <summary>
      /// Implicit cast from char[] to Secret object.
      /// </summary>
      /// <param name="value">The value to create a new instance from</param>
      public static implicit operator Secret(char[] value) {
         // The array is stored by reference, not copied, so later changes by the caller show
         // through this Secret.
         return new Secret(value);
      }
      /// <summary>
      /// Implicit cast from string to Secret object.
      /// </summary>
      /// <param name="value">The value to create a new instance from</param>
      public static implicit operator Secret(string value) {
         return new Secret(value);
      }
      /// <summary>
      /// Forbidden conversion to string to ensure that the source data is always sensitive.
      /// </summary>
      /// <param name="binary"></param>
      public static explicit operator string(Secret binary) {
         // Throwing here keeps an explicit cast from yielding the plain text; ToString returns a
         // fixed placeholder for the same reason.
         throw new InvalidOperationException("Converting type Secret to System.String is forbidden.");
      }
      public static bool operator ==(Secret x, Secret y) {
         // As with ID, null == null is false.
         return !ReferenceEquals(x, null) && x.Equals(y);
      }

      public static bool operator !=(Secret x, Secret y) {
         return !(x == y);
      }

      public override bool Equals(object obj) {
         return Equals(obj as Secret);
      }


      public bool Equals(Secret anotherSecret) {
         // Lengths are compared first so the loop never indexes past the shorter array; a length
         // mismatch returns false at once.
         if (Value == null || ReferenceEquals(anotherSecret, null) || anotherSecret.Value == null || Value.Length != anotherSecret.Value.Length) {
            return false;
         }
         for (int i = 0; i < Value.Length; i++) {
            if (Value[i] != anotherSecret.Value[i]) {
               return false;
            }
         }
         return true;
      }


      public override int GetHashCode() {
         int result = 0;
         // An empty value hashes to 0. The product of char hashes can overflow and wrap; that is
         // fine for hashing but gives 0 whenever any char hashes to 0.
         if (Value.Length > 0) {
            result = Value[0].GetHashCode();
            for (int i = 1; i < Value.Length; i++) {
               result = result * Value[i].GetHashCode();
            }
         }
         return result;
      }
      public override string ToString() {
         return "<secret>";
      }
   }

}
