using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking
{
   /// <summary>
   /// A port of a standard port group: its key, the kind of thing connected and its MAC address.
   /// </summary>
   public class PortGroupPortImpl : PortGroupPortInterop
   {
      internal PortGroupPortImpl(string key, string type, string[] mac)
      {
         Key = key;
         Type = type;
         Mac = mac;
      }

      public string Key { get; private set; }

      public string Type { get; private set; }

      public string[] Mac { get; private set; }
   }
}
