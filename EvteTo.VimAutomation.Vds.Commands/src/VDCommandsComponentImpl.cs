using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.ComponentManagement;
using EvteTo.VimAutomation.Vds.Types.V1.StringWrapper;

namespace EvteTo.VimAutomation.Vds.Commands
{
   /// <summary>
   /// The component of the VD cmdlets: registers the string wrappers of the VD types, so that a
   /// switch or port group given by name is bound to the cmdlet and resolved on its servers.
   /// </summary>
   public class VDCommandsComponentImpl : ComponentInterop
   {
      private bool _initialized;

      public void Initialize()
      {
         if (_initialized)
            return;
         _initialized = true;
         var stringWrapperImpl = typeof(StringWrapperImpl);
         foreach (var t in stringWrapperImpl.Assembly.GetTypes())
         {
            if (t.Namespace == stringWrapperImpl.Namespace && t.Name.StartsWith("StringWrapper") && t != stringWrapperImpl)
            {
               CoreServiceFactory.CoreService.RegisterWrapperType(t.GetInterface(t.Name.Replace("StringWrapper", "")), t);
            }
         }
      }

      public void OnComponentsInitialized(IDictionary<string, ComponentServiceInterop> requiredServiceList)
      {
      }

      public ComponentServiceInterop[] ProvidedServices
      {
         get { return null; }
      }

      public void Uninitialize()
      {
      }
   }
}
