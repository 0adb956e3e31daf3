using System;

namespace EvteTo.VimAutomation.Sdk.Interop
{
   /// <summary>
   /// An object that can be presented as another version of its interface, e.g. a Types object
   /// as the matching Interop object.
   /// </summary>
   public interface VersionedObjectInterop
   {
      /// <summary>
      /// Returns this object as T. Throws when the object cannot be converted to T.
      /// </summary>
      T ConvertToVersion<T>();

      /// <summary>
      /// True when ConvertToVersion would succeed for toType.
      /// </summary>
      bool IsConvertableTo(Type toType);
   }
}
