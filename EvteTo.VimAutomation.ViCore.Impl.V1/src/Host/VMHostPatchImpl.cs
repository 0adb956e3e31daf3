/*
 * Two read-only views of a HostPatchManagerStatus from the server. One gives the scan view, with
 * the applicable flag. The other gives the install result, with its restart and reconnect flags.
 * Both constructors copy the needed fields at once and keep the whole status as ExtensionData.
 */
using EvteTo.Vim;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host
{
   /// <summary>
   /// An update of a host as the patch manager reports it after a scan.
   /// </summary>
   public class VMHostPatchImpl : VMHostPatchInterop
   {
      /// <summary>
      /// The status must be non-null, because its fields are read here.
      /// </summary>
      public VMHostPatchImpl(string vmHostId, HostPatchManagerStatus status, VimClient client)
      {
         VMHostId = vmHostId;
         Id = status.Id;
         Installed = status.Installed;
         // The values are copied once, so they show the status as it was at construction.
         Applicable = status.Applicable;
         ExtensionData = status;
      }

      public string VMHostId { get; private set; }

      public string Id { get; private set; }

      public bool Installed { get; private set; }

      public bool Applicable { get; private set; }

      public HostPatchManagerStatus ExtensionData { get; private set; }

      public override string ToString()
      {
         return Id;
      }
   }

   /// <summary>
   /// The outcome of installing an update on a host.
   /// </summary>
   public class VMHostPatchResultImpl : VMHostPatchResultInterop
   {
      public VMHostPatchResultImpl(string vmHostId, HostPatchManagerStatus status, VimClient client)
      {
         VMHostId = vmHostId;
         Id = status.Id;
         Installed = status.Installed;
         // RestartRequired and ReconnectRequired are exposed under the names NeedsRestart and
         // NeedsReconnect.
         NeedsRestart = status.RestartRequired;
         NeedsReconnect = status.ReconnectRequired;
         ExtensionData = status;
      }

      public string VMHostId { get; private set; }

      public string Id { get; private set; }

      public bool Installed { get; private set; }

      public bool NeedsRestart { get; private set; }

      public bool NeedsReconnect { get; private set; }

      public HostPatchManagerStatus ExtensionData { get; private set; }

      /// <summary>
      /// Returns the update id, the same as the scan view does.
      /// </summary>
      public override string ToString()
      {
         return Id;
      }
   }
}
