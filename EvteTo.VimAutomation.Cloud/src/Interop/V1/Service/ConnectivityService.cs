using System;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Interop.V1.Service
{
   /// <summary>
   /// The session of a cloud server connection: the REST client it is made with and what the
   /// server told about the user and the API at login.
   /// </summary>
   public interface ConnectivityService
   {
      /// <summary>
      /// The REST client of the session, through which the views are read and written.
      /// </summary>
      CloudClient ViewClient { get; }

      /// <summary>
      /// The address of the server's API.
      /// </summary>
      Uri ServiceUri { get; }

      /// <summary>
      /// The name of the organization the user is logged in to.
      /// </summary>
      string Org { get; }

      /// <summary>
      /// The id of the organization the user is logged in to.
      /// </summary>
      string ConnectedOrgId { get; }

      /// <summary>
      /// The link to the list of the organizations the user can see.
      /// </summary>
      Link OrgListLink { get; }

      /// <summary>
      /// Whether the user administers the provider side or works inside an organization.
      /// </summary>
      CIUserType CIUserType { get; }

      /// <summary>
      /// True when the user administers the provider side (is a user of the system organization).
      /// </summary>
      bool IsSysAdmin();

      /// <summary>
      /// Throws when the user is not a provider administrator; operationName names the operation
      /// that needs it in the error.
      /// </summary>
      void AssertUserIsSysAdmin(string operationName);

      /// <summary>
      /// Throws when the session is closed.
      /// </summary>
      void AssertIsConnected();

      /// <summary>
      /// True when the negotiated API version is major.minor.revision; a null part is not
      /// compared.
      /// </summary>
      bool IsApiVersion(int major, int? minor, int? revision = null);

      /// <summary>
      /// True when the negotiated API version is at least major.minor.revision; a null part is not
      /// compared.
      /// </summary>
      bool IsApiVersionSupported(int major, int? minor, int? revision = null);
   }
}
