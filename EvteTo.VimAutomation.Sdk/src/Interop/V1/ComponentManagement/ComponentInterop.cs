using System.Collections.Generic;

namespace EvteTo.VimAutomation.Sdk.Interop.V1.ComponentManagement
{
   /// <summary>
   /// A component of the module. At import every component gets <see cref="Initialize"/>, then
   /// <see cref="OnComponentsInitialized"/> with the services that all components provide, keyed
   /// by <see cref="ComponentServiceInterop.Name"/>.
   /// </summary>
   public interface ComponentInterop
   {
      void Initialize();

      void OnComponentsInitialized(IDictionary<string, ComponentServiceInterop> requiredServiceList);

      void Uninitialize();

      /// <summary>
      /// The services of this component; may be null.
      /// </summary>
      ComponentServiceInterop[] ProvidedServices { get; }
   }

   /// <summary>
   /// A service that a component offers to the others.
   /// </summary>
   public interface ComponentServiceInterop
   {
      string Name { get; }
   }
}
