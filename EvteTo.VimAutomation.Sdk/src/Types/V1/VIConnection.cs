using System;
using EvteTo.VimAutomation.Sdk.Interop;

namespace EvteTo.VimAutomation.Sdk.Types.V1
{
   /// <summary>
   /// A server connection. Its Uid is the connection distinguished name that the Uids of all the
   /// objects of this server start with; Id is the same value.
   /// </summary>
   public interface VIConnection : VIObject, VersionedObjectInterop
   {
      bool IsConnected { get; }

      Uri ServiceUri { get; }

      string SessionSecret { get; }
   }
}
