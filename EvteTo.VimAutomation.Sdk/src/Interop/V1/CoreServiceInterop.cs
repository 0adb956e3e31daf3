using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Sdk.Interop.V1
{
   /// <summary>
   /// The services that the core offers to every component.
   /// </summary>
   public interface CoreServiceInterop
   {
      CoreErrorService ErrorService { get; }

      CoreConnectionService ConnectionService { get; }

      CoreTaskService TaskService { get; }

      /// <summary>
      /// Registers wrapperType as the deferred form of objects of interfaceType given by name
      /// (see <see cref="StringWrapper"/>). A null interfaceType is ignored.
      /// </summary>
      void RegisterWrapperType(Type interfaceType, Type wrapperType);

      /// <summary>
      /// Adds a provider through which object-by-name parameters and ids are resolved.
      /// </summary>
      void AddObjectInteropProvider(ObjectInteropCoreServiceProvider provider);

      /// <summary>
      /// The name and version of every module assembly loaded in the process.
      /// </summary>
      List<SnapinVersion> GetSnapinVersionList();
   }

   /// <summary>
   /// The single sink of the errors of the module.
   /// </summary>
   public interface CoreErrorService
   {
      /// <summary>
      /// Reports the error: the innermost error callback scope of the thread decides first; then
      /// a terminating error is thrown and a non-terminating one is written by the current cmdlet
      /// (queued when raised off the pipeline thread), and the call returns.
      /// </summary>
      void ProcessError(Exception exception);

      /// <summary>
      /// Like <see cref="ProcessError"/>, but the error is reported as non-terminating whatever its
      /// severity.
      /// </summary>
      void ProcessErrorEnsureNonTerminating(VimException exception);
   }

   /// <summary>
   /// The open server connections of all components.
   /// </summary>
   public interface CoreConnectionService
   {
      /// <summary>
      /// A snapshot of the registered connections.
      /// </summary>
      IList<VIConnection> ConnectionList { get; }

      /// <summary>
      /// The connection with this Uid, or null.
      /// </summary>
      VIConnection GetConnection(string id);

      /// <summary>
      /// Adds the connection, replacing one with the same Uid.
      /// </summary>
      void RegisterConnection(VIConnection connection);

      /// <summary>
      /// Removes the connection and raises <see cref="ConnectionClosed"/> for it.
      /// </summary>
      void UnregisterConnection(string id);

      event Action<VIConnection> ConnectionClosed;
   }
}
