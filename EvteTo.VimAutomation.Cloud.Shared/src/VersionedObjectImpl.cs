/*
 * Base for versioned objects where conversion is a plain cast of this instance and convertibility
 * is an instance-of-type check.
 */
using System;

using Spring.Http.Converters;

using EvteTo.VimAutomation.Sdk.Interop;

using EvteTo.VimAutomation.ViCore.Types.V1;

namespace EvteTo.VimAutomation.Cloud.Shared
{

   using System;

   using Spring.Http.Converters;

   using EvteTo.VimAutomation.Sdk.Interop;
   using EvteTo.VimAutomation.ViCore.Types.V1;

   public abstract class VersionedObjectImpl : VersionedObjectInterop
   {

      #region Public methods

      public T ConvertToVersion<T>()
      {
         // The cast through object lets any T compile; a wrong T throws InvalidCastException.
         return (T)(object)this;
      }

      public bool IsConvertableTo(Type toType)
      {
         return toType.IsInstanceOfType(this);
      }

      #endregion

   }
}
