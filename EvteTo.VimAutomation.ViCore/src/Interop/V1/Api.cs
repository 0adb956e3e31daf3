using System;

namespace EvteTo.VimAutomation.ViCore.Interop.V1
{
   /// <summary>
   /// The kind of server the client is connected to.
   /// </summary>
   public enum ApiType
   {
      VirtualCenter,
      HostAgent
   }

   /// <summary>
   /// How a session is authenticated.
   /// </summary>
   public enum AuthenticationType
   {
      Password,
      SSPI,
      SoapSessionId
   }

   /// <summary>
   /// Managed object types that ids are built from.
   /// </summary>
   public enum VimType
   {
      DataCenter,
      Datastore
   }

   /// <summary>
   /// The API namespace and version a server implements.
   /// </summary>
   public class ApiInfo
   {
      public string ApiNamespace { get; set; }

      public float ApiVersion { get; set; }

      public ApiType ApiType { get; set; }
   }

   /// <summary>
   /// An API version of the VI server, e.g. 5.5. Versions compare by their numbers. Besides the
   /// real versions there are three markers: None (before any version), Unknown and Ignore (a
   /// property that is read whatever the version).
   /// </summary>
   public sealed class ApiVersion : IComparable<ApiVersion>
   {
      private readonly Version _version;
      private readonly string _name;

      private ApiVersion(string name, Version version)
      {
         _name = name;
         _version = version;
      }

      public static readonly ApiVersion None = new ApiVersion("None", new Version(0, 0));
      public static readonly ApiVersion Unknown = new ApiVersion("Unknown", new Version(int.MaxValue, 0));
      public static readonly ApiVersion Ignore = new ApiVersion("Ignore", new Version(0, 0));
      public static readonly ApiVersion Ver2_0 = new ApiVersion("2.0", new Version(2, 0));
      public static readonly ApiVersion Ver2_5 = new ApiVersion("2.5", new Version(2, 5));
      public static readonly ApiVersion Ver4_0 = new ApiVersion("4.0", new Version(4, 0));
      public static readonly ApiVersion Ver4_1 = new ApiVersion("4.1", new Version(4, 1));
      public static readonly ApiVersion Ver5_0 = new ApiVersion("5.0", new Version(5, 0));
      public static readonly ApiVersion Ver5_5 = new ApiVersion("5.5", new Version(5, 5));
      public static readonly ApiVersion V2 = Ver2_0;
      public static readonly ApiVersion V4 = Ver4_0;
      public static readonly ApiVersion V5 = Ver5_0;
      public static readonly ApiVersion VI40 = Ver4_0;
      public static readonly ApiVersion Vim40 = Ver4_0;
      public static readonly ApiVersion Vim50 = Ver5_0;

      /// <summary>
      /// The version as a number, e.g. 5.5.
      /// </summary>
      public Version Version
      {
         get { return _version; }
      }

      /// <summary>
      /// Parses a version as the server reports it ("5.5", "6.0.0"); the markers by name.
      /// </summary>
      public static ApiVersion Parse(string version)
      {
         foreach (var marker in new[] { None, Unknown, Ignore })
         {
            if (string.Equals(marker._name, version, StringComparison.OrdinalIgnoreCase))
            {
               return marker;
            }
         }
         Version parsed;
         if (version == null || !Version.TryParse(version, out parsed))
         {
            return Unknown;
         }
         return new ApiVersion(version, new Version(parsed.Major, Math.Max(parsed.Minor, 0)));
      }

      public int CompareTo(ApiVersion other)
      {
         if (other == null)
         {
            return 1;
         }
         return _version.CompareTo(other._version);
      }

      /// <summary>
      /// True when a property available since this version can be read from a server of
      /// serverVersion: Ignore is always readable, otherwise serverVersion must not be older.
      /// </summary>
      public bool Contains(ApiVersion serverVersion)
      {
         if (ReferenceEquals(this, Ignore))
         {
            return true;
         }
         return serverVersion != null && CompareTo(serverVersion) <= 0;
      }

      public override bool Equals(object obj)
      {
         var other = obj as ApiVersion;
         return other != null && other._name == _name && other._version == _version;
      }

      public override int GetHashCode()
      {
         return _version.GetHashCode();
      }

      public override string ToString()
      {
         return _name;
      }
   }
}
