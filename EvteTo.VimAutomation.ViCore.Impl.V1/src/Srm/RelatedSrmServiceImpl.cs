using System;
using System.Collections.Generic;

using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Srm
{
   using System.Collections;
   using System.Linq;
   using System.Net;
   using System.Net.Sockets;
   using System.Security;

   using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
   using EvteTo.VimAutomation.ViCore.Interop.V1;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Srm;
   using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;

   /// <summary>
   /// Implementation of RelatedSrmService.
   /// </summary>
   internal class RelatedSrmServiceImpl : RelatedSrmService
   {
#region  Construct
      /// <summary>
      /// Default port used for connections to the SRM server (version 5.8 or lower)
      /// </summary>
      private const int DefaultSrmApiPortUpTo58 = 9007;

      /// <summary>
      /// Default port used for connections to the SRM server (version 6.0 or higher)
      /// </summary>
      private const int DefaultSrmApiPortAfter60 = 9086;

      private readonly VimClient _client;

      public RelatedSrmServiceImpl(VimClient vimClient)
      {
         _client = vimClient;
      }
#endregion

      /// <summary>
      /// This is an iterator, so the lookup, the empty-list check and each connection run only when
      /// the result is enumerated, one server per step. Errors therefore surface during
      /// enumeration, not at the call. Each server connects as the current session's logged-in
      /// user.
      /// </summary>
      public IEnumerable<SrmServerInterop> ConnectSrmServers(int? portOverride, string protocolOverride)
      {
         var srmExtensionServerUrlList = GetSrmExtensionServerUrlList();
         AssertLinkedSrmServerExists(srmExtensionServerUrlList);

         foreach (var uri in srmExtensionServerUrlList)
         {
            yield return SrmComponentImpl.ConnectSrm(client => SrmComponentImpl.ConnectSrmClientByVimClient(
                          client,
                          _client,
                          uri,
                          protocolOverride,
                          portOverride),
                       uri.Host,
                       portOverride,
                       protocolOverride,
                       _client.ConnectivityService.LoggedInUser);
         }
      }

      public IEnumerable<SrmServerInterop> ConnectSrmServers(
         int? portOverride,
         string protocolOverride,
         string localUser,
         SecureString localPassword,
         string remoteUsername,
         SecureString remotePassword,
         string localeOverride)
      {
         SrmComponentImpl.SrmClientConnectAction byUserAction = null;
         SrmComponentImpl.SrmClientConnectAction byLocalUserAction = null;

         string vcUser;
         SecureString vcPassword;

         // With no local password, localUser is ignored and the stored credentials are used, but
         // only under basic authentication. Otherwise both stay null and the check below throws.
         if (localPassword == null)
         {
            if (_client.Config.AuthenticationType == EvteTo.VimAutomation.ViCore.Interop.V1.AuthenticationType.Password)
            {
               vcUser = _client.Config.Username;
               vcPassword = _client.Config.SecurePassword;
            }
            else
            {
               vcUser = null;
               vcPassword = null;
            }
         }
         else
         {
            vcUser = localUser;
            vcPassword = localPassword;
         }

         // An empty user name counts as missing. This throws on first enumeration, before any SRM
         // server is looked up.
         if (vcPassword == null || string.IsNullOrEmpty(vcUser))
         {
            throw new VimException(
               "Srm_RelatedSrmServiceImpl_NoCredentialsAvailable",
               ErrorCategory.InvalidArgument,
               Resources.Strings.Srm_RelatedSrmServiceImpl_NoCredentialsAvailable);
         }        
            // A non-null remote user name selects the local-plus-remote login. Exactly one of the
            // two actions is set, so action below is never null.
            if (remoteUsername != null)
            {
                byUserAction = client => SrmComponentImpl.ConnectSrmClientByLocalAndRemoteUser(
                               client,
                               vcUser,
                               vcPassword,
                               remoteUsername,
                               remotePassword,
                               localeOverride);
            }
            else
            {
                byLocalUserAction = client => SrmComponentImpl.ConnectSrmClientByLocalUser(
                      client,
                      vcUser,
                      vcPassword,
                      localeOverride);
            }

      var action = byUserAction ?? byLocalUserAction;

      var srmExtensionServerUrlList = GetSrmExtensionServerUrlList();
      AssertLinkedSrmServerExists(srmExtensionServerUrlList);

      foreach (var uri in srmExtensionServerUrlList)
      {
        // The user recorded for each connection is the VC user chosen above, not the session's
        // logged-in user.
        yield return SrmComponentImpl.ConnectSrm(action,
                           uri.Host,
                           portOverride,
                           protocolOverride,
                           vcUser);
      }
      }
      /// <summary>
      /// Check if there is Srm Server associated
      /// </summary>
      /// <remarks>
      /// Throws if there's no SRM Server associated.
      /// </remarks>
      private void AssertLinkedSrmServerExists(List<Uri> srmExtensionServerUrlList)
      {
         // An empty list throws ObjectNotFound naming this VC's address, so ConnectSrmServers
         // never yields an empty sequence.
         if (srmExtensionServerUrlList.IsEmpty())
         {
            throw new VimException(
               "ViCoreImpl_Srm_RelatedSrmServiceImpl_ConnectSrmServers_NoLinkedSrmServerFound",
               ErrorCategory.ObjectNotFound,
               string.Format(Resources.Strings.RelatedSrmServiceImpl_ConnectSrmServers_NoLinkedSrmServerFound, _client.ConnectivityService.ServerAddress));
         }
      }

      /// <summary>
      /// Matches when any registered SRM URL host shares a resolved address with host. A null
      /// userName matches on host alone. Otherwise userName must equal this session's logged-in
      /// user exactly, which is an ordinal, case-sensitive comparison.
      /// </summary>
      public bool IsAssociatedWithSrm(string host, int port, string userName)
      {
         var result = false;
         foreach (var url in GetSrmExtensionServerUrlList())
         {
            // It is suggested that we will have one SRM server per VC. 
            // However, when nested into Enhanced Linked Mode, we can't exclude that one VC has multiple SRM servers.
            if (HostNameEquals(url.Host, host))
            {
               if (userName == null) // Ignore user name, under integrated authentication mode, we can use LocalSystem, 
               {
                  result = true;
                  break;
               }
               if (_client.ConnectivityService.LoggedInUser == userName) // Connect SRM by same user name
               {
                  result = true;
                  break;
               }
            }
         }
         return result;
      }

      /// <summary>
      /// Check if two host names point to the same IP
      /// </summary>
      /// <returns>
      /// True or False.
      /// </returns>
      private static bool HostNameEquals(string hostName1, string hostName2)
      {
         // Host names may contain "aliases" (e.g. one host has different names in two or more VC-s).
         // Thereore check that they resolve to the same IP addresses.
         IPAddress[] ips1;
         IPAddress[] ips2;
         try
         {
            ips1 = Dns.GetHostAddresses(hostName1);
            // A name that cannot be resolved matches nothing. One shared address is enough to
            // treat the hosts as equal.
            ips2 = Dns.GetHostAddresses(hostName2);
         }
         catch (SocketException)
         {
            return false;
         }
			return ips1.Intersect(ips2).Any();
      }

      /// <summary>
      /// Get all Url from VC registered Extension && SRM extension filter
      /// There might be multiple server registered for one Extension. In that case, use '|' to combine the addresses.
      /// For SRM Server, use /dr as a flag. So far, split the url by '|'. 
      /// Select the address containing "dr" and create new uri.
      /// </summary>
      private List<Uri> GetSrmExtensionServerUrlList()
      {
         var uriList = new List<Uri>();
         // Only extensions whose key starts with this prefix are treated as SRM registrations.
         var extensions = _client.ConnectivityService.FindExtensionsByKeyFilter(key => key.StartsWith("com.evteto.vcDr"));

         foreach (var e in extensions)
         {
            if (e != null && e.ServersInfo.HasValue())
            {
               foreach (var s in e.ServersInfo)
               {
                  if (s.Url != null)
                  {
                     var candidateList = s.Url.Split('|');

                     if (candidateList.HasValue())
                     {
                        // Only the first matching candidate is taken, and an entry with no match
                        // adds nothing.
                        var target = Array.Find(candidateList, x => x.EndsWith("/dr") || x.Contains("/vcdr"));

                        if (target != null)
                        {
                           if (target.Contains("vmomi"))
                           {
                              // This replaces every occurrence of vmomi in the address, not only
                              // the path segment.
                              target = target.Replace("vmomi", "extapi");
                           }

                           // This throws UriFormatException if the chosen candidate is not an
                           // absolute URI.
                           uriList.Add(new Uri(target));
                        }
                     }
                  }
               }
            }
         }

         return uriList;
      }

#region For Plugin
      /// <summary>
      /// Makes two passes over the open connections, first requiring the user name to match, then
      /// ignoring it. Connections that throw ViServerConnectionException are skipped. Returns the
      /// first hit in ClientList order, or null if none matches.
      /// </summary>
      private static EvteTo.Vim.VimClient GetVimClientForSrmConnection(string address, int port, string userName)
      {
         EvteTo.Vim.VimClient result = null;

         foreach (var viServer in ViCoreServiceFactory.ViCoreService.ClientManager.ClientList)
         {
            try
            {
               RelatedSrmService srmService = ViCoreServiceFactory.ViCoreService.SrmComponent.GetRelatedSrmService(viServer);
               if (viServer.ConnectivityService.IsConnected && srmService.IsAssociatedWithSrm(address, port, userName))
               {
                  result = viServer.ConnectivityService.ViNetClient;
                  break;
               }
            }
            catch (ViServerConnectionException)
            {
               // If this connection is not usable, go to next
            }
         }

         // If user name doesn't match anyone we have, then ignore user name
         // This always happens when SRM is in integrated mode.
         if (result == null)
         {
            foreach (var viServer in ViCoreServiceFactory.ViCoreService.ClientManager.ClientList)
            {
               try
               {
                  RelatedSrmService srmService = ViCoreServiceFactory.ViCoreService.SrmComponent.GetRelatedSrmService(viServer);
                  if (viServer.ConnectivityService.IsConnected && srmService.IsAssociatedWithSrm(address, port, null))
                  {
                     result = viServer.ConnectivityService.ViNetClient;
                     break;
                  }
               }
               catch (ViServerConnectionException)
               {
                  // If this connection is not usable, go to next
               }
            }
         }
         
         return result;
      }

/// <summary>
      /// Registers the resolver that finds the VI client for an SRM connection.
      /// </summary>
      public static void InjectSrmClientResolver()
      {
         // A resolver that is already set is kept, so repeated calls are harmless and never
         // replace it.
         if (VimClientDelayedResolveProxy.ClientResolver == null)
         {
            VimClientDelayedResolveProxy.ClientResolver = GetVimClientForSrmConnection;
         }
      }
#endregion
   }
}
