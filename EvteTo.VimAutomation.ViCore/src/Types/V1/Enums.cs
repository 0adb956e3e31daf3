using System;

namespace EvteTo.VimAutomation.ViCore.Types.V1
{
   /// <summary>
   /// What to do when a server presents a certificate that does not validate.
   /// </summary>
   public enum BadCertificateAction
   {
      Unknown,
      Prompt,
      Ignore,
      Deny
   }

   /// <summary>
   /// The answer of the user to an invalid certificate prompt.
   /// </summary>
   public enum PromptAction
   {
      Unknown,
      Deny,
      Accept,
      AcceptPermanently,
      AcceptForAllUsers
   }

   /// <summary>
   /// Where a setting is stored: for this PowerShell session, for the current user or for all
   /// users of the machine. The values are flags, so a scope can name several stores.
   /// </summary>
   [Flags]
   public enum ConfigurationScope
   {
      Session = 1,
      User = 2,
      AllUsers = 4
   }

   /// <summary>
   /// Whether connecting to a server replaces the default server or adds it to the defaults.
   /// </summary>
   public enum DefaultVIServerMode
   {
      Single,
      Multiple
   }

   /// <summary>
   /// How web requests reach the server.
   /// </summary>
   public enum ProxyPolicy
   {
      NoProxy,
      UseSystemProxy
   }

   /// <summary>
   /// Whether a tag category allows one or many tags per object.
   /// </summary>
   public enum Cardinality
   {
      Single,
      Multiple
   }

   /// <summary>
   /// The kind of script run in a guest.
   /// </summary>
   public enum ScriptType
   {
      PowerShell,
      Bat,
      Bash
   }

   public enum DiskType
   {
      RawVirtual,
      RawPhysical,
      Flat,
      Unknown
   }

   public enum ScsiBusSharingMode
   {
      NoSharing,
      Physical,
      Virtual
   }

   public enum DhcpPolicy
   {
      @true,
      @false,
      @optional
   }

   public enum DomainMembershipStatus
   {
      Ok,
      NoServers,
      ClientTrustBroken,
      ServerTrustBroken,
      InconsistentTrust,
      OtherProblem,
      Unknown
   }

   public enum EventCategory
   {
      Info,
      Warning,
      Error,
      User
   }

   public enum VmStopAction
   {
      None,
      Suspend,
      PowerOff,
      GuestShutdown
   }
}
