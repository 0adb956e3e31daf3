using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.ViCore.Interop.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1
{
   /// <summary>
   /// Compares inventory objects with the given equality; every object hashes alike, so any
   /// equality can be used.
   /// </summary>
   internal class EqualityComparer : IEqualityComparer<VIObjectInterop>
   {
      private readonly Func<VIObjectInterop, VIObjectInterop, bool> _equals;

      public EqualityComparer(Func<VIObjectInterop, VIObjectInterop, bool> equals)
      {
         _equals = equals;
      }

      public bool Equals(VIObjectInterop x, VIObjectInterop y)
      {
         return _equals(x, y);
      }

      public int GetHashCode(VIObjectInterop obj)
      {
         return 0;
      }
   }
}
