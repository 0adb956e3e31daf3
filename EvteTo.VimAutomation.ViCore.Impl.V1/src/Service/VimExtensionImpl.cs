/*
 * Plain holders for an extension registered on the server. The extension keeps its version and an
 * array of server entries. Each entry keeps admin e-mail addresses, a company, a label-and-summary
 * description, a type and a URL.
 */
using EvteTo.VimAutomation.ViCore.Interop.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// An extension registered on the server, with the servers it can be reached at.
   /// </summary>
   public class VimExtensionImpl : VimExtension
   {
      /// <summary>
      /// serversInfo is stored by reference, so later changes to the caller's array show through
      /// ServersInfo.
      /// </summary>
      public VimExtensionImpl(string version, VimExtensionServerInfo[] serversInfo)
      {
         Version = version;
         ServersInfo = serversInfo;
      }

      public string Version { get; private set; }

      public VimExtensionServerInfo[] ServersInfo { get; private set; }
   }

   /// <summary>
   /// One server of an extension. All values come from the constructor and are never changed
   /// afterwards.
   /// </summary>
   public class VimExtensionServerInfoImpl : VimExtensionServerInfo
   {
      public VimExtensionServerInfoImpl(string[] adminEmail, string company, DescriptionImpl description, string type, string url)
      {
         AdminEmail = adminEmail;
         Company = company;
         Description = description;
         Type = type;
         Url = url;
      }

      public string[] AdminEmail { get; private set; }

      public string Company { get; private set; }

      public DescriptionImpl Description { get; private set; }

      public string Type { get; private set; }

      public string Url { get; private set; }
   }

   /// <summary>
   /// A label with its summary.
   /// </summary>
   public class DescriptionImpl
   {
      public DescriptionImpl(string label, string summary)
      {
         Label = label;
         Summary = summary;
      }

      public string Label { get; private set; }

      public string Summary { get; private set; }
   }
}
