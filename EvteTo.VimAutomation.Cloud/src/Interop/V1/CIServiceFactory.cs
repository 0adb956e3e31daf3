using System.IO;
using System.Reflection;

namespace EvteTo.VimAutomation.Cloud.Interop.V1
{
   /// <summary>
   /// Hands out the core service of the cloud component, which the implementation assembly
   /// (EvteTo.VimAutomation.Cloud.Impl.V1.dll, beside this one) provides.
   /// </summary>
   public static class CIServiceFactory
   {
      static CIServiceFactory()
      {
         // The implementation DLL is resolved beside this assembly's own location, not the process
         // working directory, so both files must be deployed together.
         var interopDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location ?? ".");
         var implementationAssembly = Path.Combine(interopDirectory, "EvteTo.VimAutomation.Cloud.Impl.V1.dll");
         // Any load or cast failure here surfaces as TypeInitializationException on every later
         // access to this class.
         s_ciCoreService = (CICoreServiceInterop)
            System.Activator.CreateInstanceFrom(implementationAssembly,
                                                "EvteTo.VimAutomation.Cloud.Impl.V1.CICoreServiceImpl").Unwrap();
      }

      private static readonly CICoreServiceInterop s_ciCoreService;

      public static CICoreServiceInterop CICoreService { [System.Diagnostics.DebuggerStepThrough] get { return s_ciCoreService; } }
   }

   /// <summary>
   /// The core service of the cloud component.
   /// </summary>
   public interface CICoreServiceInterop
   {
      CIClientManager ClientManager { get; }
   }

   /// <summary>
   /// Keeps one client per cloud server connection.
   /// </summary>
   public interface CIClientManager
   {
      /// <summary>
      /// Returns the client of the connection, or null when none is registered under that id.
      /// </summary>
      CIClient GetClientByConnectionId(string connectionId);

      /// <summary>
      /// Logs in to the server (with the user's password, or with the key of an open session when
      /// sessionId is given), registers the new client and returns the server object.
      /// </summary>
      CIServerInterop ConnectCIServer(string server, int port, string org, string user, string password, string sessionId,
                                      System.Net.Security.RemoteCertificateValidationCallback certificateValidationCallback);
   }
}
