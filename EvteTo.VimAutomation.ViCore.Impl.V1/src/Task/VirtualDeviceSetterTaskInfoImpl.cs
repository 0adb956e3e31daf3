/*
 * Extends cmdlet task info with one device id string and a device Type. Both are set once in the
 * constructor and exposed read-only; neither is checked for null.
 */
using System;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Util10.Task;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Task
{
   public class VirtualDeviceSetterTaskInfoImpl : CmdletTaskInfoImpl
   {
      #region Constructors

      public VirtualDeviceSetterTaskInfoImpl(
         CmdletTaskName name,
         bool isRequestedAsync,
         string associatedDeviceId,
         Type virtualDeviceType)
         : base(name, isRequestedAsync)
      {
         // Both values are stored without checks, so null passes straight through to the
         // properties.
         _associatedDeviceId = associatedDeviceId;
         _virtualDeviceType = virtualDeviceType;
      }

      #endregion

      #region Properties

      public string AssociatedDeviceId
      {
         get
         {
            return _associatedDeviceId;
         }
      }

      public Type VirtualDeviceType
      {
         get
         {
            return _virtualDeviceType;
         }
      }

      #endregion

      #region Fields

      private readonly string _associatedDeviceId;
      private readonly Type _virtualDeviceType;
      #endregion

   }
}
