using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.ViCore.Interop.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1
{
   /// <summary>
   /// Compares inventory objects with the given equality; every object hashes alike, so any
   /// equality can be used.
   /// </summary>
   internal class EqualityComparer : IEqualityComparer<VIObjectCoreInterop>
   {
      private readonly Func<VIObjectCoreInterop, VIObjectCoreInterop, bool> _equals;

      public EqualityComparer(Func<VIObjectCoreInterop, VIObjectCoreInterop, bool> equals)
      {
         _equals = equals;
      }

      public bool Equals(VIObjectCoreInterop x, VIObjectCoreInterop y)
      {
         return _equals(x, y);
      }

      public int GetHashCode(VIObjectCoreInterop obj)
      {
         return 0;
      }
   }
}
