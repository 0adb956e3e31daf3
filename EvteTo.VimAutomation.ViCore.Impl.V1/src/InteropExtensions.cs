using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Util10;

namespace EvteTo.VimAutomation.ViCore.Impl.V1
{
   /// <summary>
   /// The conversions of InteropHelper, DistinguishedName and CommonUtil as extension methods, for
   /// the code of this assembly (all of it is under this namespace).
   /// </summary>
   internal static class InteropExtensions
   {
      public static EvteTo.Vim.ManagedObjectReference ConvertToMoRef(this string id)
      {
         return InteropHelper.ConvertToMoRef(id);
      }

      public static string ConvertToStringId(this EvteTo.Vim.ManagedObjectReference moRef)
      {
         return InteropHelper.ConvertToStringId(moRef);
      }

      public static string AppendRdn(this string dn, string key, string value)
      {
         return DistinguishedName.AppendRdn(dn, key, value);
      }

      public static T ConvertEnumNameBased<T>(this string value)
      {
         return CommonUtil.ConvertEnumNameBased<T>(value);
      }
   }
}
