/*
 * Extends cmdlet task info with a list of existing device ids, a device Type and an optional VM
 * uid, all exposed through read-only properties.
 */
using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Util10.Task;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Task
{
   public class VirtualDeviceCreatorTaskInfoImpl : CmdletTaskInfoImpl
   {
      #region Constructors

      public VirtualDeviceCreatorTaskInfoImpl(CmdletTaskName name,
         bool isRequestedAsync,
         List<string> existingDeviceIds,
         Type virtualDeviceType)
         : base(name, isRequestedAsync)
      {
         // The list is kept by reference, so changes the caller makes later are visible through
         // ExistingDeviceIds.
         _existingDeviceIds = existingDeviceIds;
         _virtualDeviceType = virtualDeviceType;
      }

      /// <summary>
      /// Chains to the first constructor and then sets the uid; instances built with the first
      /// constructor leave VMUid null.
      /// </summary>
      public VirtualDeviceCreatorTaskInfoImpl(CmdletTaskName name,
         bool isRequestedAsync,
         List<string> existingDeviceIds,
         Type virtualDeviceType,
         string vmUid)
        :this(name, isRequestedAsync, existingDeviceIds, virtualDeviceType)
      {
         _vmUid = vmUid;
      }

      #endregion

      #region Properties

      public List<string> ExistingDeviceIds
      {
         get
         {
            return _existingDeviceIds;
         }
      }

      public Type VirtualDeviceType
      {
         get
         {
            return _virtualDeviceType;
         }
      }

      public string VMUid
      {
         get
         {
            return _vmUid;
         }
      }

      #endregion

      #region Fields

      private readonly List<string> _existingDeviceIds;
      private readonly Type _virtualDeviceType;
      private string _vmUid;
      #endregion
   }
}
