/*
 * Holds one error, connection and task service for the life of the core service, plus two
 * registries that components fill: wrapper types by interface, and object-by-name providers. Each
 * registry is locked on its own collection. Readers get either a snapshot or a single lookup, so
 * callers never hold the lock.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.Sdk.Impl
{
   /// <summary>
   /// The core service: error, connection and task services, the object-by-name providers and
   /// the wrapper types of the components.
   /// </summary>
   internal class CoreServiceImpl : CoreServiceInterop
   {
      /// <summary>
      /// Assemblies whose simple name starts with this prefix count as module assemblies for the
      /// version list. The match is ordinal, so it is case-sensitive.
      /// </summary>
      private const string ModuleAssemblyPrefix = "EvteTo.VimAutomation.";

      private readonly ErrorServiceImpl _errorService = new ErrorServiceImpl();
      private readonly ConnectionServiceImpl _connectionService = new ConnectionServiceImpl();
      private readonly TaskServiceImpl _taskService = new TaskServiceImpl();
      private readonly List<ObjectInteropCoreServiceProvider> _objectInteropProviders = new List<ObjectInteropCoreServiceProvider>();
      private readonly Dictionary<Type, Type> _wrapperTypes = new Dictionary<Type, Type>();

      public CoreErrorService ErrorService
      {
         get { return _errorService; }
      }

      public CoreConnectionService ConnectionService
      {
         get { return _connectionService; }
      }

      public CoreTaskService TaskService
      {
         get { return _taskService; }
      }

      public void RegisterWrapperType(Type interfaceType, Type wrapperType)
      {
         if (interfaceType == null)
            return;
         if (wrapperType == null)
            throw new ArgumentNullException("wrapperType");
         lock (_wrapperTypes)
         {
            // Registering a second wrapper type for the same interface replaces the first one.
            _wrapperTypes[interfaceType] = wrapperType;
         }
      }

      public void AddObjectInteropProvider(ObjectInteropCoreServiceProvider provider)
      {
         if (provider == null)
            throw new ArgumentNullException("provider");
         lock (_objectInteropProviders)
         {
            // The list keeps insertion order and rejects duplicates by Equals, so adding the same
            // provider twice has no effect. Resolution queries providers in this order.
            if (!_objectInteropProviders.Contains(provider))
               _objectInteropProviders.Add(provider);
         }
      }

      public List<SnapinVersion> GetSnapinVersionList()
      {
         var result = new List<SnapinVersion>();
         foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
         {
            AssemblyName name = assembly.GetName();
            if (name.Name.StartsWith(ModuleAssemblyPrefix, StringComparison.Ordinal))
               result.Add(new SnapinVersion(name.Name, name.Version));
         }
         // Sorted ordinally by name, so the result does not depend on the order in which
         // assemblies were loaded.
         result.Sort((left, right) => string.CompareOrdinal(left.Name, right.Name));
         return result;
      }

      /// <summary>
      /// The wrapper type registered for interfaceType, or null.
      /// </summary>
      internal Type GetWrapperType(Type interfaceType)
      {
         lock (_wrapperTypes)
         {
            Type wrapperType;
            return _wrapperTypes.TryGetValue(interfaceType, out wrapperType) ? wrapperType : null;
         }
      }

      /// <summary>
      /// A snapshot of the registered object-by-name providers.
      /// </summary>
      internal List<ObjectInteropCoreServiceProvider> ObjectInteropProviders
      {
         get
         {
            lock (_objectInteropProviders)
            {
               // A copy, so resolution can iterate over it while components are still adding
               // providers.
               return new List<ObjectInteropCoreServiceProvider>(_objectInteropProviders);
            }
         }
      }
   }
}
