using System;
using EvteTo.VimAutomation.Sdk.Interop;

namespace EvteTo.VimAutomation.ViCore.Util10
{
   /// <summary>
   /// Base of the objects that are the same object in every version of their interfaces: a
   /// conversion is a cast.
   /// </summary>
   public abstract class VersionedObjectImpl : VersionedObjectInterop
   {
      /// <summary>
      /// Returns this object as T; throws InvalidCastException when it does not implement T.
      /// </summary>
      public virtual T ConvertToVersion<T>()
      {
         return (T)(object)this;
      }

      public virtual bool IsConvertableTo(Type toType)
      {
         return toType != null && toType.IsInstanceOfType(this);
      }
   }
}
