namespace EvteTo.VimAutomation.PCloud.Types.V1
{
   using System;
   using Sdk.Interop.V1;
   using Sdk.Interop;

   /// <summary>
   /// Base of the wrappers that stand for an object given by name; the name is looked up per
   /// connection later.
   /// </summary>
   public class StringWrapperImpl : StringWrapper, VersionedObjectInterop
   {
      public StringWrapperImpl(String str)
      {
         String = str;
      }

      public String String { get; private set; }

      public T ConvertToVersion<T>()
      {
         // The cast succeeds only if T is a type this object already implements; any other T
         // throws InvalidCastException.
         return (T)(object)this;
      }

      public bool IsConvertableTo(Type toType)
      {
         return toType.IsInstanceOfType(this);
      }
   }

}
