/*
 * Negotiates the REST API version for one CloudClient connection. The private constructor, reached
 * through Negotiate, reads the server's version list through the client's RestClient and takes the
 * highest listed version as the negotiated one. It caps that version at CURRENT_VIEWS_VERSION to
 * get the highest supported version, and takes the login URL from the BASIC_API_VERSION entry. The
 * client must already hold its RestClient, which CloudClient creates before it calls Negotiate.
 * Versions are compared as numbers after ParseApiVersion packs them into one integer.
 */
using System;
using System.Text.RegularExpressions;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views.Connectivity
{
   internal class VersionHelper
   {
      private readonly CloudClient _client;
      private VersionInfoType[] _supportedVersions;

      private string _negotiatedVersion;
      private string _highestSupportedVersion;
      private readonly String _loginUrl;

      public static VersionHelper Negotiate(CloudClient cloudClient)
      {
         return new VersionHelper(cloudClient);
      }

      private VersionHelper(CloudClient client)
      {
         _client = client;
         // Default login path, kept when the server lists no entry whose version is exactly
         // BASIC_API_VERSION.
         _loginUrl = "sessions";
         _supportedVersions = GetSupportedVersionsFromServer();
         // Example: a server listing 1.5, 5.1 and 5.5 gives 5.5 for both versions, since 5.5 is
         // below 5.6; a server whose top entry is 9.0 gives 9.0 negotiated and 5.6 supported.
         _negotiatedVersion = CalculateHighestApiVersion();
         _highestSupportedVersion = CalculateHighestSupportedApiVersion(_negotiatedVersion);
         foreach (var version in _supportedVersions)
         {
            if (version.Version.Equals(CloudClient.VersionConstants.BASIC_API_VERSION))
            {
               _loginUrl = version.LoginUrl;
               break;
            }
         }
      }

      private VersionInfoType[] GetSupportedVersionsFromServer()
      {
         // CloudClient's request interceptor leaves the Accept header alone for paths ending in
         // /api/versions, so this call can run before any version is known.
         var supportedVersionsType = _client.RestClient.GetForObject<SupportedVersionsType>(CloudClient.VersionConstants.VERSIONS_URL_RELATIVE);
         return supportedVersionsType.VersionInfo;
      }

      private string CalculateHighestSupportedApiVersion(string negotiatedVersion)
      {
         var highestApiClientSupports = ParseApiVersion(CloudClient.VersionConstants.CURRENT_VIEWS_VERSION);
         var highestServerApiVersion = ParseApiVersion(negotiatedVersion);
         if (highestServerApiVersion > highestApiClientSupports)
         {
            return CloudClient.VersionConstants.CURRENT_VIEWS_VERSION;
         }
         return negotiatedVersion;
      }

      private string CalculateHighestApiVersion()
      {
         string retval = null;

         // Strictly greater keeps the first of equal versions; an empty list leaves null.
         var highestApiVersion = (UInt32)0;
         foreach (var versionInfoType in _supportedVersions)
         {
            var currentApiVersion = ParseApiVersion(versionInfoType.Version);
            if (currentApiVersion > highestApiVersion)
            {
               highestApiVersion = currentApiVersion;
               retval = versionInfoType.Version;
            }
         }
         return retval;
      }

      public string LoginUrl
      {
         get
         {
            return _loginUrl;
         }
      }

      public string NegotiatedVersion
      {
         get
         {
            return _negotiatedVersion;
         }
      }

      public string HighestSupportedVersion
      {
         get
         {
            return _highestSupportedVersion;
         }
      }

      public bool IsApiVersion(int major, int? minor, int? revision)
      {
         int majorServer, minorServer, revisionServer;
         ParseApiVersion(NegotiatedVersion, out majorServer, out minorServer, out revisionServer);

         // A null minor or revision matches anything, but a given part must equal the negotiated
         // one. Against 5.1, IsApiVersion(5, 1) is true and IsApiVersion(5, null, 2) is false,
         // because the revision parses as 0.
         if (major == majorServer)
         {
            if (minor != null && minor != minorServer && minor != null)
               return false;

            if (revision != null && revision != revisionServer && revision != null)
               return false;

            return true;
         }

         return false;
      }

      public bool IsApiVersionSupported(int major, int? minor, int? revision)
      {
         int majorServer, minorServer, revisionServer;
         ParseApiVersion(NegotiatedVersion, out majorServer, out minorServer, out revisionServer);
         
         // Both sides are packed as major*1000000 + minor*1000 + revision, with missing parts as
         // 0. So 5.5 becomes 5005000, and a request for 5.1 becomes 5001000, which it meets.
         var apiVersionServer = (uint)(majorServer * 1000000 + minorServer * 1000 + revisionServer);
         var apiVersionRestriction = (uint) (major*1000000 + (minor ?? 0)*1000 + (revision ?? 0));

         return apiVersionServer >= apiVersionRestriction;
      }

      private UInt32 ParseApiVersion(string apiVersion)
      {
         int major, minor, revision;
         ParseApiVersion(apiVersion, out major, out minor, out revision);

         var result = (UInt32)(major*1000000 + minor*1000 + revision);

         return result;
      }

      private static void ParseApiVersion(string apiVersion, out int major, out int minor, out int revision)
      {
         // Accepts forms such as 5.1, 5.1.2, 5.1u2 or 5.1U2, with an optional trailing "server".
         // An update number or a third part becomes the revision; with neither, the revision is 0.
         var version = Regex.Match(apiVersion, @"^(?<majorVersion>\d*)\.(?<minorVersion>\d*)([uU](?<update>\d*)|\.(?<revision>\d*))?(server)?$");
         major = Int32.Parse(version.Groups["majorVersion"].Captures[0].Value);
         minor = Int32.Parse(version.Groups["minorVersion"].Captures[0].Value);
         revision = version.Groups["update"].Captures.Count > 0 ? Int32.Parse(version.Groups["update"].Captures[0].Value) :
                    version.Groups["revision"].Captures.Count > 0 ? Int32.Parse(version.Groups["revision"].Captures[0].Value) : 0;
      }
   }
}
