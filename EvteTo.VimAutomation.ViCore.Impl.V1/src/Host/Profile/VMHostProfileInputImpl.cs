/*
 * Describes one input of a host profile: its key and input type, plus references to the host and
 * to the profile, all fixed at construction.
 */
using System.Diagnostics;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Profile;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Profile;
using EvteTo.VimAutomation.ViCore.Impl.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host.Profile
{
   public class VMHostProfileInputImpl : VMHostProfileInputInterop
   {
      private readonly string _key;
      private readonly VMHostProfileInputType _type;
      private VMHost _vmHost;
      private VMHostProfile _vmHostProfile;

      /// <summary>
      /// Only uids are passed in, and MoServiceImpl.CreateSmartLazyMo wraps each one as a host or
      /// profile reference.
      /// </summary>
      internal VMHostProfileInputImpl(string vmHostUid, string vmHostProfileUid,
                                      string key, VMHostProfileInputType type)
      {
         _vmHost = MoServiceImpl.CreateSmartLazyMo<VMHostInterop>(vmHostUid);
         _vmHostProfile = MoServiceImpl.CreateSmartLazyMo<VMHostProfileInterop>(vmHostProfileUid);
         _key = key;
         _type = type;
      }

      public string Key
      {
         [DebuggerStepThrough]
         get { return _key; }
      }

      public VMHostProfileInputType Type
      {
         [DebuggerStepThrough]
         get { return _type; }
      }

      public VMHost VMHost
      {
         [DebuggerStepThrough]
         get { return _vmHost; }
      }

      public VMHostProfile VMHostProfile
      {
         [DebuggerStepThrough]
         get { return _vmHostProfile; }
      }

      public override string ToString()
      {
         // Writes the type, a colon, then the key; a defined enum value prints by its name, so a
         // type member named Foo with key k1 gives Foo:k1.
         return string.Format("{0}:{1}", Type, Key);
      }
   }
}
