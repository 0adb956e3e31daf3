/*
 * Brings the module's components up and down as one process-wide set under a single lock. Start
 * runs once until Stop clears the list. It loads the matching assemblies from the module folder in
 * ordinal name order, creates the eligible types, and moves each component through initialization,
 * service collection and notification; a throw drops only that component from the later stages.
 * ResolveFromModuleDirectory lets those assemblies find their references beside them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.ComponentManagement;

namespace EvteTo.VimAutomation.Sdk.Impl
{
   /// <summary>
   /// Starts the components of the module: loads the module assemblies present in the module
   /// folder, creates every public concrete <see cref="ComponentInterop"/>, initializes them all,
   /// then hands each the services that all of them provide, keyed by name. A component that
   /// fails is reported and left out; it never stops the others.
   /// </summary>
   internal static class ComponentManager
   {
      private const string ModuleAssemblyPattern = "EvteTo.VimAutomation.*.dll";

      private static readonly object s_lock = new object();
      /// <summary>
      /// Null until Start finishes. Any non-null list, even an empty one, makes later Start calls
      /// return at once until Stop sets it back to null.
      /// </summary>
      private static List<ComponentInterop> s_components;

      internal static string ModuleDirectory
      {
         get { return Path.GetDirectoryName(typeof(ComponentManager).Assembly.Location); }
      }

      internal static void Start()
      {
         lock (s_lock)
         {
            if (s_components != null)
               return;

            // Reading the property creates the core service if it does not exist yet, before any
            // component is constructed or initialized.
            CoreServiceInterop coreService = CoreServiceFactory.CoreService;
            var components = new List<ComponentInterop>();
            foreach (Assembly assembly in LoadModuleAssemblies())
            {
               foreach (Type type in GetLoadableTypes(assembly))
               {
                  // GetConstructor(Type.EmptyTypes) finds only a public parameterless instance
                  // constructor, so a type that needs arguments is skipped here instead of failing
                  // inside CreateInstance.
                  if (!type.IsPublic || type.IsAbstract || type.IsInterface || !typeof(ComponentInterop).IsAssignableFrom(type) ||
                      type.GetConstructor(Type.EmptyTypes) == null)
                     continue;
                  try
                  {
                     components.Add((ComponentInterop)Activator.CreateInstance(type));
                  }
                  catch (Exception ex)
                  {
                     Report(type, "could not be created", ex);
                  }
               }
            }

            var initialized = new List<ComponentInterop>();
            foreach (ComponentInterop component in components)
            {
               try
               {
                  component.Initialize();
                  initialized.Add(component);
               }
               catch (Exception ex)
               {
                  Report(component.GetType(), "failed to initialize", ex);
               }
            }

            // Keyed by Name, with later entries overwriting earlier ones: when two services share
            // a name, the one from the component later in the list is kept. Null arrays and null
            // services are skipped.
            var services = new Dictionary<string, ComponentServiceInterop>();
            foreach (ComponentInterop component in initialized)
            {
               ComponentServiceInterop[] provided;
               try
               {
                  provided = component.ProvidedServices;
               }
               catch (Exception ex)
               {
                  Report(component.GetType(), "failed to provide its services", ex);
                  continue;
               }
               if (provided == null)
                  continue;
               foreach (ComponentServiceInterop service in provided)
               {
                  if (service != null)
                     services[service.Name] = service;
               }
            }

            // A component is added only after OnComponentsInitialized returns. One that throws
            // here is not in the final list, so Stop never calls its Uninitialize.
            s_components = new List<ComponentInterop>();
            foreach (ComponentInterop component in initialized)
            {
               try
               {
                  component.OnComponentsInitialized(services);
                  s_components.Add(component);
               }
               catch (Exception ex)
               {
                  Report(component.GetType(), "is missing a service it needs", ex);
               }
            }
         }
      }

      internal static void Stop()
      {
         lock (s_lock)
         {
            if (s_components == null)
               return;
            // A throw from one Uninitialize is reported and the rest still run. The list is then
            // cleared so that Start can run again.
            foreach (ComponentInterop component in s_components)
            {
               try
               {
                  component.Uninitialize();
               }
               catch (Exception ex)
               {
                  Report(component.GetType(), "failed to uninitialize", ex);
               }
            }
            s_components = null;
         }
      }

      /// <summary>
      /// Resolves the assemblies that the module assemblies reference from the module folder.
      /// </summary>
      internal static Assembly ResolveFromModuleDirectory(object sender, ResolveEventArgs args)
      {
         // Only the simple name is used: a request for a full name such as 'Some.Lib,
         // Culture=neutral' looks for Some.Lib.dll here, whatever version was asked for. Returning
         // null lets other resolvers try.
         string path = Path.Combine(ModuleDirectory, new AssemblyName(args.Name).Name + ".dll");
         return File.Exists(path) ? Assembly.LoadFrom(path) : null;
      }

      private static List<Assembly> LoadModuleAssemblies()
      {
         var result = new List<Assembly>();
         string[] files = Directory.GetFiles(ModuleDirectory, ModuleAssemblyPattern);
         // Ordinal sorting fixes the load order regardless of how the file system lists files.
         // That in turn fixes the order in which components are created, initialized and notified.
         Array.Sort(files, StringComparer.Ordinal);
         foreach (string file in files)
         {
            try
            {
               result.Add(Assembly.LoadFrom(file));
            }
            catch (Exception ex)
            {
               Trace.TraceWarning("The module assembly {0} was not loaded: {1}", Path.GetFileName(file), ex.Message);
            }
         }
         return result;
      }

      private static IEnumerable<Type> GetLoadableTypes(Assembly assembly)
      {
         try
         {
            return assembly.GetTypes();
         }
         catch (ReflectionTypeLoadException ex)
         {
            // Types that failed to load appear as null in ex.Types; the remaining types of the
            // assembly are still scanned.
            return Array.FindAll(ex.Types, type => type != null);
         }
      }

      private static void Report(Type componentType, string what, Exception ex)
      {
         // An error thrown by a constructor arrives wrapped in TargetInvocationException, so the
         // inner message is logged instead.
         Exception cause = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
         Trace.TraceWarning("The component {0} {1}: {2}", componentType.FullName, what, cause.Message);
      }
   }
}
