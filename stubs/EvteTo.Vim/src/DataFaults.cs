// Stand-in for the VI server and its client binding (EvteTo.Vim): data objects (Faults).

using System;
using System.Xml.Serialization;

namespace EvteTo.Vim
{
   /// <summary>Data object <c>MethodFault</c>.</summary>
   public class MethodFault
   {
      public LocalizableMessage[] FaultMessage { get; set; }
   }

   /// <summary>Data object <c>LocalizableMessage</c>.</summary>
   public class LocalizableMessage
   {
      public string Key { get; set; }
      public string Message { get; set; }
   }

   /// <summary>Data object <c>LocalizedMethodFault</c>.</summary>
   public class LocalizedMethodFault
   {
      public MethodFault Fault { get; set; }
      public string LocalizedMessage { get; set; }
   }

   /// <summary>Data object <c>RuntimeFault</c>.</summary>
   public class RuntimeFault : MethodFault
   {
   }

   /// <summary>Data object <c>VimFault</c>.</summary>
   public class VimFault : MethodFault
   {
   }

   /// <summary>Data object <c>ManagedObjectNotFound</c>.</summary>
   public class ManagedObjectNotFound : RuntimeFault
   {
      public ManagedObjectReference Obj { get; set; }
   }

   /// <summary>Data object <c>InvalidArgument</c>.</summary>
   public class InvalidArgument : RuntimeFault
   {
      public string InvalidProperty { get; set; }
   }

   /// <summary>Data object <c>InvalidRequest</c>.</summary>
   public class InvalidRequest : RuntimeFault
   {
   }

   /// <summary>Data object <c>NotSupported</c>.</summary>
   public class NotSupported : RuntimeFault
   {
   }

   /// <summary>Data object <c>NotImplemented</c>.</summary>
   public class NotImplemented : RuntimeFault
   {
   }

   /// <summary>Data object <c>SystemError</c>.</summary>
   public class SystemError : RuntimeFault
   {
      public string Reason { get; set; }
   }

   /// <summary>Data object <c>NotAuthenticated</c>.</summary>
   public class NotAuthenticated : RuntimeFault
   {
      public ManagedObjectReference Object { get; set; }
      public string PrivilegeId { get; set; }
   }

   /// <summary>Data object <c>InvalidLogin</c>.</summary>
   public class InvalidLogin : VimFault
   {
   }

   /// <summary>Data object <c>InvalidState</c>.</summary>
   public class InvalidState : VimFault
   {
   }

   /// <summary>Data object <c>NotFound</c>.</summary>
   public class NotFound : VimFault
   {
   }

   /// <summary>Data object <c>AlreadyExists</c>.</summary>
   public class AlreadyExists : VimFault
   {
      public string Name { get; set; }
   }

   /// <summary>Data object <c>DuplicateName</c>.</summary>
   public class DuplicateName : VimFault
   {
      public string Name { get; set; }
      public ManagedObjectReference Object { get; set; }
   }

   /// <summary>Data object <c>InvalidName</c>.</summary>
   public class InvalidName : VimFault
   {
      public string Name { get; set; }
      public ManagedObjectReference Entity { get; set; }
   }

   /// <summary>Data object <c>ResourceInUse</c>.</summary>
   public class ResourceInUse : VimFault
   {
      public string Type { get; set; }
      public string Name { get; set; }
   }

   /// <summary>Data object <c>HostConfigFault</c>.</summary>
   public class HostConfigFault : VimFault
   {
   }

   /// <summary>Data object <c>FileFault</c>.</summary>
   public class FileFault : VimFault
   {
      public string File { get; set; }
   }

   /// <summary>Data object <c>FileNotFound</c>.</summary>
   public class FileNotFound : FileFault
   {
   }

   /// <summary>Data object <c>FileAlreadyExists</c>.</summary>
   public class FileAlreadyExists : FileFault
   {
   }

   /// <summary>Data object <c>GuestOperationsFault</c>.</summary>
   public class GuestOperationsFault : VimFault
   {
   }

   /// <summary>Data object <c>OperationNotSupportedByGuest</c>.</summary>
   public class OperationNotSupportedByGuest : GuestOperationsFault
   {
   }

   /// <summary>Data object <c>GuestAuthenticationChallenge</c>.</summary>
   public class GuestAuthenticationChallenge : GuestOperationsFault
   {
      public GuestAuthentication ServerChallenge { get; set; }
      public long? SessionID { get; set; }
   }

   /// <summary>Data object <c>InvalidGuestLogin</c>.</summary>
   public class InvalidGuestLogin : GuestOperationsFault
   {
   }
}
