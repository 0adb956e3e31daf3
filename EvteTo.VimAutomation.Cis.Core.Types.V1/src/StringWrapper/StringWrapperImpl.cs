/*
 * Holds a string and converts itself by casting.
 */
namespace EvteTo.VimAutomation.Cis.Core.Types.V1.StringWrapper
{
   using System;
   using Sdk.Interop.V1;
   using Sdk.Interop;

   public class StringWrapperImpl : StringWrapper, VersionedObjectInterop
   {
      public StringWrapperImpl(String str)
      {
         String = str;
      }

      public String String { get; private set; }

      public object ExtendedInfo { get; set; }

      public T ConvertToVersion<T>()
      {
         // Returns this same instance. It throws InvalidCastException when the object is not a T.
         return (T)(object)this;
      }

      public bool IsConvertableTo(Type toType)
      {
         // True exactly when the cast in ConvertToVersion would succeed.
         return toType.IsInstanceOfType(this);
      }
   }

}
