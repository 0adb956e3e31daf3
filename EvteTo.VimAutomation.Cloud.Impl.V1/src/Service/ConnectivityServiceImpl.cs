using System;
using EvteTo.VimAutomation.Cloud.Impl.Resources;
using EvteTo.VimAutomation.Cloud.Interop.V1.Service;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Types.V1.Exceptions;
using EvteTo.VimAutomation.Cloud.Views;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
   /// <summary>
   /// The session of a cloud connection: the logged-in REST client and what its session tells
   /// about the user (a user of the "System" organization administers the provider side).
   /// </summary>
   internal class ConnectivityServiceImpl : BaseServiceImpl, ConnectivityService
   {
      private const string SystemOrgName = "System";

      private string _connectedOrgId;

      public ConnectivityServiceImpl(CIClientImpl client, CloudClient viewClient, Session session) : base(client)
      {
         ViewClient = viewClient;
         Session = session;
      }

      public CloudClient ViewClient { get; private set; }

      /// <summary>
      /// The session the login returned (the client keeps none of its own).
      /// </summary>
      public Session Session { get; private set; }

      /// <summary>
      /// A login by session key leaves the client's own flag unset, so the session key tells.
      /// </summary>
      public bool IsConnected
      {
         get { return ViewClient.RestClient != null && ViewClient.SessionKey != null; }
      }

      public Uri ServiceUri
      {
         get { return ViewClient.RestClient.BaseAddress; }
      }

      public string Org
      {
         get { return Session.Org; }
      }

      public string ConnectedOrgId
      {
         get
         {
            if (_connectedOrgId == null)
            {
               // The org list of an org user holds the own organization; a provider
               // administrator sees all of them, so the match is by name.
               OrgList orgList;
               try
               {
                  orgList = ViewClient.GetView<OrgList>(OrgListLink.Href);
               }
               catch (Exception e)
               {
                  // A server that cannot be reached is reported as a cloud error of the connection.
                  throw ExceptionUtil.ConvertException(e, "CloudImpl_ConnectivityServiceImpl_ConnectedOrgId", Client.ConnectionId);
               }
               foreach (Reference orgRef in orgList.Org ?? new Reference[0])
               {
                  if (string.Equals(orgRef.Name, Org, StringComparison.OrdinalIgnoreCase))
                  {
                     _connectedOrgId = IdUtil.GetIdFromUrl(orgRef.Href, OrgImpl.ApiTypeInfo.IdTypeName);
                     break;
                  }
               }
            }
            return _connectedOrgId;
         }
      }

      public Link OrgListLink
      {
         get
         {
            foreach (Link link in Session.Link ?? new Link[0])
            {
               if (link.Type != null && link.Type.EndsWith(".orgList+xml", StringComparison.OrdinalIgnoreCase))
               {
                  return link;
               }
            }
            return null;
         }
      }

      public CIUserType CIUserType
      {
         get
         {
            return string.Equals(Org, SystemOrgName, StringComparison.OrdinalIgnoreCase)
               ? CIUserType.ProviderAdmin
               : CIUserType.OrgUser;
         }
      }

      public bool IsSysAdmin()
      {
         return CIUserType == CIUserType.ProviderAdmin;
      }

      public void AssertUserIsSysAdmin(string operationName)
      {
         if (!IsSysAdmin())
         {
            throw new CIInvalidSystemOperationException(
               "CloudImpl_ConnectivityServiceImpl_AssertUserIsSysAdmin_NotSysAdmin",
               ErrorCategory.Permission,
               string.Format(Strings.CloudImpl_ConnectivityServiceImpl_AssertUserIsSysAdmin_NotSysAdmin, operationName),
               VimExceptionSeverity.Error,
               null, null, null, Client.ConnectionId);
         }
      }

      public void AssertIsConnected()
      {
         if (!IsConnected)
         {
            throw new CIException(
               "CloudImpl_ConnectivityServiceImpl_AssertIsConnected_NotConnected",
               ErrorCategory.ConnectionError,
               Strings.CloudImpl_ConnectivityServiceImpl_AssertIsConnected_NotConnected,
               VimExceptionSeverity.Error,
               null, null, null, Client.ConnectionId);
         }
      }

      public bool IsApiVersion(int major, int? minor, int? revision = null)
      {
         return ViewClient.IsApiVersion(major, minor, revision);
      }

      public bool IsApiVersionSupported(int major, int? minor, int? revision = null)
      {
         return ViewClient.IsApiVersionSupported(major, minor, revision);
      }
   }
}
